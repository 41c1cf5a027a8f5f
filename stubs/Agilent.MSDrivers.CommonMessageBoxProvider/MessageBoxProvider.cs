// Stands in for the drivers' common message box library (Agilent.MSDrivers.CommonMessageBoxProvider),
// which is not in the repository: shows the text in a plain Windows Forms message box over the owner.
using System.Windows.Forms;

namespace Agilent.MSDrivers.CommonMessageBoxProvider
{
    public static class MessageBoxProvider
    {
        public static DialogResult Show(string text, object owner)
        {
            return Show(text, string.Empty, owner);
        }

        public static DialogResult Show(string text, string caption, object owner)
        {
            IWin32Window ownerWindow = owner as IWin32Window;
            return ownerWindow != null ? MessageBox.Show(ownerWindow, text, caption) : MessageBox.Show(text, caption);
        }
    }
}
