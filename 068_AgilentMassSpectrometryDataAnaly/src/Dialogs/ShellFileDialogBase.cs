 /*
  * Wraps the Windows API Code Pack open and save dialogs so that a selection can be a file or a
  * folder, checked against the caller's own filter list. AddFilter keeps two lists in step: one on
  * the native dialog, and m_filters for the lookups the handlers make. The native DialogOpening,
  * FolderChanging and FileOk events are passed to virtual On* methods that subclasses can
  * override. Those methods decide on the accepted path (m_path) and whether it counts as OK
  * (m_ok). ShowDialog reports OK or Cancel from m_ok alone, not from the native dialog's own
  * result. For Save As, an overwrite prompt runs unless the caller handles SaveAsFile or
  * SaveAsFolder.
  */
 using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Security;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Dialogs.Controls;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    /// <summary>
    /// Wrapper class implemented around CommonOpenFileDialog and CommonSaveFileDialog classes
    /// of Microsoft Windows Dialog Wrapper. Derived class can overwrite virtual OnXXXEvent
    /// methods to alter standard behavior.
    /// </summary>
    public class ShellFileDialogBase : IDisposable
    {
        /// <summary>
        /// Native dialog: a CommonOpenFileDialog for Open, a CommonSaveFileDialog for every other
        /// type. It is null after Dispose(true).
        /// </summary>
        private CommonFileDialog      m_dialog           = null;
        /// <summary>
        /// Chosen once in the constructor. It decides which FileOk branch runs and how
        /// OnFolderChanging acts.
        /// </summary>
        private ShellFileDialogType   m_type             = ShellFileDialogType.New;
        /// <summary>
        /// Filter groups in the order they were added. Index i here matches native filter i + 1,
        /// which is why the save handlers subtract one from SelectedFileTypeIndex.
        /// </summary>
        private List<Filter>          m_filters          = null;
        /// <summary>
        /// Read only by the default OnSaveAsFile and OnSaveAsFolder, which skip their replace
        /// prompt when it is false.
        /// </summary>
        private bool                  m_overwritePrompt  = true;
        /// <summary>
        /// Set by the FileOk and FolderChanging handlers, and read by ShowDialog to choose OK or
        /// Cancel.
        /// </summary>
        private bool                  m_ok               = false;
        /// <summary>
        /// The accepted path. For Save As it is set before OnSaveAsFile or OnSaveAsFolder runs, so
        /// SaveAsFile and SaveAsFolder handlers can read it through PathName.
        /// </summary>
        private string                m_path             = null;
        /// <summary>
        /// Created lazily by either ReadonlyCheckbox or Readonly. It is shown only while it is in
        /// m_dialog.Controls.
        /// </summary>
        CommonFileDialogCheckBox      m_readonlyCheckbox = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">Type of FileDialog</param>
        public ShellFileDialogBase( ShellFileDialogType type )
        {
            m_type = type;
            m_filters = new List<Filter>();

            // Only Open gets an open dialog. New and SaveAs both get a save dialog, and
            // OnNewFileOk and OnSaveAsFileOk depend on this when they cast m_dialog to
            // CommonSaveFileDialog.
            if (ShellFileDialogType.Open == m_type)
            {
                m_dialog = new CommonOpenFileDialog();
            }
            else
            {
                m_dialog = new CommonSaveFileDialog();
            }

            // These subscriptions send every native event to the virtual On* methods, so
            // subclasses never have to touch m_dialog's events.
            m_dialog.DialogOpening += this.FileDialog_DialogOpening;
            m_dialog.FolderChanging += new EventHandler<CommonFileDialogFolderChangeEventArgs>( this.FileDialog_FolderChanging );
            m_dialog.FileOk += new System.ComponentModel.CancelEventHandler(this.FileDialog_FileOk);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~ShellFileDialogBase()
        {
            // Passes false, so finalization does nothing: the native dialog is released only
            // through an explicit Dispose.
            Dispose(false);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">Just finalizing or not</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only an explicit Dispose unhooks FolderChanging and FileOk and disposes the native
            // dialog. Afterwards m_dialog is null, so properties that read it will throw.
            if (disposing)
            {
                if (null != m_dialog)
                {
                    m_dialog.FolderChanging -= new EventHandler<CommonFileDialogFolderChangeEventArgs>(this.FileDialog_FolderChanging);
                    m_dialog.FileOk -= new System.ComponentModel.CancelEventHandler(this.FileDialog_FileOk);
                    m_dialog.Dispose();
                    m_dialog = null;
                }
            }
        }

        /// <summary>
        /// Get dialog type
        /// </summary>
        public ShellFileDialogType DialogType
        {
            get
            {
                return m_type;
            }
        }

        /// <summary>
        /// get/set title of file dialog
        /// </summary>
        public string Title
        {
            get
            {
                return m_dialog.Title;
            }
            set
            {
                m_dialog.Title = value;
            }
        }

        /// <summary>
        /// Get file path name
        /// </summary>
        public string PathName
        {
            get
            {
                return m_path;
            }
        }

        /// <summary>
        /// get/set the initial folder from which items are displayed
        /// </summary>
        public string InitialDirectory
        {
            get
            {
                return m_dialog.InitialDirectory;
            }
            set
            {
                m_dialog.InitialDirectory = value;
            }
        }

        /// <summary>
        /// get/set readonly checkbox
        /// </summary>
        public bool ReadonlyCheckbox
        {
            get
            {
                // True only when the checkbox exists and is currently on the dialog. A checkbox
                // that was created through Readonly but never added still reports false.
                return m_readonlyCheckbox != null && m_dialog.Controls.Contains( m_readonlyCheckbox );
            }
            set
            {
                // Adding creates the checkbox if needed and never adds it twice. Removing leaves
                // the instance, with its checked state, for a later re-add.
                if (value)
                {
                    if (null == m_readonlyCheckbox)
                    {
                        m_readonlyCheckbox = new CommonFileDialogCheckBox(
                            UIUtils.Properties.Resources.Label_OpenAsReadOnly );
                    }
                    if( !m_dialog.Controls.Contains( m_readonlyCheckbox ) )
                    {
                        m_dialog.Controls.Add( m_readonlyCheckbox );
                    }
                }
                else
                {
                    if (null != m_readonlyCheckbox && m_dialog.Controls.Contains( m_readonlyCheckbox ))
                    {
                        m_dialog.Controls.Remove( m_readonlyCheckbox );
                    }
                }
            }
        }

        /// <summary>
        /// get/set readonly value
        /// </summary>
        public bool Readonly
        {
            get
            {
                // Reports false until a checkbox exists, whether it was created here or by
                // ReadonlyCheckbox.
                if( null == m_readonlyCheckbox )
                {
                    return false;
                }
                return m_readonlyCheckbox.IsChecked;
            }
            set
            {
                // Setting the value creates the checkbox but does not put it on the dialog. The
                // value is kept and is shown only once ReadonlyCheckbox is set to true.
                if( null == m_readonlyCheckbox )
                {
                    m_readonlyCheckbox = new CommonFileDialogCheckBox(
                        UIUtils.Properties.Resources.Label_OpenAsReadOnly );
                }
                m_readonlyCheckbox.IsChecked = value;
            }
        }

        /// <summary>
        /// get/set ensure path exists or not, when selecting a item
        /// </summary>
        public bool EnsurePathExists
        {
            get
            {
                return m_dialog.EnsurePathExists;
            }
            set
            {
                m_dialog.EnsurePathExists = value;
            }
        }

        /// <summary>
        /// get/set default extension
        /// </summary>
        public string DefaultExtension
        {
            get
            {
                return m_dialog.DefaultExtension;
            }
            set
            {
                m_dialog.DefaultExtension = value;
            }
        }

        /// <summary>
        /// get/set multiselect
        /// Valid only for OpenFile dialog
        /// </summary>
        public bool Multiselect
        {
            get
            {
                // On a save dialog the getter reports false instead of failing.
                CommonOpenFileDialog openDialog = m_dialog as CommonOpenFileDialog;
                if( null == openDialog )
                {
                    return false;
                }
                return openDialog.Multiselect;
            }
            set
            {
                (m_dialog as CommonOpenFileDialog).Multiselect = value;
            }
        }

        /// <summary>
        /// get/set show overwrite promot for SaveAs file dialog
        /// </summary>
        public bool OverwritePrompt
        {
            get
            {
                return m_overwritePrompt;
            }
            set
            {
                m_overwritePrompt = value;
            }
        }

        /// <summary>
        /// Clear the Filter list.
        /// </summary>
        public void ClearFilters()
        {
           // Both lists are cleared together, so index positions in m_filters keep matching the
           // native filter indexes.
           m_filters.Clear();
           m_dialog.Filters.Clear();
        }

        /// <summary>
        /// Add a filter
        /// </summary>
        /// <param name="name"></param>
        /// <param name="filters"></param>
        public void AddFilter( string name, params IEnumerable<ShellFileDialogFilter> filters )
        {
            // All extensions from every ShellFileDialogFilter in the group are joined with commas
            // into one native filter. For example, groups with ".d" and ".m" give "Name" with
            // ".d,.m", while m_filters keeps the per-filter IsFolder detail.
            StringBuilder sb = new StringBuilder();

            foreach (ShellFileDialogFilter x in filters)
            {
                foreach (string y in x.Extensions)
                {
                    if (0 < sb.Length)
                    {
                        sb.Append(",");
                    }
                    sb.Append(y);
                }
            }

            // Both lists grow by exactly one entry per call, which keeps the index mapping used by
            // the save handlers.
            m_filters.Add(new Filter(name, filters));
            m_dialog.Filters.Add(new CommonFileDialogFilter(name, sb.ToString()));
        }

        /// <summary>
        /// call FileDialog.ShowDialog
        /// </summary>
        /// <param name="parent">FileDialog parent</param>
        /// <returns>Show UIProcessor.Result.OK if user selectes valid OK in the dialog, otherwise UIProcessor.Result.Cancel</returns>
        public virtual DialogResult ShowDialog( IWin32Window parent )
        {
            // With no parent the dialog is shown unowned. Otherwise it is owned by the parent's
            // window handle.
            if (null == parent)
            {
                m_dialog.ShowDialog();
            }
            else
            {
                m_dialog.ShowDialog(parent.Handle);
            }

            // return the result
            if (m_ok)
            {
                return System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                return System.Windows.Forms.DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Event handler calling protected virtual OnDialogOpening method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FileDialog_DialogOpening( object sender, EventArgs e )
        {
            OnDialogOpening(e);
        }

        /// <summary>
        /// Protected virtual method for DialogOpening event
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnDialogOpening( EventArgs e )
        {
        }

        /// <summary>
        /// Event handler calling protected virtual OnFolderChanged method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FileDialog_FolderChanging( object sender, CommonFileDialogFolderChangeEventArgs e )
        {
            OnFolderChanging(e);
        }

        /// <summary>
        /// Protected virtual method for FolderChanging event
        /// </summary>
        /// <param name="e">FolderChangeEventArgs</param>
        protected virtual void OnFolderChanging( CommonFileDialogFolderChangeEventArgs e )
        {
            // Navigating into a folder whose name ends with an extension of a folder-type filter
            // is taken as choosing that folder rather than browsing into it. Every group is
            // searched, not only the selected one, and the first match ends the search.
            for (int i = 0; i < m_filters.Count; i++)
            {
                foreach (ShellFileDialogFilter filter in m_filters[i].Filters)
                {
                    if (filter.IsFolder)
                    {
                        foreach (string x in filter.Extensions)
                        {
                            if (e.Folder.EndsWith(x, StringComparison.OrdinalIgnoreCase))
                            {
                                // Open cancels the navigation, accepts the folder and closes the
                                // dialog at once.
                                if (ShellFileDialogType.Open == m_type)
                                {
                                    e.Cancel = true;
                                    SetOK(e.Folder, true);
                                    Close();
                                    return;
                                }
                                else if (ShellFileDialogType.SaveAs == m_type)
                                {
                                    m_path = e.Folder;
                                    OnSaveAsFolder(e);
                                    if (!e.Cancel)
                                    {
                                        m_ok = true;
                                        Close();
                                    }
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event handler calling protected virtual OnFileOk method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FileDialog_FileOk( object sender, System.ComponentModel.CancelEventArgs e )
        {
            OnFileOk(e);
        }

        /// <summary>
        /// Protected virtual method for FileOk event
        /// </summary>
        /// <param name="e">CancelEventArgs</param>
        protected virtual void OnFileOk( System.ComponentModel.CancelEventArgs e )
        {
            // Types with no branch leave the FileOk event untouched.
            if( ShellFileDialogType.Open == m_type )
            {
                OnOpenFileOk(e);
            }
            else if( ShellFileDialogType.New == m_type )
            {
                OnNewFileOk(e);
            }
            else if( ShellFileDialogType.SaveAs == m_type )
            {
                OnSaveAsFileOk(e);
            }
        }


        /// <summary>
        /// Protected virtual method called when action of OpenFile has finished
        /// </summary>
        /// <param name="e">CancelEventArgs</param>
        protected virtual void OnOpenFileOk( CancelEventArgs e )
        {
            // Null means the dialog did not hold exactly one name, for example with several items
            // selected, so the OK is refused.
            string path = GetPathName();
            if (null == path)
            {
                e.Cancel = true;
                return;
            }
            // All filter groups are tried in insertion order, whatever file type is selected. The
            // first extension that yields an existing item of the right kind, a directory for
            // folder filters and a file otherwise, is accepted.
            for (int i = 0; i < m_filters.Count; i++)
            {
                foreach (ShellFileDialogFilter filter in m_filters[i].Filters)
                {
                    foreach (string x in filter.Extensions)
                    {
                        if (path.EndsWith(x, StringComparison.OrdinalIgnoreCase))
                        {
                            if (filter.IsFolder && Directory.Exists(path))
                            {
                                SetOK(path, true);
                                return;
                            }
                            else if (!filter.IsFolder && File.Exists(path))
                            {
                                SetOK(path, true);
                                return;
                            }
                        }
                        else
                        {
                            // Without the extension, trailing dots are trimmed and the extension
                            // is appended. With x ".d", "run1." becomes "run1" and then "run1.d"
                            // is tested. The trimmed path carries over to later checks.
                            path = path.TrimEnd('.');
                            if (filter.IsFolder && Directory.Exists(path + x))
                            {
                                SetOK(path + x, true);
                                return;
                            }
                            else if (!filter.IsFolder && File.Exists(path + x))
                            {
                                SetOK(path + x, true);
                                return;
                            }
                        }
                    }
                }
            }

            // No combination of filter and extension matched an existing item, so the dialog stays
            // open.
            e.Cancel = true;
        }

        /// <summary>
        /// Protected virtual method called when action of NewFile has finished
        /// </summary>
        /// <param name="e">CancelEventArgs</param>
        protected virtual void OnNewFileOk( CancelEventArgs e )
        {
            // SelectedFileTypeIndex is one-based, so 1 maps to m_filters[0]. Below zero, no file
            // type is selected: the method returns without cancelling or setting m_ok.
            int filterIndex = ( (CommonSaveFileDialog)m_dialog ).SelectedFileTypeIndex - 1;
            if( 0 > filterIndex )
            {
                return;
            }

            string path = GetPathName();
            // A name that already ends with one of the selected group's extensions must not exist
            // yet, as either a file or a directory. Otherwise the OK is refused.
            foreach (ShellFileDialogFilter filter in m_filters[filterIndex].Filters)
            {
                foreach (string x in filter.Extensions)
                {
                    if (path.EndsWith(x, StringComparison.OrdinalIgnoreCase))
                    {
                        if (File.Exists(path) || Directory.Exists(path))
                        {
                            e.Cancel = true;
                        }
                        else
                        {
                            SetOK(path, true);
                        }
                        return;
                    }
                }
            }

            // The return inside the inner loop means only the first extension of the first filter
            // is appended. For example, "run1" with ".d" is accepted as "run1.d" only if nothing
            // by that name exists.
            foreach (ShellFileDialogFilter filter in m_filters[filterIndex].Filters)
            {
                foreach (string x in filter.Extensions)
                {
                    if (File.Exists(path + x) || Directory.Exists(path + x))
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        SetOK(path + x, true);
                    }
                    return;
                }
            }

            // Reached only when the selected group has no extensions at all.
            e.Cancel = true;
        }

        /// <summary>
        /// Protected virtual method called when action of NewFile has finished
        /// </summary>
        /// <param name="e">CancelEventArgs</param>
        protected virtual void OnSaveAsFileOk( CancelEventArgs e )
        {
            int filterIndex = ( (CommonSaveFileDialog)m_dialog ).SelectedFileTypeIndex - 1;
            if( 0 > filterIndex )
            {
                return;
            }

            string path = GetPathName();
            // Leaves at once if an earlier handler has already refused this OK.
            if (e.Cancel)
            {
                return;
            }

            // Each extension of the selected group is checked in turn. If the name already ends
            // with it, that exact path is used. Otherwise the first extension whose appended form
            // does not yet exist as the filter's kind is used.
            foreach (ShellFileDialogFilter filter in m_filters[filterIndex].Filters)
            {
                foreach (string x in filter.Extensions)
                {
                    if (path.EndsWith(x, StringComparison.OrdinalIgnoreCase))
                    {
                        m_path = path;

                        // A folder filter must not collide with an existing file, and a file
                        // filter must not collide with an existing directory. Such a clash warns
                        // and keeps the dialog open.
                        if (filter.IsFolder)
                        {
                            if (File.Exists(path))
                            {
                                UIUtils.Utilities.ShowMessage(null,
                                    string.Format(CultureInfo.CurrentCulture,
                                    UIUtils.Properties.Resources.Msg_FileExistsSpecifyDifferentName, path), null,
                                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
                                e.Cancel = true;
                                return;
                            }
                            OnSaveAsFolder(e);
                        }
                        else if (!filter.IsFolder)
                        {
                            if (Directory.Exists(path))
                            {
                                UIUtils.Utilities.ShowMessage(null,
                                    string.Format(CultureInfo.CurrentCulture,
                                    UIUtils.Properties.Resources.Msg_DirectoryExistsSpecifyDifferentName, path), null,
                                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                e.Cancel = true;
                                return;
                            }
                            OnSaveAsFile(e);
                        }

                        // Set only after OnSaveAsFolder or OnSaveAsFile, so a declined replace
                        // prompt or a cancelling handler leaves m_ok false.
                        m_ok = !e.Cancel;
                        return;
                    }
                    else if (filter.IsFolder && !Directory.Exists(path + x))
                    {
                        m_path = path + x;
                        OnSaveAsFolder(e);
                        m_ok = !e.Cancel;
                        return;
                    }
                    else if (!filter.IsFolder && !File.Exists(path + x))
                    {
                        m_path = path + x;
                        OnSaveAsFile(e);
                        m_ok = !e.Cancel;
                        return;
                    }
                }
            }

            // Fallback when every appended candidate already exists. It uses the group's first
            // filter and adds that filter's first extension only when the name has none. Example:
            // "run1" with ".d" existing gives "run1.d" again, and the replace prompt in
            // OnSaveAsFolder then applies.
            ShellFileDialogFilter defaultFilter = m_filters[filterIndex].Filters.First();
            if (string.IsNullOrEmpty(Path.GetExtension(path)))
            {
                path += defaultFilter.Extensions[0];
            }
            m_path = path;

            if (defaultFilter.IsFolder)
            {
                if (File.Exists(path))
                {
                    UIUtils.Utilities.ShowMessage(null,
                        string.Format(CultureInfo.CurrentCulture,
                        UIUtils.Properties.Resources.Msg_FileExistsSpecifyDifferentName, path), null,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    return;
                }
                OnSaveAsFolder(e);
            }
            else
            {
                if (Directory.Exists(path))
                {
                    UIUtils.Utilities.ShowMessage(null,
                        string.Format(CultureInfo.CurrentCulture,
                        UIUtils.Properties.Resources.Msg_DirectoryExistsSpecifyDifferentName, path), null,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    return;
                }
                OnSaveAsFile(e);
            }

            m_ok = !e.Cancel;
        }

        /// <summary>
        /// Protected virtural method called to process file type when saving a document
        /// </summary>
        /// <param name="e">CancelEventArgs object</param>
        protected virtual void OnSaveAsFile( CancelEventArgs e )
        {
            // A SaveAsFile handler replaces the built-in prompt entirely. It reads PathName and
            // sets e.Cancel to keep the dialog open.
            if (null != SaveAsFile)
            {
                SaveAsFile(this, e);
            }
            else
            {
                // Without a handler, replacing an existing file needs a Yes answer. Any other
                // answer cancels and the dialog stays open.
                if (m_overwritePrompt && File.Exists(m_path) && 
                    System.Windows.Forms.DialogResult.Yes != UIUtils.Utilities.ShowMessage(null,
                    string.Format(CultureInfo.CurrentCulture,
                    UIUtils.Properties.Resources.Prompt_AlreadyExistsReplaceIt, m_path), null,
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Protected virtural method called to process folder type when saving a document
        /// </summary>
        /// <param name="e">CancelEventArgs object</param>
        protected virtual void OnSaveAsFolder( CancelEventArgs e )
        {
            // A SaveAsFolder handler replaces the built-in directory prompt in the same way, with
            // PathName already holding the chosen folder.
            if (null != SaveAsFolder)
            {
                SaveAsFolder(this, e);
            }
            else
            {
                if (m_overwritePrompt && Directory.Exists(m_path) &&
                    System.Windows.Forms.DialogResult.Yes != UIUtils.Utilities.ShowMessage(null,
                    string.Format(CultureInfo.CurrentCulture,
                    UIUtils.Properties.Resources.Prompt_AlreadyExistsReplaceIt, m_path), null,
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Event fired when OnSaveAsFile called, event handler wants to share SteAs file action with caller
        /// </summary>
        public event System.ComponentModel.CancelEventHandler SaveAsFile;
        /// <summary>
        /// Event fired when OnSaveAsFolder called, event handler wants to share SteAs folder action with caller
        /// </summary>
        public event System.ComponentModel.CancelEventHandler SaveAsFolder;

        /// <summary>
        /// Set Ok end data
        /// </summary>
        /// <param name="path">Selected path</param>
        /// <param name="ok">Ok or cancel</param>
        protected void SetOK( string path, bool ok )
        {
            // Sets the path and the flag together, so ShowDialog and PathName agree once the
            // dialog ends.
            m_path = path;
            m_ok = ok;
        }

        /// <summary>
        /// Get current pathname in the dialog
        /// </summary>
        /// <returns></returns>
        protected string GetPathName()
        {
            System.Collections.ObjectModel.Collection<string> file = new System.Collections.ObjectModel.Collection<string>();
            // The dialog's current names are collected into a new collection. Only a single name
            // is returned, and zero or several give null.
            m_dialog.PopulateWithFileNames(file);
            if (1 != file.Count)
            {
                return null;
            }
            return file[0];
        }

        /// <summary>
        /// Close FileDialog
        /// </summary>
        protected void Close()
        {
            // Closes the native dialog while it is still showing. Callers set m_path and m_ok
            // first, because ShowDialog reports from m_ok.
            m_dialog.Close(unchecked((int)0x800704C7));
        }

        /// <summary>
        /// internal class object of Filter name and filters
        /// </summary>
        internal class Filter
        {
            internal Filter( string name, IEnumerable<ShellFileDialogFilter> filters )
            {
                m_name = name;
                // The filters are copied into a list so that later changes to the caller's
                // sequence do not alter the stored group.
                m_filters = new List<ShellFileDialogFilter>(filters);
            }

            internal string Name
            {
                get { return m_name; }
            }
            internal IEnumerable<ShellFileDialogFilter> Filters
            {
                get { return m_filters; }
            }

            private string m_name = null;
            private List<ShellFileDialogFilter> m_filters = null;
        }
    }
}
