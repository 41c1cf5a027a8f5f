using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Agilent.MassSpectrometry.MSDChem
{
    // The half the XAML compiler would generate from WindowApproveAuditTrail.xaml: the comment box
    // and the three buttons, built in code.
    public partial class WindowApproveAuditTrail
    {
        internal TextBox textBoxComment;

        private void InitializeComponent()
        {
            Title = "Approve Audit Trail";
            SizeToContent = SizeToContent.WidthAndHeight;
            Loaded += WindowAuditTrailApproval_Loaded;
            StackPanel panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(new Label { Content = "Comment:" });
            textBoxComment = new TextBox { MinWidth = 300 };
            textBoxComment.SetBinding(TextBox.TextProperty, new Binding("ApprovalComment") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            panel.Children.Add(textBoxComment);
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            foreach (var b in new[] { new { Text = "Approve", Click = (RoutedEventHandler)buttonApprove_Click }, new { Text = "Disapprove", Click = (RoutedEventHandler)buttonDisapprove_Click }, new { Text = "Cancel", Click = (RoutedEventHandler)buttonCancel_Click } })
            {
                Button button = new Button { Content = b.Text, Margin = new Thickness(4), MinWidth = 75 };
                button.Click += b.Click;
                buttons.Children.Add(button);
            }
            panel.Children.Add(buttons);
            Content = panel;
        }
    }
}
