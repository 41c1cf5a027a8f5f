// The part of SelectProjectWindow that the WPF build generates from SelectProjectWindow.xaml (the .xaml is not
// compiled here): the named elements and InitializeComponent, which builds the same element tree in code instead of
// loading the compiled markup. WPF does not run under Mono; this compiles against the WPF reference assemblies.
using System.Windows;
using System.Windows.Controls;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
	public partial class SelectProjectWindow
	{
		internal ComboBox m_comboBox;
		internal CheckBox m_checkBoxDontAskAgain;

		private void InitializeComponent()
		{
			SizeToContent = SizeToContent.WidthAndHeight;
			ResizeMode = ResizeMode.NoResize;
			ShowInTaskbar = false;
			WindowStartupLocation = WindowStartupLocation.CenterOwner;

			StackPanel panel = new StackPanel { Margin = new Thickness(10) };
			m_comboBox = new ComboBox { MinWidth = 250, Margin = new Thickness(0, 0, 0, 8) };
			panel.Children.Add(m_comboBox);
			m_checkBoxDontAskAgain = new CheckBox { Content = "Don't ask again", Margin = new Thickness(0, 0, 0, 8) };
			panel.Children.Add(m_checkBoxDontAskAgain);
			Button button = new Button { Content = "OK", IsDefault = true, MinWidth = 75, HorizontalAlignment = HorizontalAlignment.Right };
			button.Click += Button_Click;
			panel.Children.Add(button);

			Content = panel;
		}
	}
}
