/*
 * Drives two logon dialogs through their real controls: text boxes are found by control name and
 * filled in, and the accept button is clicked in code. The first test puts a handler on the Logon
 * event whose Cancel flag is switched through a captured variable. One dialog instance therefore
 * shows both the refused path and the accepted path. The second test injects a fake compliance
 * object whose command permission checks the password, records the reason and records that
 * validation ran. Refused trials open a message box, which a helper closes as it appears.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Xunit;

namespace QuantUI.Tests
{
    public class LogonDialogTests
    {
        /// <summary>
        /// Copies the SecureString into unmanaged memory to read it as an ordinary string. The
        /// finally block zeroes and frees that memory even if the conversion throws.
        /// </summary>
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
                // DoEvents lets the shown dialog finish creating and loading its controls before
                // the test edits them.
                Application.DoEvents();
                ((TextBox)dlg.Controls.Find("m_textBoxUser", true)[0]).Text = "analyst";
                ((TextBox)dlg.Controls.Find("m_textBoxPassword", true)[0]).Text = "s3cret";
                ((TextBox)dlg.Controls.Find("m_textBoxDomain", true)[0]).Text = "LAB";
                var ok = (Button)dlg.AcceptButton;
                Assert.True(ok.Enabled);

                // The lambda below captures this variable, so changing it between clicks changes
                // the handler's answer without subscribing again.
                bool refuse = true;
                dlg.Logon += (s, e) => e.Cancel = refuse;
                ok.PerformClick();
                // While the handler cancels, the dialog must not end with OK.
                Assert.NotEqual(DialogResult.OK, dlg.DialogResult);

                refuse = false;
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal("analyst", dlg.User);
                Assert.Equal("LAB", dlg.Domain);
                Assert.Equal("s3cret", Plain(dlg.Password));
            }
        }
    
        [Fact]
        public void ValidateUserReasonDialog_validates_the_user_hands_on_the_reason_and_gives_up_after_the_last_trial()
        {
            string validated = null, reason = null;
            bool executed = false;
            // Each dictionary entry answers one member by name, and property setters appear as
            // set_ names. ValidateUser throws ComplianceException for any password other than
            // "s3cret", which is how a refused password is simulated.
            var permission = Fake<ICommandPermission>.Create(new Dictionary<string, Func<object[], object>>
            {
                { "ValidateUser", a => { if (Plain((SecureString)a[1]) != "s3cret") throw new ComplianceException("wrong password"); validated = (string)a[0]; return null; } },
                { "set_CommandReason", a => { reason = (string)a[0]; return null; } },
                { "set_UserValidationExecuted", a => { executed = (bool)a[0]; return null; } },
            });
            var compliance = Fake<ICompliance>.Create(new Dictionary<string, Func<object[], object>> { { "CommandPermission", a => permission } });
            using (var dlg = new ValidateUserReasonDialog { Compliance = compliance, MaxTrial = 2, ActionString = "Delete batch" })
            {
                dlg.Show();
                Application.DoEvents();
                ((TextBox)dlg.Controls.Find("m_textBoxUser", true)[0]).Text = "analyst";
                ((TextBox)dlg.Controls.Find("m_textBoxPassword", true)[0]).Text = "s3cret";
                ((TextBox)dlg.Controls.Find("m_textBoxReason", true)[0]).Text = "re-integration";
                ((Button)dlg.AcceptButton).PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal("analyst", validated);
                Assert.Equal("re-integration", reason);

                // The result is reset so the next clicks start with no result, not with the OK
                // left over from the first logon.
                dlg.DialogResult = DialogResult.None;
                ((TextBox)dlg.Controls.Find("m_textBoxPassword", true)[0]).Text = "wrong";
                // With MaxTrial at 2, two refused attempts use up all trials. The dialog is then
                // expected to end with Cancel, and UserValidationExecuted is expected to have been
                // set.
                for (int trial = 1; trial <= 2; trial++)
                {
                    // The handler is registered before every click because each refusal opens a
                    // new message box.
                    FileDialogTests.WhenShown(box => box.Close()); // the error message of the refused password
                    ((Button)dlg.AcceptButton).PerformClick();
                }
                Assert.Equal(DialogResult.Cancel, dlg.DialogResult);
                Assert.True(executed);
            }
        }
    }
}
