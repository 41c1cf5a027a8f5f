/*
 * For each .D folder in the semicolon-separated input, writes a .CH file from its DATA.MS into
 * that same folder. The output box is disabled because the target is fixed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.MassSpectrometry.MSDChem;

namespace GCMSTranslator
{
    /// <summary>
    /// /DataMStoSignalCH: writes the TIC of each .D folder's DATA.MS as a GC signal (.CH) file
    /// beside it.
    /// </summary>
    internal class FormDataMStoGCSignalCH : FormTranslationParameters
    {
        internal FormDataMStoGCSignalCH(List<string> folders)
        {
            Build("DATA.MS to GC signal (.CH)", ".D folders (separated by ;)", "The .CH file is written into each .D folder");
            textBoxOutput.Enabled = false;
            textBoxInput.Text = JoinFolders(folders);
            autoTranslate = autoClose = folders != null && folders.Count > 0;
        }

        protected override void Translate(string input, string output)
        {
            foreach (string folder in SplitFolders(input))
            {
                // A missing folder stops the run, but the folders done before it keep their .CH
                // files and log lines.
                if (!Directory.Exists(folder))
                    throw new DirectoryNotFoundException(folder);
                MSDChemDataMSFile.ToCHFile(folder);
                Log(folder);
            }
            // This is logged only when every folder was written.
            Log(Properties.Resources.IDS_TRANSLATION_SESSION_COMPLETE);
        }
    }
}
