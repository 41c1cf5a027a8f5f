// Stands in for the Quant native custom dialogs (CustomDialogs: the open-directories and open-batch dialogs, their
// structures and entry points). The native dialogs need Windows; these entry points show the common file dialog
// stand-in instead, read the same structures and write back the chosen paths and the check-box flags.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Dialogs.Controls;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CustomDialogs
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct OPENDIRECTORIESDIALOG
    {
        public int lStructSize;
        public IntPtr hwndOwner;
        /// <summary>1 multi-select, 2 directory must exist, 4 read-only check box, 8 read-only.</summary>
        public uint Flags;
        public string lpstrTitle;
        public string lpstrInitialDir;
        /// <summary>Extension (without the dot) of the folders that are chosen rather than entered, e.g. "d".</summary>
        public string lpstrExtension;
        public string lpstrFileFilter;
        public string lpstrHelpFile;
        public int nHelpTopicId;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct BATCHFILEINFO
    {
        public string BatchFile;
        public double DateLastSaved;
        public long Size;
        public int DataVersion;
        public double DateAnalyzed;
        public string Analyst;
        public bool AuditTrail;
    }

    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate bool GetBatchFileInfoCallback(ref BATCHFILEINFO batchInfo);

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct OPENBATCHDIALOG
    {
        public int lStructSize;
        public IntPtr hwndOwner;
        /// <summary>1 overwrite prompt, 2 save, 4 open; 8 read-only check box, 16 read-only;
        /// 32 audit-trail check box, 64 audit trail, 128 audit-trail check box disabled.</summary>
        public uint Flags;
        public string lpstrTitle;
        public string lpstrInitialDir;
        /// <summary>WinForms-style "name|pattern|" filter.</summary>
        public string lpstrFilter;
        /// <summary>Out: the batch folder and the batch file name.</summary>
        public string lpstrFile;
        /// <summary>"batch.bin|batch.xml": the first is appended to a new name.</summary>
        public string lpstrBatchFileExtensions;
        public string lpstrBatchFolderExtension;
        /// <summary>Folder of a batch folder that holds its batch files.</summary>
        public string lpstrResultsFolder;
        public string lpstrOKButtonText;
        public int nHelpTopicId;
        public GetBatchFileInfoCallback lpfnGetBatchFileInfo;
    }

    public static partial class NativeMethods
    {
        public static bool ShowOpenDirectoriesDialog(ref OPENDIRECTORIESDIALOG dlg, ref string directories)
        {
            uint flags = dlg.Flags;
            string ext = string.IsNullOrEmpty(dlg.lpstrExtension) ? null : "." + dlg.lpstrExtension.TrimStart('.');
            using (var fd = new CommonOpenFileDialog { IsFolderPicker = true, Multiselect = (flags & 1u) != 0, Title = dlg.lpstrTitle, InitialDirectory = dlg.lpstrInitialDir })
            {
                CommonFileDialogCheckBox readOnly = AddCheckBox(fd, (flags & 4u) != 0, "Open as read-only", (flags & 8u) != 0, true);
                if (ext != null)
                {
                    // a folder of the given kind (a sample folder) is chosen, not entered
                    fd.FolderChanging += (s, e) => e.Cancel = e.Folder.EndsWith(ext, StringComparison.OrdinalIgnoreCase);
                }
                fd.FileOk += (s, e) => e.Cancel = fd.FileNames.Any(x => ((flags & 2u) != 0 && !Directory.Exists(x)) ||
                    (ext != null && !x.EndsWith(ext, StringComparison.OrdinalIgnoreCase)));
                if (fd.ShowDialog(dlg.hwndOwner) != CommonFileDialogResult.Ok)
                {
                    return false;
                }
                directories = string.Join(";", fd.FileNames);
                dlg.Flags = SetFlag(dlg.Flags, 8u, readOnly != null && readOnly.IsChecked);
                return true;
            }
        }

        public static bool ShowOpenBatchDialog(ref OPENBATCHDIALOG dlg)
        {
            uint flags = dlg.Flags;
            bool open = (flags & 4u) != 0;
            string[] exts = (dlg.lpstrBatchFileExtensions ?? string.Empty).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            string results = dlg.lpstrResultsFolder ?? string.Empty;
            GetBatchFileInfoCallback callback = dlg.lpfnGetBatchFileInfo;
            CommonFileDialog fd = open ? (CommonFileDialog)new CommonOpenFileDialog() : new CommonSaveFileDialog();
            using (fd)
            {
                fd.Title = dlg.lpstrTitle;
                fd.InitialDirectory = dlg.lpstrInitialDir;
                string[] filter = (dlg.lpstrFilter ?? string.Empty).Split('|');
                for (int i = 0; i + 1 < filter.Length; i += 2)
                {
                    fd.Filters.Add(new CommonFileDialogFilter(filter[i], filter[i + 1]) { ShowExtensions = false });
                }
                CommonFileDialogCheckBox readOnly = AddCheckBox(fd, (flags & 8u) != 0, "Open as read-only", (flags & 16u) != 0, true);
                CommonFileDialogCheckBox audit = AddCheckBox(fd, (flags & 32u) != 0, "Audit trail", (flags & 64u) != 0, (flags & 128u) == 0);
                if (open && callback != null)
                {
                    // the details of the selected batch file, read through the caller's callback
                    var details = new CommonFileDialogLabel(string.Empty);
                    fd.Controls.Add(details);
                    fd.SelectionChanged += (s, e) =>
                    {
                        var info = new BATCHFILEINFO { BatchFile = fd.SelectedItem };
                        details.Text = info.BatchFile != null && File.Exists(info.BatchFile) && callback(ref info)
                            ? string.Format("Analyst: {0}   Analyzed: {1}   Version: {2}   Audit trail: {3}", info.Analyst,
                                info.DateAnalyzed == 0 ? string.Empty : DateTime.FromOADate(info.DateAnalyzed).ToString("g"), info.DataVersion, info.AuditTrail ? "on" : "off")
                            : string.Empty;
                    };
                }
                string chosen = null;
                fd.FileOk += (s, e) =>
                {
                    // the batch file lives in its batch folder's results folder; the batch folder and file name are returned
                    string folder = Path.GetDirectoryName(fd.FileName);
                    string name = Path.GetFileName(fd.FileName);
                    if (results.Length > 0 && string.Equals(Path.GetFileName(folder), results, StringComparison.OrdinalIgnoreCase))
                    {
                        folder = Path.GetDirectoryName(folder);
                    }
                    if (!open && exts.Length > 0 && !exts.Any(x => name.EndsWith("." + x, StringComparison.OrdinalIgnoreCase)))
                    {
                        name += "." + exts[0];
                    }
                    string file = Path.Combine(folder, results, name);
                    if (open)
                    {
                        e.Cancel = !File.Exists(file);
                    }
                    else if (File.Exists(file))
                    {
                        e.Cancel = (flags & 1u) == 0 || System.Windows.Forms.MessageBox.Show(
                            string.Format("{0} already exists.\nDo you want to replace it?", name), fd.Title,
                            System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes;
                    }
                    chosen = Path.Combine(folder, name);
                };
                if (fd.ShowDialog(dlg.hwndOwner) != CommonFileDialogResult.Ok)
                {
                    return false;
                }
                dlg.lpstrFile = chosen;
                dlg.Flags = SetFlag(dlg.Flags, 16u, readOnly != null && readOnly.IsChecked);
                dlg.Flags = SetFlag(dlg.Flags, 64u, audit != null && audit.IsChecked);
                return true;
            }
        }

        private static CommonFileDialogCheckBox AddCheckBox(CommonFileDialog fd, bool show, string text, bool isChecked, bool enabled)
        {
            if (!show)
            {
                return null;
            }
            var box = new CommonFileDialogCheckBox(text, isChecked) { Enabled = enabled };
            fd.Controls.Add(box);
            return box;
        }

        private static uint SetFlag(uint flags, uint flag, bool set)
        {
            return set ? flags | flag : flags & ~flag;
        }
    }
}
