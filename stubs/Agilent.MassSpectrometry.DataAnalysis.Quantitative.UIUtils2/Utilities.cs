// Stands in for the Quant UI helper assembly's message box helper and customer-home folder look-up.
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2
{
    public static class Utilities
    {
        public static DialogResult ShowMessage(IWin32Window parent, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(parent, message, title, buttons, icon);
        }

        /// <summary>A borderless half-transparent WPF window over the given screen area, shown behind a lock dialog
        /// (WPF does not run under Mono; compiled for its callers).</summary>
        public static System.Windows.Window CreateBlurWindow(IntPtr parent, System.Windows.Rect area)
        {
            var window = new System.Windows.Window
            {
                WindowStyle = System.Windows.WindowStyle.None,
                AllowsTransparency = true,
                Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0x80, 0x80, 0x80, 0x80)),
                ShowInTaskbar = false,
                Left = area.Left,
                Top = area.Top,
                Width = area.Width,
                Height = area.Height,
            };
            new System.Windows.Interop.WindowInteropHelper(window).Owner = parent;
            return window;
        }

        /// <summary>The data-system home folder: the application setting CustomerHome, else the application's folder.</summary>
        public static string CustomerHome
        {
            get { return ConfigurationManager.AppSettings["CustomerHome"] ?? AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>The data folder under a home folder (its Data folder when there is one), null when the folder is missing.</summary>
        public static string GetFolder(string home)
        {
            if (string.IsNullOrEmpty(home) || !Directory.Exists(home))
            {
                return null;
            }
            string data = Path.Combine(home, "Data");
            return Directory.Exists(data) ? data : home;
        }
    }
}
