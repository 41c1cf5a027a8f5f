/*
 * Edits a list of spectral library definitions in a grid, loading the list from file once in the
 * constructor and writing it back only on OK, Apply or a Yes answer to the save prompt. Grid edits
 * and ellipsis-button picks change the LibraryDefinition objects in place. The list's OnModified
 * event copies _list.Modified into the Modified property, which enables or disables the OK and
 * Apply buttons. The buttons add, delete, reload and import rows. Reload and closing both go
 * through AskToSaveListIfDirty before discarding edits. One shared instance is reused through
 * ShowInstance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Analyzer.Utils;
using AppSettingsCore.MsLibraryData;
using AppSettingsCore.Services;
using MoreLinq;
using BrilaTro.Extensions;
using BrilaTro.Grid;
using BrilaTro.MassHunter;
using BrilaTro.Utils;

#pragma warning disable S1125  

namespace BrilaTro
{
    public class FormLibraryList : FormWithSettings
    {
        /// <summary>
        /// Shared window used by ShowInstance; it is replaced whenever it is null or already
        /// disposed.
        /// </summary>
        private static FormLibraryList _instance;
        /// <summary>
        /// Readonly, so Reload refills this same object through LoadFromFile instead of swapping in
        /// a new list the grid and the OnModified handler would not know about.
        /// </summary>
        private readonly LibraryDefinitionList _list;
        private bool _modified;
        /// <summary>
        /// Stays false until LoadSettings has run, so a deactivation before OnLoad cannot copy the
        /// dialog's unset path into _massHunterMethodPath or refresh the cache.
        /// </summary>
        private bool _settingsLoaded;
        /// <summary>
        /// Instance field, so it holds the method folder only for the life of this form:
        /// SaveSettings captures it from fbdMethod on each deactivation and LoadSettings puts it
        /// back on load.
        /// </summary>
        private string _massHunterMethodPath;

        private System.ComponentModel.IContainer components;
        private FolderBrowserDialog fbdMethod;
        private Button btAddRow;
        private Button btDeleteRow;
        private Button btOk;
        private Button btReload;
        private Button btCancel;
        private Button btImportFromMassHunter;
        private Panel pnButtons;
        private Button btCreateNewLibrary;
        private OpenFileDialog ofdCreateLibrary;
        private EvteRio.Windows.iGridLib.iGCellStyle iGrid1DefaultCellStyle;
        private EvteRio.Windows.iGridLib.iGColHdrStyle iGrid1DefaultColHdrStyle;
        private EvteRio.Windows.iGridLib.iGCellStyle iGrid1RowTextColCellStyle;
        private BrilaTro.Grid.Grid grid;
        private EvteRio.Windows.iGridLib.iGCellStyle grid1DefaultCellStyle;
        private EvteRio.Windows.iGridLib.iGColHdrStyle grid1DefaultColHdrStyle;
        private EvteRio.Windows.iGridLib.iGCellStyle grid1RowTextColCellStyle;
        private ContextMenuStrip contextMenu;
        private FolderBrowserDialog fbdLibraryDirectory;
        private OpenFileDialog ofdLibraryFile;
        private OpenFileDialog ofdCasRi;
        private Button btImportFromFolder;
        private FolderBrowserDialog fbdLibraryFolder;
        private Button btExplore;
        private Button btApply;

        /// <summary>
        /// InitializeComponent must run first, because the Modified setter touches btOk and
        /// btApply, and SetupEllipsisButton needs the FileName column that SetupColumns creates.
        /// </summary>
        public FormLibraryList()
        {
            InitializeComponent();
            grid.SetupColumns<LibraryDefinition>(true);

            SetupEllipsisButton();

            grid.CellEllipsisButtonClick += GridOnCellEllipsisButtonClick;
            grid.AfterCommitEdit += GridOnAfterCommitEdit;

            _list = LibraryDefinitionList.FromFile();
            Modified = _list.Modified;
            _list.OnModified += (sender, args) =>
                {
                    Modified = _list.Modified;
                };
        }

        /// <summary>
        /// The ellipsis button on FileName cells is what raises CellEllipsisButtonClick, handled by
        /// GridOnCellEllipsisButtonClick.
        /// </summary>
        private void SetupEllipsisButton()
        {
            grid.Cols["FileName"].CellStyle.TypeFlags = EvteRio.Windows.iGridLib.iGCellTypeFlags.FitStyle | EvteRio.Windows.iGridLib.iGCellTypeFlags.ShowEllipsis;
        }

        /// <summary>
        /// Non-modal calls bring back the existing window and restore it if minimized. Modal calls
        /// dispose the form afterwards, so the IsDisposed check makes the next call build a fresh
        /// form.
        /// </summary>
        public static void ShowInstance(bool dialog = false)
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new FormLibraryList();
            }

            if (dialog)
            {
                _instance.ShowDialog();
                _instance.Dispose(true);
                return;
            }

            _instance.Show();
            _instance.RestoreIfMinimized();
        }

        /// <summary>
        /// After any cell edit, rows that are not XmlMsLibrary become read-only, and FileName is
        /// cleared when its suffix does not fit the chosen type. A null FileName stays null,
        /// because null == false is false.
        /// </summary>
        private void GridOnAfterCommitEdit(object sender, EvteRio.Windows.iGridLib.iGAfterCommitEditEventArgs e)
        {
            var library = grid.GetItem<LibraryDefinition>(e.RowIndex);

            if (library.LibraryFileType != LibraryFileType.XmlMsLibrary)
            {
                library.AllowEdit = false;
            }

            // Unknown always loses its file name. For example, switching a row holding
            // "D:\Libs\a.xml" to MSlibrary clears it, since "D:\LIBS\A.XML" does not end with
            // ".L".
            switch (library.LibraryFileType)
            {
                case LibraryFileType.Unknown:
                    library.FileName = null;
                    break;
                case LibraryFileType.MSlibrary:
                    if (library.FileName?.ToUpper().EndsWith(".L") == false)
                    {
                        library.FileName = null;
                    }

                    break;
                case LibraryFileType.XmlMsLibrary:
                    if (library.FileName?.ToUpper().EndsWith(".XML") == false)
                    {
                        library.FileName = null;
                    }

                    break;
                case LibraryFileType.CasRi:
                    if (library.FileName?.ToUpper().EndsWith(".TXT") == false)
                    {
                        library.FileName = null;
                    }

                    break;
            }
        }

        /// <summary>
        /// Opens the picker that fits the row's type, seeded from the current FileName or from the
        /// shared default library path, then stores the choice. Cancelling any dialog returns
        /// before Modified is set.
        /// </summary>
        private void GridOnCellEllipsisButtonClick(object sender, EvteRio.Windows.iGridLib.iGEllipsisButtonClickEventArgs e)
        {
            var library = grid.GetItem<LibraryDefinition>(e.RowIndex);
            if (library.LibraryFileType == LibraryFileType.Unknown)
            {
                MessageBoxEx.Show(this, "Unknown library type", AppSettingsCore.ProductNameService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            string defaultLibraryPath = AppSettingsCore.LibraryPathService.LibraryPath;

            switch (library.LibraryFileType)
            {
                // MS libraries are stored as folders, so a folder browser is used rather than a
                // file dialog.
                case LibraryFileType.MSlibrary:
                    if (!string.IsNullOrWhiteSpace(library.FileName))
                    {
                        string fileName = library.FileName;

                        if (File.Exists(fileName) || Directory.Exists(fileName))
                        {
                            ofdLibraryFile.InitialDirectory = Path.GetDirectoryName(fileName);
                        }
                        else
                        {
                            ofdCasRi.InitialDirectory = defaultLibraryPath;
                        }

                        // Falls back step by step to a folder that exists. For "D:\Libs\old.L",
                        // which has been deleted, the browser starts at "D:\Libs", or at the
                        // default path if that folder is gone too.
                        if (!Directory.Exists(fileName))
                        {
                            fileName = Path.GetDirectoryName(fileName);
                        }

                        if (!Directory.Exists(fileName))
                        {
                            fileName = defaultLibraryPath;
                        }

                        fbdLibraryDirectory.SelectedPath = fileName;

                        if (File.Exists(fileName) && fileName.ToUpper().EndsWith(".L"))
                        {
                            library.FileName = fileName;
                        }
                    }
                    else
                    {
                        fbdLibraryDirectory.SelectedPath = defaultLibraryPath;
                    }

                    // Cancel leaves FileName as it was.
                    if (fbdLibraryDirectory.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    // A .L library is a directory, so the chosen folder path itself becomes the
                    // file name.
                    library.FileName = fbdLibraryDirectory.SelectedPath;

                    break;
                case LibraryFileType.XmlMsLibrary:
                    // Multi-dotted extensions are needed for the "*.mslibrary.xml" and
                    // "*.reflibrary.xml" filters to match.
                    ofdLibraryFile.SupportMultiDottedExtensions = true;
                    if (!string.IsNullOrWhiteSpace(library.FileName))
                    {
                        string fileName = library.FileName;

                        if (File.Exists(fileName) || Directory.Exists(fileName))
                        {
                            ofdLibraryFile.InitialDirectory = Path.GetDirectoryName(fileName);
                        }
                        else
                        {
                            ofdLibraryFile.InitialDirectory = defaultLibraryPath;
                        }

                        // Preselects the current file only when it exists and has an .xml suffix.
                        if (File.Exists(fileName) && fileName.ToUpper().EndsWith(".XML"))
                        {
                            ofdLibraryFile.FileName = fileName;
                        }
                    }
                    else
                    {
                        ofdLibraryFile.InitialDirectory = defaultLibraryPath;
                    }

                    if (ofdLibraryFile.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    library.FileName = ofdLibraryFile.FileName;

                    break;
                case LibraryFileType.CasRi:
                    if (!string.IsNullOrWhiteSpace(library.FileName))
                    {
                        string fileName = library.FileName;

                        if (File.Exists(fileName) || Directory.Exists(fileName))
                        {
                            ofdCasRi.InitialDirectory = Path.GetDirectoryName(fileName);
                        }
                        else
                        {
                            ofdCasRi.InitialDirectory = defaultLibraryPath;
                        }

                        // Unlike the XML case, the current name is preselected even when the file
                        // no longer exists.
                        ofdCasRi.FileName = fileName;
                    }
                    else
                    {
                        ofdCasRi.InitialDirectory = defaultLibraryPath;
                    }

                    if (ofdCasRi.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    library.FileName = ofdCasRi.FileName;
                    
                    
                    break;
                case LibraryFileType.Unknown:
                    break;
                default:
                    MessageBoxEx.Show(this, "Unknown library type", AppSettingsCore.ProductNameService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
            }

            Modified = true;
        }

        /// <summary>
        /// OK and Apply are enabled only while there are unsaved changes.
        /// </summary>
        public bool Modified
        {
            get
            {
                return _modified;
            }
            set
            {
                _modified = value;
                btOk.Enabled = _modified;
                btApply.Enabled = _modified;
            }
        }

        /// <summary>
        /// Settings are restored before the grid is bound to the list.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadSettings();
            grid.SetItems(_list);
        }

        /// <summary>
        /// Runs on every loss of activation, not only on close, so the method path and the cache
        /// refresh follow each switch away from the form.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            SaveSettings();
            base.OnDeactivate(e);
        }

        private void LoadSettings()
        {
            fbdMethod.SelectedPath = _massHunterMethodPath;
            _settingsLoaded = true;
        }

        private void SaveSettings()
        {
            if (!_settingsLoaded)
            {
                return;
            }
            _massHunterMethodPath = fbdMethod.SelectedPath;
            LibraryDefinitionList.RefreshCache();
        }

        /// <summary>
        /// Yes saves and then reloads, No discards the edits by reloading from file, and Cancel
        /// leaves everything untouched.
        /// </summary>
        private void btReload_Click(object sender, EventArgs e)
        {
            if (AskToSaveListIfDirty() == DialogResult.Cancel)
            {
                return;
            }
            _list.LoadFromFile();
            grid.SetItems(_list);
        }

        /// <summary>
        /// Rebinds the whole grid instead of adding one row. Setting _list.Modified goes through
        /// OnModified to enable OK and Apply.
        /// </summary>
        private void btAddRow_Click(object sender, EventArgs e)
        {
            _list.AddDefaultItem();
            grid.SetItems(_list);
            _list.Modified = true;
        }

        /// <summary>
        /// The grid allows extended multi-selection, so every selected row is removed from the list
        /// before the grid is rebound.
        /// </summary>
        private void btDeleteRow_Click(object sender, EventArgs e)
        {
            grid.GetSelectedItems<LibraryDefinition>().ForEach(l =>
            {
                _list.Remove(l);
            });

            grid.SetItems(_list);
            _list.Modified = true;
        }

        /// <summary>
        /// Close raises FormClosing, so the save prompt appears again only if Modified is still set
        /// after the write.
        /// </summary>
        private void btOk_Click(object sender, EventArgs e)
        {
            _list.WriteToFile();
            Close();
        }

        /// <summary>
        /// Returns No without asking when nothing changed. Any answer other than Yes or No,
        /// including closing the box, maps to Cancel, which is the only result callers treat as
        /// abort.
        /// </summary>
        private DialogResult AskToSaveListIfDirty()
        {
            if (!Modified)
            {
                return DialogResult.No;
            }

            DialogResult answer = MessageBoxEx.Show(this, "List was modified, save?", Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            switch (answer)
            {
                case DialogResult.Yes:
                    _list.WriteToFile();
                    return DialogResult.Yes;
                case DialogResult.No:
                    return DialogResult.No;
                default:
                    return DialogResult.Cancel;
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Covers the Close button, the window's close box and btOk, so unsaved edits always get a
        /// chance to be saved.
        /// </summary>
        private void FormLibraryList_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = AskToSaveListIfDirty() == DialogResult.Cancel;
        }

        /// <summary>
        /// Reads the spectral library paths from a MassHunter Qual method folder and appends one
        /// row per non-empty path. Unlike btImportFromFolder_Click, it does not check against paths
        /// already in the list.
        /// </summary>
        private void btImportFromMassHunter_Click(object sender, EventArgs e)
        {
            // Without a remembered folder, browsing starts in the Methods folder under the
            // MassHunter customer home directory.
            if (!Directory.Exists(fbdMethod.SelectedPath))
            {
                fbdMethod.SelectedPath = Path.Combine(MassHunter.MassHunter.CustomerHomeDirectoryName, "Methods");
            }
            fbdMethod.Description = "Select MassHunter Qual method (.M folder)";
            if (fbdMethod.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            // The suffix check ignores case, so both "Test.m" and "Test.M" are accepted.
            if (!fbdMethod.SelectedPath.ToUpper().EndsWith(".M"))
            {
                MessageBoxEx.Show(this, "No method (.M) folder selected", AppSettingsCore.ProductNameService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The path is relative to the selected .M folder, so the method must hold a
            // DaMethod/Qual/qualitative.xml file for its library paths to be read.
            string qualitativeXmlFile = Path.Combine(fbdMethod.SelectedPath, "DaMethod", "Qual", "qualitative.xml");
            if (!File.Exists(qualitativeXmlFile))
            {
                MessageBoxEx.Show(this, "Method does not contains Qual settings", AppSettingsCore.ProductNameService.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            
            const string displayName = "<DisplayName>Spectral library path:</DisplayName>";
            var lines = File.ReadAllLines(qualitativeXmlFile);
            // Scans adjacent line pairs, and the bound of Length - 1 keeps i + 1 in range. A path
            // is taken only when its <Value> line directly follows the display-name line, for
            // example "<DisplayName>Spectral library path:</DisplayName>" followed by
            // "<Value>D:\Libs\a.L</Value>" yields "D:\Libs\a.L" as an MSlibrary row.
            for (int i = 0; i < lines.Length - 1; i++)
            {
                string currentLine = lines[i];
                string nextLine = lines[i + 1];
                if (currentLine.Contains(displayName) && nextLine.Contains("<Value>"))
                {
                    const string valueTag = "<Value>";
                    const string endValueTag = "</Value>";
                    string value = nextLine.Replace(valueTag, "").Replace(endValueTag, "").Trim();
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        LibraryDefinition l = _list.AddNewItem();
                        l.FileName = value;
                        if (value.ToUpper().EndsWith(".L"))
                        {
                            l.LibraryFileType = LibraryFileType.MSlibrary;
                        }

                        if (value.ToUpper().EndsWith(".XML"))
                        {
                            l.LibraryFileType = LibraryFileType.XmlMsLibrary;
                        }

                        // Rows whose type is still Unknown after the suffix checks are added
                        // anyway, but without the Enabled, MsMatch and Priority defaults.
                        if (l.LibraryFileType != LibraryFileType.Unknown)
                        {
                            l.Enabled = true;
                            l.MsMatch = 50;
                            l.Priority = 10;
                        }

                        grid.Add(l);
                    }
                }
            }
            // Marks the list modified even when no matching path was found.
            _list.Modified = true;
        }

        /// <summary>
        /// CheckFileExists is off on this dialog, so the user can name a file that does not exist
        /// yet. Its folder becomes the new default library path, and the row is added as an
        /// editable, enabled XML library.
        /// </summary>
        private void btCreateNewLibrary_Click(object sender, EventArgs e)
        {
            string initialDirectory = AppSettingsCore.LibraryPathService.LibraryPath;

            ofdCreateLibrary.InitialDirectory = initialDirectory;
            if (ofdCreateLibrary.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            AppSettingsCore.LibraryPathService.LibraryPath = Path.GetDirectoryName(ofdCreateLibrary.FileName);

            LibraryDefinition l = _list.AddNewItem();
            l.FileName = ofdCreateLibrary.FileName;
            l.LibraryFileType = LibraryFileType.XmlMsLibrary;

            l.Enabled = true;
            l.MsMatch = 50;
            l.Priority = 10;
            l.AllowEdit = true;

            grid.Add(l);

            // The row is already in the grid before AppendLibrary.Append runs with an empty peak
            // list for the chosen path.
            AppendLibrary.Append(l.FileName, new List<Peak>());

            _list.Modified = true;
        }

        /// <summary>
        /// Adds every library found below the chosen folder, searching recursively: .L libraries
        /// are found as directories and *.mslibrary.xml libraries as files. The folder is also
        /// saved as the default library path.
        /// </summary>
        private void btImportFromFolder_Click(object sender, EventArgs e)
        {
            fbdLibraryFolder.SelectedPath = AppSettingsCore.LibraryPathService.LibraryPath;
            if (fbdLibraryFolder.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            string path = fbdLibraryFolder.SelectedPath;
            AppSettingsCore.LibraryPathService.LibraryPath = path;

            string[] xmlLibrariesInFolder = Directory.GetFiles(path, "*.mslibrary.xml", SearchOption.AllDirectories);
            // Except drops paths already in the list by exact, case-sensitive string comparison,
            // and it also collapses duplicates. For example, with D:\Libs\NIST.L already listed,
            // only D:\Libs\sub\my.mslibrary.xml is added.
            foreach (string f in Directory.GetDirectories(path, "*.L", SearchOption.AllDirectories)
                .Except(_list.Select(d => d.FileName)))
            {
                LibraryDefinition l = _list.AddNewItem();
                l.FileName = f;

                l.LibraryFileType = LibraryFileType.MSlibrary;
                l.Enabled = true;
                l.MsMatch = 50;
                l.Priority = 10;
                l.AllowEdit = false;

                grid.Add(l);
                // Modified is set once per added row, so a folder holding only known libraries
                // leaves the list unchanged.
                _list.Modified = true;
            }

            foreach (string f in xmlLibrariesInFolder.Except(_list.Select(d => d.FileName)))
            {
                LibraryDefinition l = _list.AddNewItem();
                l.FileName = f;

                l.LibraryFileType = LibraryFileType.XmlMsLibrary;
                l.Enabled = true;
                l.MsMatch = 50;
                l.Priority = 10;
                l.AllowEdit = true;

                grid.Add(l);
                _list.Modified = true;
            }
        }

        /// <summary>
        /// Uses the default library path, or its parent when the path is not a directory, and does
        /// nothing when neither exists.
        /// </summary>
        private void btExplore_Click(object sender, EventArgs e)
        {
            string path = AppSettingsCore.LibraryPathService.LibraryPath;
            if (!Directory.Exists(path))
            {
                path = Path.GetDirectoryName(path);
            }

            if (!Directory.Exists(path))
            {
                return;
            }

            Process.Start(path);
        }

        /// <summary>
        /// Saves without closing. The Modified state then depends on what the list reports after
        /// the write.
        /// </summary>
        private void btApply_Click(object sender, EventArgs e)
        {
            _list.WriteToFile();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and connects each button's Click handler and the FormClosing
        /// handler. The constructor relies on this running before any grid or button is used.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLibraryList));
            fbdMethod = new FolderBrowserDialog();
            btAddRow = new Button();
            btDeleteRow = new Button();
            btOk = new Button();
            btReload = new Button();
            btCancel = new Button();
            btImportFromMassHunter = new Button();
            pnButtons = new Panel();
            btApply = new Button();
            btExplore = new Button();
            btImportFromFolder = new Button();
            btCreateNewLibrary = new Button();
            ofdCreateLibrary = new OpenFileDialog();
            iGrid1DefaultCellStyle = new EvteRio.Windows.iGridLib.iGCellStyle();
            iGrid1DefaultColHdrStyle = new EvteRio.Windows.iGridLib.iGColHdrStyle();
            iGrid1RowTextColCellStyle = new EvteRio.Windows.iGridLib.iGCellStyle();
            grid = new BrilaTro.Grid.Grid();
            grid1DefaultCellStyle = new EvteRio.Windows.iGridLib.iGCellStyle();
            grid1DefaultColHdrStyle = new EvteRio.Windows.iGridLib.iGColHdrStyle();
            grid1RowTextColCellStyle = new EvteRio.Windows.iGridLib.iGCellStyle();
            contextMenu = new ContextMenuStrip(components);
            fbdLibraryDirectory = new FolderBrowserDialog();
            ofdLibraryFile = new OpenFileDialog();
            ofdCasRi = new OpenFileDialog();
            fbdLibraryFolder = new FolderBrowserDialog();
            pnButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
            SuspendLayout();
            // 
            // fbdMethod
            // 
            fbdMethod.Description = "Select a MassHunter Qual method";
            // 
            // btAddRow
            // 
            btAddRow.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btAddRow.Location = new Point(3, 3);
            btAddRow.Name = "btAddRow";
            btAddRow.Size = new Size(97, 23);
            btAddRow.TabIndex = 0;
            btAddRow.Text = "Add row";
            btAddRow.UseVisualStyleBackColor = true;
            btAddRow.Click += btAddRow_Click;
            // 
            // btDeleteRow
            // 
            btDeleteRow.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btDeleteRow.Location = new Point(3, 32);
            btDeleteRow.Name = "btDeleteRow";
            btDeleteRow.Size = new Size(97, 23);
            btDeleteRow.TabIndex = 1;
            btDeleteRow.Text = "Delete row";
            btDeleteRow.UseVisualStyleBackColor = true;
            btDeleteRow.Click += btDeleteRow_Click;
            // 
            // btOk
            // 
            btOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btOk.DialogResult = DialogResult.OK;
            btOk.Location = new Point(3, 282);
            btOk.Name = "btOk";
            btOk.Size = new Size(97, 23);
            btOk.TabIndex = 2;
            btOk.Text = "OK";
            btOk.UseVisualStyleBackColor = true;
            btOk.Click += btOk_Click;
            // 
            // btReload
            // 
            btReload.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btReload.Location = new Point(3, 61);
            btReload.Name = "btReload";
            btReload.Size = new Size(97, 23);
            btReload.TabIndex = 3;
            btReload.Text = "Reload";
            btReload.UseVisualStyleBackColor = true;
            btReload.Click += btReload_Click;
            // 
            // btCancel
            // 
            btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Location = new Point(3, 311);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(97, 23);
            btCancel.TabIndex = 4;
            btCancel.Text = "Close";
            btCancel.UseVisualStyleBackColor = true;
            btCancel.Click += btCancel_Click;
            // 
            // btImportFromMassHunter
            // 
            btImportFromMassHunter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btImportFromMassHunter.Location = new Point(3, 119);
            btImportFromMassHunter.Name = "btImportFromMassHunter";
            btImportFromMassHunter.Size = new Size(97, 23);
            btImportFromMassHunter.TabIndex = 5;
            btImportFromMassHunter.Text = "Import Qual Meth";
            btImportFromMassHunter.UseVisualStyleBackColor = true;
            btImportFromMassHunter.Click += btImportFromMassHunter_Click;
            // 
            // pnButtons
            // 
            pnButtons.Controls.Add(btApply);
            pnButtons.Controls.Add(btExplore);
            pnButtons.Controls.Add(btImportFromFolder);
            pnButtons.Controls.Add(btCreateNewLibrary);
            pnButtons.Controls.Add(btImportFromMassHunter);
            pnButtons.Controls.Add(btCancel);
            pnButtons.Controls.Add(btReload);
            pnButtons.Controls.Add(btOk);
            pnButtons.Controls.Add(btDeleteRow);
            pnButtons.Controls.Add(btAddRow);
            pnButtons.Dock = DockStyle.Right;
            pnButtons.Location = new Point(1068, 0);
            pnButtons.Name = "pnButtons";
            pnButtons.Size = new Size(103, 337);
            pnButtons.TabIndex = 0;
            // 
            // btApply
            // 
            btApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btApply.DialogResult = DialogResult.OK;
            btApply.Location = new Point(3, 253);
            btApply.Name = "btApply";
            btApply.Size = new Size(97, 23);
            btApply.TabIndex = 9;
            btApply.Text = "Apply";
            btApply.UseVisualStyleBackColor = true;
            btApply.Click += btApply_Click;
            // 
            // btExplore
            // 
            btExplore.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btExplore.Location = new Point(3, 177);
            btExplore.Name = "btExplore";
            btExplore.Size = new Size(97, 23);
            btExplore.TabIndex = 8;
            btExplore.Text = "Explore";
            btExplore.UseVisualStyleBackColor = true;
            btExplore.Click += btExplore_Click;
            // 
            // btImportFromFolder
            // 
            btImportFromFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btImportFromFolder.Location = new Point(3, 90);
            btImportFromFolder.Name = "btImportFromFolder";
            btImportFromFolder.Size = new Size(97, 23);
            btImportFromFolder.TabIndex = 7;
            btImportFromFolder.Text = "Import from folder";
            btImportFromFolder.UseVisualStyleBackColor = true;
            btImportFromFolder.Click += btImportFromFolder_Click;
            // 
            // btCreateNewLibrary
            // 
            btCreateNewLibrary.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btCreateNewLibrary.Location = new Point(3, 148);
            btCreateNewLibrary.Name = "btCreateNewLibrary";
            btCreateNewLibrary.Size = new Size(97, 23);
            btCreateNewLibrary.TabIndex = 6;
            btCreateNewLibrary.Text = "Create library";
            btCreateNewLibrary.UseVisualStyleBackColor = true;
            btCreateNewLibrary.Click += btCreateNewLibrary_Click;
            // 
            // ofdCreateLibrary
            // 
            ofdCreateLibrary.CheckFileExists = false;
            ofdCreateLibrary.DefaultExt = "mslibrary.xml";
            ofdCreateLibrary.FileName = "ofdCreateLibrary";
            ofdCreateLibrary.Filter = "xml libraries (*.mslibrary.xml)|*.mslibrary.xml";
            ofdCreateLibrary.SupportMultiDottedExtensions = true;
            ofdCreateLibrary.Title = "New XML MSLibrary";
            // 
            // grid
            // 
            grid.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.System;
            grid.DefaultCol.CellStyle = grid1DefaultCellStyle;
            grid.DefaultCol.ColHdrStyle = grid1DefaultColHdrStyle;
            grid.DisableOnSelectionChanged = false;
            grid.Dock = DockStyle.Fill;
            grid.HighlightSelCells = false;
            grid.ImmediateRowResizing = false;
            grid.IsSingleRowHeader = false;
            grid.LayoutObject.Flags = (EvteRio.Windows.iGridLib.iGLayoutFlags)118;
            grid.Location = new Point(0, 0);
            grid.Name = "grid";
            grid.SelCellsBackColor = Color.DodgerBlue;
            grid.SelCellsBackColorNoFocus = Color.DodgerBlue;
            grid.SelCellsForeColor = Color.Black;
            grid.SelCellsForeColorNoFocus = Color.Black;
            grid.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
            grid.Size = new Size(1068, 337);
            grid.TabIndex = 1;
            // 
            // contextMenu
            // 
            contextMenu.Name = "contextMenu";
            contextMenu.Size = new Size(61, 4);
            // 
            // fbdLibraryDirectory
            // 
            fbdLibraryDirectory.RootFolder = Environment.SpecialFolder.MyComputer;
            fbdLibraryDirectory.SelectedPath = "Select a library file";
            // 
            // ofdLibraryFile
            // 
            ofdLibraryFile.DefaultExt = "*.mslibrary.xml";
            ofdLibraryFile.Filter = "MassHunter (*.mslibrary.xml)|*.mslibrary.xml|Quant Reference (*.reflibrary.xml)|*.reflibrary.xml";
            ofdLibraryFile.SupportMultiDottedExtensions = true;
            ofdLibraryFile.Title = "Select a library file";
            // 
            // ofdCasRi
            // 
            ofdCasRi.DefaultExt = "*.txt";
            ofdCasRi.FileName = "Select a CAS-RI file";
            ofdCasRi.Filter = "Text files (*.txt)|*.txt|Comma separated files (*.csv)|*.csv|Tab separated files (*.tab)|*.tab";
            // 
            // fbdLibraryFolder
            // 
            fbdLibraryFolder.RootFolder = Environment.SpecialFolder.MyComputer;
            fbdLibraryFolder.SelectedPath = "Select a folder with library files";
            // 
            // FormLibraryList
            // 
            AcceptButton = btOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btCancel;
            ClientSize = new Size(1171, 337);
            Controls.Add(grid);
            Controls.Add(pnButtons);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(700, 306);
            Name = "FormLibraryList";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Library list";
            FormClosing += FormLibraryList_FormClosing;
            pnButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grid).EndInit();
            ResumeLayout(false);
        }
    }
}
