using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Xunit;

namespace QuantUI.Tests
{
    public class LogonDialogTests
    {
        private static string Plain(SecureString s)
        {
            var p = Marshal.SecureStringToGlobalAllocUnicode(s);
            try { return Marshal.PtrToStringUni(p); } finally { Marshal.ZeroFreeGlobalAllocUnicode(p); }
        }

        [Fact]
        public void LogonUserDialog_returns_the_credentials_once_the_logon_handler_accepts_them()
        {
            using (var dlg = new LogonUserDialog())
            {
                dlg.Show();
                Application.DoEvents();
                ((TextBox)dlg.Controls.Find("m_textBoxUser", true)[0]).Text = "analyst";
                ((TextBox)dlg.Controls.Find("m_textBoxPassword", true)[0]).Text = "s3cret";
                ((TextBox)dlg.Controls.Find("m_textBoxDomain", true)[0]).Text = "LAB";
                var ok = (Button)dlg.AcceptButton;
                Assert.True(ok.Enabled);

                bool refuse = true;
                dlg.Logon += (s, e) => e.Cancel = refuse;
                ok.PerformClick();
                Assert.NotEqual(DialogResult.OK, dlg.DialogResult);

                refuse = false;
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal("analyst", dlg.User);
                Assert.Equal("LAB", dlg.Domain);
                Assert.Equal("s3cret", Plain(dlg.Password));
            }
        }
    }
}
