// Stands in for MessageBoxEx of the BrilaTro.Utils helper assembly: a message box shown over its owner.
using System.Windows.Forms;

namespace BrilaTro.Utils
{
    public static class MessageBoxEx
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return owner == null ? MessageBox.Show(text, caption, buttons, icon) : MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
