using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Agilent.MassSpectrometry.MSDChem
{
    // The half the XAML compiler would generate from WindowViewAuditTrail.xaml: the entry grid,
    // the detailed-print check box and the buttons, built in code.
    public partial class WindowViewAuditTrail
    {
        internal DataGrid dataGridAuditTrailLog;
        internal CheckBox checkBoxDetailedPrint;
        internal Button buttonApproval;

        private void InitializeComponent()
        {
            Title = "Audit Trail";
            Loaded += AuditTrailLogViewer_Loaded;
            DockPanel panel = new DockPanel();
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal };
            DockPanel.SetDock(buttons, Dock.Bottom);
            checkBoxDetailedPrint = new CheckBox { Content = "Detailed" };
            checkBoxDetailedPrint.SetBinding(CheckBox.IsCheckedProperty, new Binding("ShowDetailedReport"));
            buttons.Children.Add(checkBoxDetailedPrint);
            buttons.Children.Add(NewButton("Print Preview", buttonPrintPreview_Click));
            buttons.Children.Add(NewButton("Print", buttonPrint_Click));
            buttons.Children.Add(buttonApproval = NewButton("Approval", buttonApproval_Click));
            buttons.Children.Add(NewButton("Help", buttonHelp_Click));
            buttons.Children.Add(NewButton("Exit", buttonExit_Click));
            panel.Children.Add(buttons);
            dataGridAuditTrailLog = new DataGrid { IsReadOnly = true };
            dataGridAuditTrailLog.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("TheAuditTrailDataSet.AuditTrailEntry"));
            dataGridAuditTrailLog.MouseDoubleClick += dataGridAuditTrailLog_MouseDoubleClick;
            panel.Children.Add(dataGridAuditTrailLog);
            Content = panel;
        }

        private static Button NewButton(string text, RoutedEventHandler click)
        {
            Button button = new Button { Content = text, Margin = new Thickness(4), MinWidth = 75 };
            button.Click += click;
            return button;
        }
    }
}
