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
