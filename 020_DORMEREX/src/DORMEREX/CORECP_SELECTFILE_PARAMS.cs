using System.Windows.Forms;
using Agilent.MassSpectrometry;

namespace DORMEREX
{
    /// <summary>
    /// The working set of one file or folder selection dialog: its inputs from FS_FILE_SELECT and
    /// the CP variables, and the path the user chose.
    /// </summary>
    internal class CORECP_SELECTFILE_PARAMS
    {
        public CommandProcessor cp;
        public Form formParent;
        public bool bSaveFileDialog;
        public bool fShowNavigation;
        public bool fSelectDir;
        public bool bEnforceExistenceCheck;
        public bool bEnforceExtensionMatch;
        public bool bShowNewFolderButton;
        public bool bNeedPostProcessing;
        public bool usOK;
        public string strTitle = string.Empty;
        public string strExtension = string.Empty;
        public string strHelpPathName = string.Empty;
        public string strInitPathVarValue = string.Empty;
        public string strInitFileVarValue = string.Empty;
        public string strCurrDir = string.Empty;
        public string strNamedFile = string.Empty;
        public string strPathSelected = string.Empty;
        public string strFinalPath = string.Empty;
        public string strFinalFile = string.Empty;
    }
}
