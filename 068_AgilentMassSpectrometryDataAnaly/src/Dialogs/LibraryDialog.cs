using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    /// <summary>
    /// custom file dialog for selecting library
    /// </summary>
    public class LibraryDialog : ShellFileDialogBase
    {
        ShellFileDialogType m_type;
        bool m_allowNistLibraries = true;
        bool m_allowRefLibrary;
        public LibraryDialog() : this(ShellFileDialogType.Open)
        {
        }

        /// <summary>
        /// Create a library dialog
        /// </summary>
        /// <param name="dialogType"></param>
        public LibraryDialog(ShellFileDialogType dialogType)
            : base(dialogType)
        {
            m_type = dialogType;
        }

        /// <summary>
        /// Whether it allow NIST libraryies to be opened.
        /// Note, this does not affect the NIST library folder setting dialog
        /// which takes a folder
        /// </summary>
        public bool AllowNistLibraries
        {
            get
            {
                return m_allowNistLibraries;
            }

            set
            {
                m_allowNistLibraries = value;
            }
        }

        /// <summary>
        /// Call this method to specify that the dialog should
        /// also allow Reference Libraries (and Pattern Reference Libraries)
        /// to be opened.
        /// </summary>
        public void AllowReferenceLibrary()
        {
            // This is one-way; nothing in this class turns reference libraries off again.
            m_allowRefLibrary = true;
        }

        public string ExtraFileFilter { get; set; }

        /// <summary>
        /// overrides the base class ShowDialog method.
        /// add more file filters in this method
        /// </summary>
        /// <param name="parent">the parent window for this dialog</param>
        /// <returns>the dialog result</returns>
        public override DialogResult ShowDialog(IWin32Window parent)
        {
            // Filters are rebuilt on every call from the current flags, so set AllowNistLibraries,
            // AllowReferenceLibrary and ExtraFileFilter before showing the dialog.
            List<string> libraryExts = new List<string>();
            libraryExts.Add("." + UIUtils.FileUtilities.MSLibraryExtensionXml);
            libraryExts.Add("." + UIUtils.FileUtilities.MSLibraryExtensionBin);
            if (m_allowRefLibrary)
            {
                libraryExts.Add("." + UIUtils.FileUtilities.RefLibraryExtension);
                libraryExts.Add("." + UIUtils.FileUtilities.PatternRefLibraryExtension);
            }
            // The ".cdb" secondary extension is accepted only when opening, so a save never
            // targets it.
            if (ShellFileDialogType.Open == m_type)
            {
                libraryExts.Add(".cdb"); // this is not a library, but it is the secondary library extension
            }
            // Note, do not add "Mass Library" files to the file type filter vector.
            // This is because NIST library at least is a folder, multiple "mass library" files are
            // present within that folder all without the specified "mass library" extension.
            // By using the wildcard of '.*' extensionless files can also be opened.
            List<ShellFileDialogFilter> libFilters = new List<ShellFileDialogFilter>();
            libFilters.Add(new ShellFileDialogFilter(libraryExts.ToArray(), false/*not recursive*/));
            // Only the NIST folder filter is recursive, because that library is a folder whose
            // inner files carry no library extension. It is never offered when saving.
            if (m_allowNistLibraries && ShellFileDialogType.Save!=m_type)
            {
                libFilters.Add(new ShellFileDialogFilter(new string[] { "." + UIUtils.FileUtilities.NistLibraryFolderExtension, }, true/*recursive*/));
            }
            // Filters appear in the order added, so the library filter comes first, then caller
            // filters, with "all files" last.
            AddFilter(UIUtils.Properties.Resources.Label_LibraryFiles, libFilters.ToArray());

            // support for adding in more filters from the filter property
            // Filter=name|types|name|types...
            // the string is split by '|' into name/types pairs, then the types are split by ';'
            if (!String.IsNullOrEmpty(ExtraFileFilter))
            {
                string[] filterPair = ExtraFileFilter.Split('|');
                // Entries pair up as name then patterns, so only odd indices are read; an unpaired
                // trailing name (odd segment count) is dropped. E.g. "Text (*.txt)|*.txt;*.csv"
                // gives one filter.
                for (int i = 1; i < filterPair.Length; i += 2)
                {
                    // Remove the trailing pattern list in parentheses
                    string filterName = filterPair[i - 1];
                    // "Text (*.txt)" becomes "Text " with the trailing space kept; a name with no
                    // '(' is used whole.
                    int indexOfParen = filterName.IndexOf('(');
                    if (0 <= indexOfParen)
                    {
                        filterName = filterName.Substring(0, indexOfParen);
                    }

                    string[] filterVector = filterPair[i].Split(';');
                    for (int j = 0; j < filterVector.Length; j++)
                    {
                        // "*.txt" becomes ".txt" to match the dotted extensions used by the
                        // built-in filters; a pattern without a leading '*' is passed through
                        // unchanged.
                        if (filterVector[j].StartsWith("*", StringComparison.OrdinalIgnoreCase))
                        {
                            filterVector[j] = filterVector[j].Substring(1, filterVector[j].Length - 1);
                        }
                    }

                    AddFilter(filterName, new ShellFileDialogFilter[] { new ShellFileDialogFilter(filterVector, false/*not recursive*/) });
                }
            }

            // The ".*" wildcard also matches extensionless files, such as those inside a NIST
            // library folder.
            AddFilter(UIUtils.Properties.Resources.FileType_AllFiles, new ShellFileDialogFilter[] { new ShellFileDialogFilter(new string[] { ".*", }, false) });
            return base.ShowDialog(parent);
        }
    }
}
