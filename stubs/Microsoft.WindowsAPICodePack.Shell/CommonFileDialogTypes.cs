// Stands in for the shell common file dialog's small types: result, filter, folder-change arguments, open and save dialogs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2
    }

    public class CommonFileDialogFilter
    {
        private readonly List<string> m_extensions = new List<string>();

        public CommonFileDialogFilter(string rawDisplayName, string extensionList)
        {
            DisplayName = rawDisplayName;
            ShowExtensions = true;
            // ".abc,.xyz" or "*.txt;*.csv": kept without the leading "*" and ".", "*" for all files
            foreach (string x in (extensionList ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                m_extensions.Add(x.Trim().TrimStart('*').TrimStart('.'));
            }
        }

        public string DisplayName { get; set; }

        public bool ShowExtensions { get; set; }

        public IList<string> Extensions
        {
            get { return m_extensions; }
        }

        internal bool Matches(string fileName)
        {
            return m_extensions.Count == 0 || m_extensions.Any(x => x.Length == 0 || x == "*" ||
                fileName.EndsWith("." + x, StringComparison.OrdinalIgnoreCase));
        }

        public override string ToString()
        {
            return ShowExtensions ? string.Format("{0} ({1})", DisplayName, string.Join(", ", m_extensions.Select(x => "*." + x))) : DisplayName;
        }
    }

    public class CommonFileDialogFolderChangeEventArgs : CancelEventArgs
    {
        public CommonFileDialogFolderChangeEventArgs(string folder)
        {
            Folder = folder;
        }

        public string Folder { get; set; }
    }

    public class CommonOpenFileDialog : CommonFileDialog
    {
        public bool Multiselect { get; set; }

        public bool IsFolderPicker { get; set; }

        public IEnumerable<string> FileNames
        {
            get { return m_fileNames; }
        }

        internal override bool IsSave
        {
            get { return false; }
        }
    }

    public class CommonSaveFileDialog : CommonFileDialog
    {
        public bool OverwritePrompt { get; set; }

        public bool IsExpandedMode { get; set; }

        internal override bool IsSave
        {
            get { return true; }
        }
    }
}
