/*
 * Shows one shared dialog that lists which serial numbers have a license and which do not, and
 * lets the user choose the folder that holds the license files. The constructor settles the folder
 * and the first-use date in the settings, saving them when it changes them, and then builds a
 * LicenseChecker over that folder. Each activation, folder change or reset rereads the lists from
 * disk into the two text boxes. GetInstance keeps one form alive, and a close by the user only
 * hides it, so the shared reference is cleared only when the form really closes.
 */
using AppSettingsCore;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Licensing
{
    /// <summary>
    /// License form
    /// Allows showing a text per dialog
    /// </summary>
    public partial class FormLicense : Form
    {
        /// <summary>
        /// Shared by GetInstance and the static ShowDialog, and set back to null in
        /// LicenseFormFormClosed so the next call builds a fresh form.
        /// </summary>
        private static FormLicense _instance;
        private readonly LicenseChecker _licenseChecker;
        private readonly IAppSettings _appSettings;

        public FormLicense(IAppSettings appSettings)
        {
            _appSettings = appSettings;
            InitializeComponent();

            // Set the license folder. The default is AppSettingsCore.AppPaths.DefaultLicenseFolder
            string licenseFolder = _appSettings.CommonSettings.LicenseFolder;

            // If empty set it to default folder
            if (string.IsNullOrWhiteSpace(licenseFolder))
            {
                licenseFolder = AppPaths.DefaultLicenseFolder;
                _appSettings.CommonSettings.LicenseFolder = licenseFolder;
                _appSettings.Save();
            }

            // If folder does not exist, create it
            if (!Directory.Exists(licenseFolder))
            {
                // If the folder cannot be created, the dialog is shown with a message and the
                // constructor returns before tbLicenseFolder and _licenseChecker are set.
                try
                {
                    Directory.CreateDirectory(licenseFolder);
                }
                catch
                {
                    ShowDialog(ActiveForm, $@"Unable to find the license folder", _appSettings);
                    return;
                }
            }
            
            // If the date is out of range, we set it to today
            try
            {
                // The comparison sits in a try so that any exception also resets FirstUseDate to
                // now; a date before 2010-01-01, such as DateTime.MinValue, counts as out of
                // range.
                if (_appSettings.CommonSettings.FirstUseDate < DateTime.Parse(@"2010-01-01"))
                {
                    _appSettings.CommonSettings.FirstUseDate = DateTime.Now;
                    _appSettings.Save();
                }
            }
            catch (Exception)
            {
                _appSettings.CommonSettings.FirstUseDate = DateTime.Now;
                _appSettings.Save();
            }

            tbLicenseFolder.Text = _appSettings.CommonSettings.LicenseFolder;
            // The checker gets the folder and date settled above, and it may later replace its own
            // copy of the date with a license expiry date.
            _licenseChecker = new LicenseChecker(_appSettings.CommonSettings.LicenseFolder, _appSettings.CommonSettings.FirstUseDate);
        }

        /// <summary>
        /// Creates the form lazily, so appSettings is used only on a call made while _instance is
        /// null.
        /// </summary>
        public static FormLicense GetInstance(IAppSettings appSettings)
        {
            if (_instance == null)
            {
                _instance = new FormLicense(appSettings);
            }
            return _instance;
        }

        public static bool MissingLicense;

        /// <summary>
        /// Show dialog with text and make the text visible
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="text"></param>
        /// <param name="appSettings"></param>
        public static void ShowDialog(Form parent, string text, IAppSettings appSettings)
        {
            // Makes sure the instance exists before its label is set; nothing here hides the label
            // again, so it stays visible on later shows.
            GetInstance(appSettings);

            _instance.lbText.Text = text;
            _instance.lbText.Visible = true;
            _instance.ShowDialog(parent);
        }

        /// <summary>
        /// Hides instead of closing, so the instance and its lists survive for the next GetInstance
        /// call.
        /// </summary>
        private void BtCloseClick(object sender, EventArgs e)
        {
            Hide();
        }

        private void BtSelectLicenseFolderClick(object sender, EventArgs e)
        {
            fbLicenseFolder.SelectedPath = _appSettings.CommonSettings.LicenseFolder;
            // Only an OK result changes, saves and shows the new folder, but UpdateLicenseLists
            // reuses the existing checker, which keeps reading the folder it was built with.
            if (fbLicenseFolder.ShowDialog() == DialogResult.OK)
            {
                _appSettings.CommonSettings.LicenseFolder = fbLicenseFolder.SelectedPath;
                tbLicenseFolder.Text = _appSettings.CommonSettings.LicenseFolder;
                _appSettings.Save();
                UpdateLicenseLists();
            }
        }

        private void BtDefaultLicenseFolderClick(object sender, EventArgs e)
        {
            _appSettings.CommonSettings.LicenseFolder = AppPaths.DefaultLicenseFolder;
            _appSettings.Save();
            tbLicenseFolder.Text = _appSettings.CommonSettings.LicenseFolder;
            // Creates the default folder so that Explore and the reread find it; a failure here is
            // not caught.
            Directory.CreateDirectory(_appSettings.CommonSettings.LicenseFolder);
            UpdateLicenseLists();
        }

        private void BtExploreClick(object sender, EventArgs e)
        {
            // Does nothing when the folder is missing; otherwise the shell opens the folder with
            // the explore verb.
            if (!Directory.Exists(_appSettings.CommonSettings.LicenseFolder)) return;
            ProcessStartInfo psi = new ProcessStartInfo
            {
                FileName = _appSettings.CommonSettings.LicenseFolder,
                UseShellExecute = true,
                Verb = @"explore"
            };
            Process.Start(psi);
        }

        private void BtCopyClick(object sender, EventArgs e)
        {
            // Builds three sections, each a bracketed header line followed by its content: the
            // company, then the without-license box text, then the with-license box text.
            Clipboard.SetText($@"[Company]{Environment.NewLine}{_licenseChecker.Company}{Environment.NewLine}" +
                              $@"[WithoutLicense]{Environment.NewLine}{tbWithoutLicense.Text}{Environment.NewLine}" +
                              $@"[WithLicense]{Environment.NewLine}{tbWithLicense.Text}{Environment.NewLine}");
        }

        private void LicenseFormFormClosed(object sender, FormClosedEventArgs e)
        {
            _instance = null;
        }

        private void LicenseFormFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes started by the user become a Hide, so other close reasons really close
            // the form and reach LicenseFormFormClosed.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// Activated fires every time the form gains focus, so the lists are reread from disk on
        /// each activation.
        /// </summary>
        private void LicenseForm_Activated(object sender, EventArgs e)
        {
            UpdateLicenseLists();
        }

        /// <summary>
        /// Writes through _instance, which is this same form only when the form was created by
        /// GetInstance; each list is copied from a hash set, so line order follows the set's
        /// enumeration.
        /// </summary>
        private void UpdateLicenseLists()
        {
            _licenseChecker.UpdateLicenseListsFromDisk();

            _instance.tbWithLicense.Clear();
            _instance.tbWithoutLicense.Clear();
            _instance.tbWithLicense.Lines = _licenseChecker.WithLicense;
            _instance.tbWithoutLicense.Lines = _licenseChecker.WithoutLicense;
        }
    }
}
