// Stands in for the shell common file dialog (CommonFileDialog): the shell is not here, so ShowDialog shows a small
// WinForms browser: the current folder, its folders and the files of the chosen file type, a name box, the file types,
// the caller's custom controls, OK and Cancel. Entering a folder raises FolderChanging (a handler may cancel it or
// Close the dialog); OK raises FileOk (a handler may cancel it to keep the dialog open).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Dialogs.Controls;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public abstract class CommonFileDialog : IDisposable
    {
        private readonly Collection<CommonFileDialogFilter> m_filters = new Collection<CommonFileDialogFilter>();
        private readonly CommonFileDialogControlCollection<CommonFileDialogControl> m_controls = new CommonFileDialogControlCollection<CommonFileDialogControl>();
        internal List<string> m_fileNames = new List<string>();
        private Form m_form;
        private ListView m_list;
        private TextBox m_path;
        private TextBox m_name;
        private ComboBox m_types;
        private string m_folder;
        private bool m_closed;

        public string Title { get; set; }

        public string InitialDirectory { get; set; }

        public string DefaultExtension { get; set; }

        public bool EnsurePathExists { get; set; }

        public Collection<CommonFileDialogFilter> Filters
        {
            get { return m_filters; }
        }

        public CommonFileDialogControlCollection<CommonFileDialogControl> Controls
        {
            get { return m_controls; }
        }

        /// <summary>1-based index of the chosen file type (0 before the dialog has run with filters).</summary>
        public int SelectedFileTypeIndex { get; private set; }

        public string FileName
        {
            // Gives null when nothing was chosen and the first name when there are several,
            // whereas the library throws InvalidOperationException in both cases.
            get { return m_fileNames.FirstOrDefault(); }
        }

        internal abstract bool IsSave { get; }

        public event EventHandler DialogOpening;

        public event EventHandler<CommonFileDialogFolderChangeEventArgs> FolderChanging;

        public event CancelEventHandler FileOk;

        public event EventHandler SelectionChanged;

        public void PopulateWithFileNames(Collection<string> names)
        {
            foreach (string x in m_fileNames)
            {
                names.Add(x);
            }
        }

        /// <summary>The selected item of the list (files and folders), null when none or several are selected.</summary>
        public string SelectedItem
        {
            get { return m_list != null && m_list.SelectedItems.Count == 1 ? (string)m_list.SelectedItems[0].Tag : null; }
        }

        /// <summary>
        /// The hresult is ignored, and the call only sets a flag and cancels the form, whereas the
        /// library passes the code to the native dialog's Close.
        /// </summary>
        public void Close(int hresult)
        {
            m_closed = true;
            if (m_form != null)
            {
                m_form.DialogResult = DialogResult.Cancel;
            }
        }

        public CommonFileDialogResult ShowDialog()
        {
            return ShowDialog(IntPtr.Zero);
        }

        public CommonFileDialogResult ShowDialog(IntPtr ownerWindowHandle)
        {
            m_closed = false;
            m_fileNames.Clear();
            using (m_form = CreateForm())
            {
                string start = InitialDirectory;
                if (string.IsNullOrEmpty(start) || !Directory.Exists(start))
                {
                    start = Environment.CurrentDirectory;
                }
                m_folder = Path.GetFullPath(start);
                FillList();
                DialogOpening?.Invoke(this, EventArgs.Empty);
                // Control.FromHandle finds only WinForms controls, so any other owner handle gives
                // an unowned form, whereas the shell dialog accepts any window handle.
                Control owner = ownerWindowHandle == IntPtr.Zero ? null : Control.FromHandle(ownerWindowHandle);
                DialogResult result = owner != null ? m_form.ShowDialog(owner) : m_form.ShowDialog();
                foreach (CommonFileDialogControl control in m_controls)
                {
                    control.ReadBack();
                }
                m_form = null;
                return result == DialogResult.OK && !m_closed ? CommonFileDialogResult.Ok : CommonFileDialogResult.Cancel;
            }
        }

        private Form CreateForm()
        {
            var form = new Form
            {
                Text = Title ?? (IsSave ? "Save As" : "Open"),
                ClientSize = new Size(640, 420),
                StartPosition = FormStartPosition.CenterParent,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
            };
            var up = new Button { Text = "Up", Name = "m_buttonUp", Width = 50, Dock = DockStyle.Left };
            up.Click += (s, e) => { string parent = Path.GetDirectoryName(m_folder); if (parent != null) Navigate(parent); };
            m_path = new TextBox { Name = "m_textBoxFolder", Dock = DockStyle.Fill };
            m_path.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.Handled = true; Navigate(m_path.Text); } };
            var top = new Panel { Dock = DockStyle.Top, Height = 26, Padding = new Padding(2) };
            top.Controls.Add(m_path);
            top.Controls.Add(up);

            m_list = new ListView { Name = "m_listView", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = (this as CommonOpenFileDialog)?.Multiselect ?? false };
            m_list.Columns.Add("Name", 360);
            m_list.Columns.Add("Type", 80);
            m_list.Columns.Add("Date modified", 150);
            m_list.ItemActivate += (s, e) => OnItemActivate();
            m_list.SelectedIndexChanged += (s, e) => OnSelectionChanged();

            var bottom = new TableLayoutPanel { Dock = DockStyle.Bottom, ColumnCount = 3, AutoSize = true, Padding = new Padding(4) };
            bottom.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            bottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            bottom.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            m_name = new TextBox { Name = "m_textBoxFileName", Dock = DockStyle.Fill };
            m_types = new ComboBox { Name = "m_comboBoxFileType", Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (CommonFileDialogFilter filter in m_filters)
            {
                m_types.Items.Add(filter);
            }
            var ok = new Button { Name = "m_buttonOK", Text = IsSave ? "Save" : "Open" };
            var cancel = new Button { Name = "m_buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => OnOk();
            bottom.Controls.Add(new Label { Text = (this as CommonOpenFileDialog)?.IsFolderPicker == true ? "Folder:" : "File name:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            bottom.Controls.Add(m_name, 1, 0);
            bottom.Controls.Add(ok, 2, 0);
            bottom.Controls.Add(new Label { Text = "File type:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            bottom.Controls.Add(m_types, 1, 1);
            bottom.Controls.Add(cancel, 2, 1);
            var custom = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Fill, Name = "m_panelControls" };
            foreach (CommonFileDialogControl control in m_controls.Where(c => c.Visible))
            {
                custom.Controls.Add(control.CreateControl());
            }
            bottom.Controls.Add(custom, 0, 2);
            bottom.SetColumnSpan(custom, 3);

            if (m_types.Items.Count > 0)
            {
                m_types.SelectedIndex = 0;
                SelectedFileTypeIndex = 1;
            }
            m_types.SelectedIndexChanged += (s, e) => { SelectedFileTypeIndex = m_types.SelectedIndex + 1; FillList(); };

            form.Controls.Add(m_list);
            form.Controls.Add(top);
            form.Controls.Add(bottom);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            return form;
        }

        private CommonFileDialogFilter CurrentFilter
        {
            get { return m_types.SelectedItem as CommonFileDialogFilter; }
        }

        private void FillList()
        {
            m_path.Text = m_folder;
            m_list.BeginUpdate();
            m_list.Items.Clear();
            // A folder that cannot be read leaves the list empty or partly filled and shows no
            // message.
            try
            {
                // Directory.GetDirectories and Directory.GetFiles also list hidden and system
                // entries, which the shell dialog hides by default.
                foreach (string dir in Directory.GetDirectories(m_folder).OrderBy(x => x, StringComparer.OrdinalIgnoreCase))
                {
                    AddItem(dir, "Folder", Directory.GetLastWriteTime(dir));
                }
                if ((this as CommonOpenFileDialog)?.IsFolderPicker != true)
                {
                    foreach (string file in Directory.GetFiles(m_folder).OrderBy(x => x, StringComparer.OrdinalIgnoreCase))
                    {
                        if (CurrentFilter == null || CurrentFilter.Matches(Path.GetFileName(file)))
                        {
                            AddItem(file, "File", File.GetLastWriteTime(file));
                        }
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (IOException)
            {
            }
            m_list.EndUpdate();
        }

        private void AddItem(string path, string type, DateTime time)
        {
            var item = new ListViewItem(new[] { Path.GetFileName(path), type, time.ToString("g") }) { Tag = path };
            m_list.Items.Add(item);
        }

        private bool IsFolderItem(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>Enters a folder unless a FolderChanging handler cancels it or closes the dialog.</summary>
        private void Navigate(string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return;
            }
            folder = Path.GetFullPath(folder);
            var e = new CommonFileDialogFolderChangeEventArgs(folder);
            FolderChanging?.Invoke(this, e);
            if (!m_closed && !e.Cancel)
            {
                m_folder = folder;
                m_name.Text = string.Empty;
                FillList();
            }
        }

        private void OnSelectionChanged()
        {
            var selected = m_list.SelectedItems.Cast<ListViewItem>().Select(x => (string)x.Tag).ToList();
            bool folderPicker = (this as CommonOpenFileDialog)?.IsFolderPicker == true;
            if (selected.Count > 0 && (folderPicker || selected.All(x => !IsFolderItem(x))))
            {
                m_name.Text = string.Join("; ", selected.Select(Path.GetFileName));
            }
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnItemActivate()
        {
            string path = SelectedItem;
            if (path == null)
            {
                return;
            }
            if (IsFolderItem(path))
            {
                Navigate(path);
            }
            else
            {
                m_name.Text = Path.GetFileName(path);
                OnOk();
            }
        }

        private void OnOk()
        {
            bool folderPicker = (this as CommonOpenFileDialog)?.IsFolderPicker == true;
            var names = new List<string>();
            string text = m_name.Text.Trim();
            var selected = m_list.SelectedItems.Cast<ListViewItem>().Select(x => (string)x.Tag).ToList();
            // Several names are taken only when the text is exactly the joined selection; the
            // shell's quoted, space-separated names are not parsed, so any other text counts as
            // one path.
            if (selected.Count > 1 && text == string.Join("; ", selected.Select(Path.GetFileName)))
            {
                names.AddRange(selected);
            }
            else if (text.Length == 0)
            {
                if (!folderPicker)
                {
                    // like the shell: OK on a selected folder enters it
                    if (selected.Count == 1 && IsFolderItem(selected[0]))
                    {
                        Navigate(selected[0]);
                    }
                    return;
                }
                names.Add(selected.Count == 1 ? selected[0] : m_folder);
            }
            else
            {
                string path = Path.IsPathRooted(text) ? text : Path.Combine(m_folder, text);
                if (!folderPicker && Directory.Exists(path))
                {
                    Navigate(path);
                    return;
                }
                if (IsSave && !string.IsNullOrEmpty(DefaultExtension) && string.IsNullOrEmpty(Path.GetExtension(path)))
                {
                    path += "." + DefaultExtension.TrimStart('.');
                }
                names.Add(path);
            }
            // A missing folder keeps the dialog open silently, whereas the shell shows a message
            // first.
            if ((EnsurePathExists || folderPicker) && !Directory.Exists(folderPicker ? names[0] : Path.GetDirectoryName(names[0])))
            {
                return;
            }
            var save = this as CommonSaveFileDialog;
            if (save != null && save.OverwritePrompt && File.Exists(names[0]) &&
                MessageBox.Show(m_form, string.Format("{0} already exists.\nDo you want to replace it?", Path.GetFileName(names[0])), m_form.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }
            m_fileNames = names;
            var e = new CancelEventArgs();
            FileOk?.Invoke(this, e);
            if (m_closed || e.Cancel)
            {
                return;
            }
            m_form.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Releases nothing, whereas the library's Dispose releases the native COM dialog.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
