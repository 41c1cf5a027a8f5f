using System.Windows.Forms;

namespace DORMEREX
{
    /// <summary>
    /// What a file-selection command asks for (pattern, start path, title, options) and what it
    /// hands back (path, name, cancel).
    /// </summary>
    internal class FS_FILE_SELECT
    {
        public string strPath = string.Empty;
        public string strName = string.Empty;
        public string strPattern = string.Empty;
        public string strTitle = string.Empty;
        public string strHelpFilePath = string.Empty;
        public bool bCancel;
        public bool bSelectDir;
        public bool fShowNavigation;
        public bool bEnforceExistenceCheck;
        public bool bEnforceExtensionMatch;
        public bool bShowNewFolderButton;
        public Form windowParent;
    }
}
