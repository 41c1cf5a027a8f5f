// The part of ProgressWindow that the WPF build generates from ProgressWindow.xaml (the .xaml is not compiled here):
// the named elements and InitializeComponent, which builds the same element tree in code instead of loading the
// compiled markup. WPF does not run under Mono; this compiles against the WPF reference assemblies.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    using Grid = System.Windows.Controls.Grid;

    public partial class ProgressWindow
    {
        internal TextBox m_textBox;
        internal ProgressBar m_progressBar;
        internal Button m_buttonCancel;

        private void InitializeComponent()
        {
            SetBinding(TitleProperty, new Binding("Title"));
            Width = 400;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            Grid grid = new Grid { Margin = new Thickness(10) };
            for (int i = 0; i < 3; ++i)
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            m_textBox = new TextBox { IsReadOnly = true, TextWrapping = TextWrapping.Wrap, BorderThickness = new Thickness(0), Background = Brushes.Transparent };
            m_textBox.SetBinding(TextBox.TextProperty, new Binding("Message") { Mode = BindingMode.OneWay });
            Grid.SetRow(m_textBox, 0);
            grid.Children.Add(m_textBox);

            m_progressBar = new ProgressBar { Height = 20, Margin = new Thickness(0, 10, 0, 0) };
            m_progressBar.SetBinding(ProgressBar.IsIndeterminateProperty, new Binding("IsIndeterminate"));
            m_progressBar.SetBinding(ProgressBar.MinimumProperty, new Binding("Minimum"));
            m_progressBar.SetBinding(ProgressBar.MaximumProperty, new Binding("Maximum"));
            m_progressBar.SetBinding(ProgressBar.ValueProperty, new Binding("Value"));
            Grid.SetRow(m_progressBar, 1);
            grid.Children.Add(m_progressBar);

            m_buttonCancel = new Button { Width = 80, Margin = new Thickness(0, 10, 0, 0), HorizontalAlignment = HorizontalAlignment.Right, Content = "Cancel" };
            m_buttonCancel.SetBinding(VisibilityProperty, new Binding("CancelButtonVisibility"));
            m_buttonCancel.Click += ButtonCancel_Click;
            Grid.SetRow(m_buttonCancel, 2);
            grid.Children.Add(m_buttonCancel);

            Content = grid;
        }
    }
}
