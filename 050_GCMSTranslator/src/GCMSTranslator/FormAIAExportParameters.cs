/*
 * Turns AIA .cdf files into .D folders. Translate first expands the semicolon-separated input into
 * a list of files. It then installs the Gcf_aia and Msf_aia modules on one command processor and
 * runs AIATOARCHER once for each file, logging each .D it targets. Folders passed to the
 * constructor start the translation at once.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GCMSTranslator
{
    /// <summary>
    /// /AIAExport: AIA (.cdf) files to data-system .D folders, through the command processor's
    /// AIATOARCHER (Msf_aia module).
    /// </summary>
    internal class FormAIAExportParameters : FormTranslationParameters
    {
        private readonly string archerDataSchema;

        internal FormAIAExportParameters(string outputDir, List<string> folders, string archerDataSchema, bool autoCloseWhenDone)
        {
            this.archerDataSchema = archerDataSchema;
            Build("AIA to data-system .D", "AIA files or folders (separated by ;)", "Output folder (empty: beside each file)");
            textBoxInput.Text = JoinFolders(folders);
            textBoxOutput.Text = outputDir;
            // The form closes by itself only when there were folders to start with and the caller
            // also asked for it.
            autoTranslate = folders != null && folders.Count > 0;
            autoClose = autoTranslate && autoCloseWhenDone;
        }

        protected override void Translate(string input, string output)
        {
            List<string> files = new List<string>();
            foreach (string item in SplitFolders(input))
            {
                // A folder adds only the .cdf files directly inside it, not those in subfolders. A
                // path to a file is taken whatever its extension. Any other path throws before any
                // module is loaded.
                if (Directory.Exists(item))
                    files.AddRange(Directory.GetFiles(item, "*.cdf"));
                else if (File.Exists(item))
                    files.Add(item);
                else
                    throw new FileNotFoundException(item);
            }
            Agilent.MassSpectrometry.CommandProcessor cp = new Agilent.MassSpectrometry.CommandProcessor(this, null);
            cp.PerformCmd(Program.GetDLLInstallCommand("Gcf_aia.dll"));
            cp.PerformCmd(Program.GetDLLInstallCommand("Msf_aia.dll"));
            foreach (string file in files)
            {
                // With an empty output the .D goes beside its source, e.g. C:\x\run1.cdf gives
                // C:\x\run1.D.
                string folder = string.IsNullOrEmpty(output) ? Path.GetDirectoryName(Path.GetFullPath(file)) : output;
                string dotD = Path.Combine(folder, Path.GetFileNameWithoutExtension(file) + ".D");
                // The source file is the first argument and the .D the second.
                cp.PerformCmd("AIATOARCHER \"" + file + "\", \"" + dotD + "\"");
                Log(dotD);
            }
            Log(Properties.Resources.IDS_TRANSLATION_SESSION_COMPLETE);
        }
    }
}
