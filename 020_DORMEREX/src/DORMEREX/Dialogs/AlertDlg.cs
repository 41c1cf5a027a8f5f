using System.Windows.Forms;

namespace DORMEREX
{
    /// <summary>
    /// The ALERT message with its buttons (type 0 or 1: OK; 2 and up: OK and Cancel), closing
    /// itself after the timeout (0: no timeout) with DialogResult.None.
    /// </summary>
    internal class AlertDlg : Form
    {
        private readonly Timer m_timer;

        public AlertDlg(object parent, int type, string message, string title, uint timeoutSeconds)
        {
            DialogLayout.Begin(this, title);
            int y = DialogLayout.Text(this, message, DialogLayout.Margin);
            string[] captions = type >= 2 ? new[] { "OK", "Cancel" } : new[] { "OK" };
            DialogLayout.Buttons(this, captions, y, button => DialogResult = button == 1 ? DialogResult.OK : DialogResult.Cancel);
            if (timeoutSeconds > 0)
            {
                m_timer = new Timer { Interval = (int)timeoutSeconds * 1000 };
                m_timer.Tick += (s, e) => { m_timer.Stop(); DialogResult = DialogResult.Abort; };
                Load += (s, e) => m_timer.Start();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_timer != null)
            {
                m_timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
