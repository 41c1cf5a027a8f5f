/*
 * Reads the compound table of an MS workstation method and writes it as a CSV file with a header
 * line, one line per compound. The file is named after the method and saved in the chosen folder,
 * or in the method's own folder.
 */
using System;
using System.IO;
using System.Text;
using Agilent.MassSpectrometry.PeltetecWS;

namespace GCMSTranslator
{
    /// <summary>
    /// /MSWSMethod: an MS workstation method file to a compound list (CSV) in the output folder.
    /// </summary>
    internal class FormExportPeltetecMethod : FormTranslationParameters
    {
        internal FormExportPeltetecMethod(string methodFile, string outputDir)
        {
            Build("MS workstation method", "Method file", "Output folder (empty: beside the method)");
            textBoxInput.Text = methodFile;
            textBoxOutput.Text = outputDir;
            // Both flags get the same value, which is true only when a method file name is passed
            // in.
            autoTranslate = autoClose = !string.IsNullOrEmpty(methodFile);
        }

        protected override void Translate(string input, string output)
        {
            if (!File.Exists(input))
                throw new FileNotFoundException(input);
            using (IPeltetecMethodFile method = PeltetecFileReader.OpenMethodFile(input))
            {
                // A method that has no sections is treated as unreadable, and nothing is written.
                if (method.GetSectionNames().Length == 0)
                    throw new ApplicationException("Cannot open method file " + input);
                StringBuilder csv = new StringBuilder("Name,RetentionTime,ISTD\r\n");
                foreach (IPeltetecPeakRecord peak in method.GetCompoundTable())
                    csv.AppendLine(peak.CompoundName + "," + peak.RetentionTimeInMinutes + "," + peak.IsStandard);
                // An empty output means the folder of the method's full path, so method A.M in
                // folder X gives X\A.csv.
                string folder = string.IsNullOrEmpty(output) ? Path.GetDirectoryName(Path.GetFullPath(input)) : output;
                string outFile = Path.Combine(folder, Path.GetFileNameWithoutExtension(input) + ".csv");
                File.WriteAllText(outFile, csv.ToString());
                Log(outFile);
            }
        }
    }
}
