/*
 * Base for a document that remembers unsaved edits and saves or loads through Windows Forms
 * dialogs, with derived classes doing the actual file work in SaveData and LoadData. The target
 * file is kept as three fields, folder, name and extension; ComposeFilePath joins them into the
 * path Save writes to, and RecordFilePath splits a path back into them after each successful save
 * or load. MarkAsEdited sets m_edited, each completed save or load clears it, and Save and both
 * SaveEditing overloads return at once while it is false. The SaveEditing overloads keep prompting
 * until the user saves, declines or cancels, and LoadDocument() runs one before its open dialog.
 */
using System;
using System.Windows.Forms;
using System.IO;

using Agilent.MassSpectrometry.DataAnalysis;




namespace Util
{
    public abstract class EditablePersistantDocument
    {
        private string m_storageFolder;
        private string m_fileName;
        private string m_fileExtension;
        private string m_fileType;

        private string m_documentType;

        protected bool m_edited;


        /// <summary>
        /// Called by DoSave with the chosen full path; if it throws, the path is not recorded and
        /// the document stays marked as edited.
        /// </summary>
        protected abstract void SaveData(string filePath);

        /// <summary>
        /// Called by LoadDocument(string); if it throws, the edit flag and the stored path keep
        /// their previous values.
        /// </summary>
        protected abstract void LoadData(string filePath);

        /// <summary>
        /// Runs only after the user answers Yes in Confirm; returning No or Cancel replaces that
        /// answer, while OK, the default, lets the save go on because callers act only on No and
        /// Cancel.
        /// </summary>
        protected virtual DialogResult FurtherConfirmation()
        {
            return DialogResult.OK;
        }




        /// <summary>
        /// Null arguments other than documentType become empty strings, so a document created
        /// without folder or name has no composed path and its first Save opens the Save As dialog;
        /// the extension is lowercased for the dialog filter and file name.
        /// </summary>
        public EditablePersistantDocument(string defaultStorageFolder, string DocumentName, string FileExtension, string fileType, string documentType)
        {
            m_storageFolder = defaultStorageFolder;
            m_fileName = DocumentName;
            m_fileExtension = FileExtension;
            m_fileType = fileType;

            m_documentType = documentType;

            if (m_storageFolder == null)
            {
                m_storageFolder = string.Empty;
            }
            if (m_fileName == null)
            {
                m_fileName = string.Empty;
            }

            if (m_fileExtension == null)
            {
                m_fileExtension = string.Empty;
            }
            if (m_fileType == null)
            {
                m_fileType = string.Empty;
            }

            m_storageFolder = m_storageFolder.Trim();
            m_fileName = m_fileName.Trim();
            m_fileExtension = m_fileExtension.Trim().ToLower();
        }


        public void Save()
        {
            if (m_edited == false)
            {
                return;
            }

            string filePath = ComposeFilePath();
            // No stored folder or name, or the folder no longer exists, so a path is asked for
            // instead.
            if (filePath == null || filePath == string.Empty)
            {
                (this).SaveAs();
                return;
            }

            this.DoSave(filePath);
        }

        public void SaveAs()
        {
            // Does not check m_edited, so it writes even an unchanged document; cancelling the
            // dialog writes nothing.
            string filePath = SpecifyFilePath();
            if (filePath == null || filePath == string.Empty)
            {
                return;
            }

            DoSave(filePath);
        }


        /// <summary>
        /// Returns false only when the user cancels the prompt; true means nothing was edited,
        /// saving was declined, or the save finished.
        /// </summary>
        public bool SaveEditing()
        {
            if (m_edited == false)
            {
                return true;
            }

            while (true)
            {
                DialogResult rt = this.Confirm();
                if (rt == DialogResult.Cancel)
                {
                    return false;
                }
                if (rt == DialogResult.No)
                {
                    return true;
                }

                string filePath = ComposeFilePath();
                if (filePath == null || filePath == string.Empty)
                {
                    filePath = SpecifyFilePath();
                }
                if (filePath == null || filePath == string.Empty)
                {
                    // The user agreed to save but cancelled the file dialog, so the prompt is
                    // shown again.
                    continue;
                }

                this.DoSave(filePath);

                return true;
            }
        }

        public SaveStatus SaveEditing(bool confirmingFirst)
        {
            if (m_edited == false)
            {
                return SaveStatus.Yes;
            }

            // With confirmingFirst false the first round saves without asking; every later round,
            // reached only after a cancelled file dialog, prompts as usual.
            bool firstRound = true;
            while (true)
            {
                DialogResult rt = DialogResult.Yes;

                if (firstRound == true)
                {
                    firstRound = false;
                    if (confirmingFirst == true)
                    {
                        rt = this.Confirm();
                    }
                }
                else
                {
                    rt = this.Confirm();
                }

                if (rt == DialogResult.No)
                {
                    return SaveStatus.NoContinue;
                }

                if (rt == DialogResult.Cancel)
                {
                    return SaveStatus.NoAbort;
                }

                string filePath = ComposeFilePath();
                if (filePath == null || filePath == string.Empty)
                {
                    filePath = this.SpecifyFilePath();
                }

                if (filePath == null || filePath == string.Empty)
                {
                    continue;
                }

                this.DoSave(filePath);

                return SaveStatus.Yes;
            }
        }


        /// <summary>
        /// Shows the save prompt of both SaveEditing overloads. Only a Yes answer reaches
        /// FurtherConfirmation, whose result is returned as is.
        /// </summary>
        private DialogResult Confirm()
        {
            string docName = m_fileName.Trim();
            if (docName == null || docName == string.Empty)
            {
                // An unnamed document of type Report is called "Current report"; a named one
                // becomes Report "run1".
                docName = "Current " + m_documentType.ToLower();
            }
            else
            {
                docName = m_documentType + " \"" + docName + "\"";
            }

            string message = docName + " has been changed. " + "\r" + "\r" + "\n" + "Do you want to save the changes?";

            DialogResult rt = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNoCancel);
            if (rt == DialogResult.No || rt == DialogResult.Cancel)
            {
                return rt;
            }

            return this.FurtherConfirmation();
        }





        public bool LoadDocument()
        {
            // Only Cancel stops the load; if the user declines to save, the pending edits are
            // replaced by the loaded file.
            if (SaveEditing(true) == SaveStatus.NoAbort)
            {
                return false;
            }

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = this.ComposeFileFilter();
            dlg.InitialDirectory = m_storageFolder;

            bool loaded = false;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.LoadDocument(dlg.FileName);
                loaded = true;
            }

            dlg.Dispose();

            return loaded;
        }


        /// <summary>
        /// Loads without asking about unsaved edits, then adopts filePath as the save target so a
        /// later Save writes back to it.
        /// </summary>
        public void LoadDocument(string filePath)
        {
            this.LoadData(filePath);
            m_edited = false;
            RecordFilePath(filePath);
        }




        public string FilePath
        {
            get
            {
                return ComposeFilePath();
            }
        }


        public void MarkAsEdited()
        {
            m_edited = true;
        }




        /// <summary>
        /// Suggests name.extension in the stored folder and returns null when the dialog is
        /// cancelled, which callers treat like an empty path.
        /// </summary>
        private string SpecifyFilePath()
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = ComposeFileFilter();
            dlg.AddExtension = true;
            dlg.InitialDirectory = m_storageFolder;
            dlg.Title = "Save " + m_documentType + " As";

            if (m_fileName != null && m_fileName != string.Empty)
            {
                dlg.FileName = m_fileName + "." + m_fileExtension;
            }

            string filePath = null;

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                filePath = dlg.FileName;
            }

            dlg.Dispose();

            return filePath;
        }


        private void DoSave(string filePath)
        {
            this.SaveData(filePath);
            this.RecordFilePath(filePath);
            m_edited = false;
        }


        protected string DocumentName
        {
            get
            {
                return m_fileName;
            }
            // Null becomes empty but the value is not trimmed as in the constructor; a new name
            // changes the file the next Save writes to.
            set
            {
                m_fileName = value;
                if (m_fileName == null)
                {
                    m_fileName = string.Empty;
                }
            }
        }




        /// <summary>
        /// Example: folder C:\Docs, name run1 and extension xml give C:\Docs\run1.xml.
        /// </summary>
        private string ComposeFilePath()
        {
            if (m_storageFolder == null || m_storageFolder == string.Empty ||
                m_fileName == null || m_fileName == string.Empty)
            {
                return string.Empty;
            }

            if (!Directory.Exists(m_storageFolder))
            {
                return string.Empty;
            }

            return m_storageFolder + "\\" + m_fileName + "." + m_fileExtension;
        }

        /// <summary>
        /// Example: file type "Report files" and extension rpt give "Report files(*.rpt)|*.rpt",
        /// one entry used by both file dialogs.
        /// </summary>
        private string ComposeFileFilter()
        {
            return m_fileType + "(*." + m_fileExtension + ")" + "|" + "*." + m_fileExtension;
        }



        /// <summary>
        /// The extension is taken as written, not lowercased: C:\Docs\run1.XML gives folder
        /// C:\Docs, name run1 and extension XML.
        /// </summary>
        private void RecordFilePath(string filePath)
        {
            m_storageFolder = StringUtilities.ExtractFolder(filePath);
            m_fileName = StringUtilities.ExtractExtensionlessFileName(filePath);
            m_fileExtension = StringUtilities.ExtractFileExtension(filePath);
        }



        #region SaveStatus enum

        /// <summary>
        /// Results of SaveEditing(bool): Yes when saved or nothing was edited, NoContinue when the
        /// user declined to save, NoAbort when the user cancelled.
        /// </summary>
        public enum SaveStatus
        {
            Yes = 0,
            NoContinue,
            NoAbort
        }

        #endregion
    }
}
