/*
 * Parses the command line into a set of translation flags and opens the one Windows Forms dialog
 * that matches the first flag set, in a fixed order of precedence. ProcessCommandLine fills every
 * flag and path through out parameters. It may show the /Menu selection dialog, or a usage box
 * followed by an ApplicationException that makes Main exit. With no arguments it picks data
 * translation. The other static helpers are used elsewhere: they build a localized file name with
 * a chain of culture fallbacks, build a "dllinstall" command string for a module next to the
 * executable, and format version text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Globalization;
using System.Reflection;
using GCMSTranslator;
using System.Resources;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSDChem;

namespace GCMSTranslator
{
    static class Program
    {
        /// <summary>
        /// Bare file name; Main and ProcessCommandLine join it to the executable's folder to get
        /// the default data schema path.
        /// </summary>
        static internal string mMSDChemDataSchema = @"MSDChemMSScan.xsd";
        /// <summary>
        /// Also joined to the executable's folder; no switch overrides this path, unlike the MSD
        /// schema.
        /// </summary>
        static internal string mPeltetecDataSchema = @"PeltetecMSScan.xsd";

        // IDs in the help file that correspond to various help topics
        internal const int HELP_CONTEXT_ID_AIAEXPORT = 100;
        internal const int HELP_CONTEXT_ID_QUANTDB = 200;
        internal const int HELP_CONTEXT_ID_GCMSD = 300;
        internal const int HELP_CONTEXT_ID_MSWSMETHOD = 400;
        internal const int HELP_CONTEXT_ID_MSWSDATA = 500;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Folder that holds the running assembly; both schema names are resolved against it.
            string strBinPath = Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName;
            string strArcherDataSchema; // Full path name of the translated .d file(s)
            string strArcherMethSchema; // Full path name of the translated .m file(s)
            strArcherDataSchema = Path.Combine(strBinPath, mMSDChemDataSchema);
            // Passed only to the Peltetec data form, so /MZDataSchema= has no effect on that
            // translation.
            string strPeltetecDataSchema = Path.Combine(strBinPath, mPeltetecDataSchema);

            // Must run before ProcessCommandLine, because that call can already show the /Menu
            // dialog or the usage message box.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string strXMLOutputFile;    // Only used when we're doing MZData-only translation
            string strOutputDir;        // Only used when we're doing MZData-only translation
            bool bKeepXMLOutputFile;
            bool bMZDataFileOnly = false;
            List<string> strFolders;
            bool bAIAExport;            // Is this a AIA format export?
            bool bQuantDBTranslation;   // Are we doing MSD quant DB --> db translation?
            bool bAIACreate;            // Are we creating a new AIA parameter table?
            bool bQuantResTranslation;  // Are we doing QuantRes return file translation (GCMS specific)
            bool bPeltetecMSDataTranslation;  // Variad MS Workstation data translation
            bool bPeltetecMethodTranslation;  // Variad MS Workstation method file translation
            bool bCompoundExchangeFormatTranslation;// AMDIS Compound exchange format (CEF)
            bool bDataMSTranslation;    // MassHunter data translation
            bool bAutoCloseWhenDone;
            bool bDataMStoSignalCH;

            try
            {
                // ProcessCommandLine returns false when the /Menu dialog is cancelled. That value
                // is ignored here, but in that case every translation flag is false, so none of
                // the branches below runs and Main simply ends.
                ProcessCommandLine(args, out strXMLOutputFile, out strArcherMethSchema, out strOutputDir, out bKeepXMLOutputFile, out bMZDataFileOnly, out strFolders, out bAIAExport, out bQuantDBTranslation, out bAIACreate, out bQuantResTranslation, out bPeltetecMSDataTranslation, out bPeltetecMethodTranslation, out bCompoundExchangeFormatTranslation, out bDataMSTranslation, out bAutoCloseWhenDone, out bDataMStoSignalCH);
                // The data schema, or the one /MZDataSchema= names.
                strArcherDataSchema = strArcherMethSchema;
            }
            catch (ApplicationException)
            {
                // A syntax error was already shown in a message box by Usage, so the program exits
                // without opening any form.
                return;
            }

            // Only the first true flag in this chain runs. Outside /Menu, ProcessCommandLine
            // always sets bDataMSTranslation as well, so "/AIAExport D:\run.D" opens the AIA
            // export form, and data translation is only the final fallback.
            if (bAIAExport)
            {
                Application.Run(new FormAIAExportParameters(strOutputDir, strFolders, strArcherDataSchema, bAutoCloseWhenDone));
                return;
            }

            if (bQuantDBTranslation)
            {
                Application.Run(new FormExportQuantDatabase(string.Empty, string.Empty));
                return;
            }

            if (bAIACreate)
            {
                Application.Run(new FormAIACreateParameters(strOutputDir,strFolders));
                return;
            }

            if (bQuantResTranslation)
            {
                Application.Run(new FormExportQuantResults());
                return;
            }

            if (bPeltetecMSDataTranslation)
            {
                // The last argument is true only when more than one command-line argument was
                // given; a lone "/MSWSData" passes false.
                Application.Run(new FormExportPeltetecData(strOutputDir, strFolders,strPeltetecDataSchema,args.Length>1));
                return;
            }

            if (bPeltetecMethodTranslation)
            {
                string outputFilename = string.Empty;
                // Only the first positional argument is used as the file name; with none, the form
                // gets an empty string.
                if (strFolders.Count > 0)
                {
                    outputFilename = strFolders[0];
                }
                Application.Run(new FormExportPeltetecMethod(outputFilename, strOutputDir));
                return;
            }

            if (bCompoundExchangeFormatTranslation)
            {
                Application.Run(new FormExportCompoundExchangeFile(string.Empty, string.Empty));
                return;
            }
            
            // Tested before the data-MS branch because bDataMSTranslation is also true whenever
            // this switch came from the command line.
            if (bDataMStoSignalCH)
            {
                Application.Run(new FormDataMStoGCSignalCH(strFolders));
                return;
            }

            // Last in the chain, so no return is needed; when no flag is set at all (cancelled
            // menu), nothing runs.
            if (bDataMSTranslation)
            {
                Application.Run(new FormExportMSDChemDataParameters(strOutputDir, strFolders, strArcherDataSchema,bAutoCloseWhenDone ));
            }
        }

        /// <summary>
        /// Assigns every out parameter before any return, so Main can read them all even after a
        /// cancelled menu. Returns false only for that cancel; syntax errors leave through the
        /// exception thrown by Usage instead.
        /// </summary>
        static private bool ProcessCommandLine(string[] args,
            out string strXMLOutputFile,
            out string strArcherDataSchema,
            out string strOutputDir,
            out bool bKeepXMLOutputFile,
            out bool bMZDataFileOnly,
            out List<string> strFolders,
            out bool bAIAExport,
            out bool bQuantDBTranslation,
            out bool bAIACreate,
            out bool bQuantResTranslation,
            out bool bPeltetecMSDataTranslation,
            out bool bPeltetecMethodTranslation,
            out bool bCompoundExchangeFormatTranslation,
            out bool bDataMSTranslation, 
            out bool bAutoCloseWhenDone,
            out bool bDataMStoSignalCH)
        {
            int i;
            CommandLineSwitches commandSwitch = 0;
            strXMLOutputFile = null;
            string strSwitchArg;
            string strBinPath = Directory.GetParent(System.Reflection.Assembly.
                            GetExecutingAssembly().Location).FullName;
            // Default schema path; a /MZDataSchema= switch later in the arguments replaces it.
            strArcherDataSchema = Path.Combine(strBinPath, mMSDChemDataSchema);
            strOutputDir = null;
            bKeepXMLOutputFile = true;
            bMZDataFileOnly = false;
            strFolders = new List<string>();
            bAIAExport = false;
            bQuantDBTranslation = false;
            bAIACreate = false;
            bQuantResTranslation = false;
            bPeltetecMSDataTranslation = false;
            bPeltetecMethodTranslation = false;
            bCompoundExchangeFormatTranslation = false;
            bDataMSTranslation = false;
            bDataMStoSignalCH = false;

            // Any argument means command-line mode, where the form closes by itself when done,
            // unless the lone /Menu case below turns this off again.
            if (args.Length != 0)
                bAutoCloseWhenDone = true;
            else
            {
                // Without any command line argument, default to data translation.
                bDataMSTranslation = true;
                bAutoCloseWhenDone = false;
                // With no arguments nothing more is parsed and strFolders stays empty.
                return true;
            }

            FormSelectTranslationTypeSelections translationType = FormSelectTranslationTypeSelections.None;
            i = 0;
            // Matched case-insensitively and only when it is the sole argument. "/Menu" together
            // with other arguments reaches GetSwitchValue, matches no switch and ends in the usage
            // error.
            if ((1 == args.Length) && (string.Compare(args[0], "/Menu", true) == 0))
            {
                //  Initial command line contains only "/Menu", so show the user the
                //  selection dialog to choose the next action or cancel.
                bAutoCloseWhenDone = false;
                FormSelectTranslationType selectionForm = new FormSelectTranslationType();
                DialogResult retVal = selectionForm.ShowDialog();
                // Returning here leaves every translation flag false, including
                // bDataMSTranslation.
                if (DialogResult.Cancel == retVal)
                {
                    return false;
                }

                // User selected something, so we should get the translation type specified.
                translationType = selectionForm.Selection;

                // We chose menu, so skip that one and move to the next item
                i++;
            }

            // translationType stays None unless the menu was used, so in plain command-line mode
            // the default case sets data-MS translation. QuantRes and DataMStoSignalCH can only be
            // chosen through switches.
            switch (translationType)
            {
                case FormSelectTranslationTypeSelections.DATA_MS:
                    {
                        bDataMSTranslation = true;
                        break;
                    }
                case FormSelectTranslationTypeSelections.QDB:
                    {
                        bQuantDBTranslation = true;
                        break;
                    }
                case FormSelectTranslationTypeSelections.AIA_TO_MH:
                    {
                        bAIAExport = true;
                        break;
                    }
                case FormSelectTranslationTypeSelections.MH_TO_AIA:
                    {
                        bAIACreate = true;
                        break;
                    }
                case FormSelectTranslationTypeSelections.CEF:
                    {
                        bCompoundExchangeFormatTranslation = true;
                        break;
                    }
                case FormSelectTranslationTypeSelections.PELTETEC_METHOD:
                    {
                        bPeltetecMethodTranslation = true;
                        break;
                    }
                case FormSelectTranslationTypeSelections.PELTETEC_DATA:
                    {
                        bPeltetecMSDataTranslation = true;
                        break;
                    }
                default:
                    {
                        bDataMSTranslation = true;
                        break;
                    }
            }

            // After /Menu, i is 1 and args.Length is 1, so the loop body does not run; menu mode
            // never parses switches or folders.
            while (i < args.Length)
            {
                // An existing absolute path (it starts with "/" on Linux) is a folder, not a switch.
                if (args[i].StartsWith(@"/") && !Directory.Exists(args[i]) && !File.Exists(args[i]))
                {
                    // An unknown switch makes GetSwitchValue call Usage(true), which throws out of
                    // this method and past Main's catch-free path to its handler.
                    commandSwitch = GetSwitchValue(args[i], out strSwitchArg);
                    switch (commandSwitch)
                    {
                        case CommandLineSwitches.KeepXMLOutputFile:
                            bKeepXMLOutputFile = GetTrueFalseParameter(strSwitchArg);
                            break;
                        case CommandLineSwitches.MZDataFileOnly:
                            bMZDataFileOnly = GetTrueFalseParameter(strSwitchArg);
                            break;
                        case CommandLineSwitches.MZDataSchema:
                            strArcherDataSchema = strSwitchArg;
                            break;
                        case CommandLineSwitches.OutputDir:
                            strOutputDir = strSwitchArg;
                            break;
                        case CommandLineSwitches.XMLOutputFile:
                            strXMLOutputFile = strSwitchArg;
                            break;
                        case CommandLineSwitches.AIAExport:
                            bAIAExport = true;
                            break;
                        case CommandLineSwitches.QuantDB:
                            bQuantDBTranslation = true;
                            break;
                        case CommandLineSwitches.AIACreate:
                            bAIACreate = true;
                            break;
                        case CommandLineSwitches.QuantRes:
                            bQuantResTranslation = true;
                            break;
                        case CommandLineSwitches.PeltetecMSData:
                            bPeltetecMSDataTranslation = true;
                            break;
                        case CommandLineSwitches.PeltetecMethod:
                            bPeltetecMethodTranslation = true;
                            break;
                        case CommandLineSwitches.CompoundExchangeFormat:
                            bCompoundExchangeFormatTranslation = true;
                            break;
                        case CommandLineSwitches.DataMStoSignalCH:
                            bDataMStoSignalCH = true;
                            break;
                    }
                }
                else
                {
                    // Every other argument is kept as a folder, in the given order, without
                    // checking that it exists; relative names and nonexistent paths not starting
                    // with "/" land here too.
                    strFolders.Add(args[i]);
                }
                i++;
            }
            return true;
        }

        /// <summary>
        /// Matches the argument by case-insensitive prefix against each known switch in turn,
        /// returns the first hit, and puts the text after the prefix into strSwitchArg. For
        /// example, "/OutputDir=D:\out" gives OutputDir with "D:\out".
        /// </summary>
        static private CommandLineSwitches GetSwitchValue(string commandSwitch,
            out string strSwitchArg)
        {
            strSwitchArg = null;
            if (commandSwitch.StartsWith(@"/xmloutputfile=", true, null))
            {
                strSwitchArg = commandSwitch.Substring(@"/xmloutputfile=".Length);
                return CommandLineSwitches.XMLOutputFile;
            }
            if (commandSwitch.StartsWith(@"/MZDataSchema=", true, null))
            {
                strSwitchArg = commandSwitch.Substring(@"/MZDataSchema=".Length);
                return CommandLineSwitches.MZDataSchema;
            }
            if (commandSwitch.StartsWith(@"/outputdir=", true, null))
            {
                strSwitchArg = commandSwitch.Substring(@"/outputdir=".Length);
                return CommandLineSwitches.OutputDir;
            }
            if (commandSwitch.StartsWith(@"/keepxmloutputfile=", true, null))
            {
                strSwitchArg = commandSwitch.Substring(@"/keepxmloutputfile=".Length);
                return CommandLineSwitches.KeepXMLOutputFile;
            }
            if (commandSwitch.StartsWith(@"/mzdatafileonly=", true, null))
            {
                strSwitchArg = commandSwitch.Substring(@"/mzdatafileonly=".Length);
                return CommandLineSwitches.MZDataFileOnly;
            }
            // Flag switches are also matched by prefix, so "/AIAExportX" still counts as
            // /AIAExport. The leftover text in strSwitchArg is ignored by ProcessCommandLine for
            // these switches.
            if (commandSwitch.StartsWith(@"/AIAExport", true, null))
            {
                strSwitchArg = commandSwitch.Substring(@"/aiaExport".Length);
                return CommandLineSwitches.AIAExport;
            }
            if (commandSwitch.StartsWith(@"/QuantDB", true, null))
            {
                strSwitchArg = commandSwitch.Substring(@"/QuantDB".Length);
                return CommandLineSwitches.QuantDB;
            }
            if (commandSwitch.StartsWith(@"/AIACreate", true, null))
            {
                strSwitchArg = commandSwitch.Substring(@"/AIACreate".Length);
                return CommandLineSwitches.AIACreate;
            }
            if (commandSwitch.StartsWith(@"/QuantRes", true, null))
            {
                strSwitchArg = commandSwitch.Substring(@"/QuantRes".Length);
                return CommandLineSwitches.QuantRes;
            }
            if (commandSwitch.StartsWith(@"/MSWSData", true, null))
            {
                strSwitchArg = commandSwitch.Substring(@"/MSWSData".Length);
                return CommandLineSwitches.PeltetecMSData;
            }
            if (commandSwitch.StartsWith(@"/MSWSMethod", true, null))
            {
                strSwitchArg = commandSwitch.Substring(@"/MSWSMethod".Length);
                return CommandLineSwitches.PeltetecMethod;
            }
            if (commandSwitch.StartsWith(@"/CEF", true, null))
            {
                strSwitchArg = commandSwitch.Substring(@"/CEF".Length);
                return CommandLineSwitches.CompoundExchangeFormat;
            }
            if (commandSwitch.StartsWith(@"/DataMStoSignalCH", true, null))
            {
                strSwitchArg = commandSwitch.Substring(@"DataMStoSignalCH".Length);
                return CommandLineSwitches.DataMStoSignalCH;
            }
            
            // Usage(true) always throws, so the return below is not reached.
            Usage(true);
            return CommandLineSwitches.XMLOutputFile;
        }

        /// <summary>
        /// Accepts only "true" or "false" in any letter case, e.g. "/keepxmloutputfile=TRUE" gives
        /// true. Anything else, including an empty value after "=", ends in the usage error.
        /// </summary>
        static private bool GetTrueFalseParameter(string commandParameter)
        {
            if (string.Compare(commandParameter,"true",true) == 0)
                return true;
            if (string.Compare(commandParameter, "false", true) == 0)
                return false;
            Usage(true);
            return false;
        }

        /// <summary>
        /// Shows the switch summary in a modal box first, so the user sees it before the exception
        /// ends the program.
        /// </summary>
        static private void Usage(bool bThrowException)
        {
            StringBuilder message = new StringBuilder();
            message.Append("Usage:  GCMSTranslator [switches] Folder [Folder2...]\n");
            message.Append("\n");
            message.Append("Available command line switches:\n");
            message.Append("\n");
            message.Append("/xmloutputfile=<file>\t\tXML output file\n");
            message.Append("/MZDataSchema=<file>\t\tMZData XML schema\n");
            message.Append("/outputdir=<file>\t\t\toutput folder\n");
            message.Append("/keepxmloutputfile=[true/false]\tkeep intermediate MZData file\n");
            message.Append("/mzdatafileonly=[true/false]\t\tonly generate MZdata, not Archer\n");
            message.Append("/AIAExport\n");
            message.Append("/MSWSData\t\t\tMSWS MS Data\n");
            message.Append("/MSWSMethod\t\t\tMSWS Data Handling Method\n");

            System.Windows.Forms.MessageBox.Show(message.ToString());
            // Main catches exactly this exception type and exits quietly.
            if (bThrowException)
                throw new ApplicationException("Syntax error in command arguments");
        }

        /// <summary>
        /// Get the correct file name based on the OS's culture (language).
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="strFile"></param>
        /// <returns></returns>
        static public string GetLocalizedFile(string strPath, string strFile)
        {
            // "Help.chm" splits into "Help" and ".chm"; the culture tag is inserted between them.
            string strFileName = Path.GetFileNameWithoutExtension(strFile);
            string strFileExt = Path.GetExtension(strFile);

            CultureInfo cultureInfo = CultureInfo.CurrentUICulture;
            string strLocalizedFile = GetLocalizedFileName(cultureInfo.Name, strPath, strFileName, strFileExt, true);
            // Tries ever coarser culture names and stops at the first file that exists. For German
            // (Germany) the candidates are Help-de-DE.chm, Help-de.chm, Help-deu.chm,
            // Help-DEU.chm, then Help-en.chm.
            if (strLocalizedFile == null)
                strLocalizedFile = GetLocalizedFileName(cultureInfo.TwoLetterISOLanguageName, strPath, strFileName, strFileExt, true);
            if (strLocalizedFile == null)
                strLocalizedFile = GetLocalizedFileName(cultureInfo.ThreeLetterISOLanguageName, strPath, strFileName, strFileExt, true);
            if (strLocalizedFile == null)
                strLocalizedFile = GetLocalizedFileName(cultureInfo.ThreeLetterWindowsLanguageName, strPath, strFileName, strFileExt, true);
            // No luck - fall back on "en" (English)
            if (strLocalizedFile == null)
                strLocalizedFile = GetLocalizedFileName("en", strPath, strFileName, strFileExt, true);
            // Still no luck - this should never happen, but....
            if (strLocalizedFile == null)
            {
                MessageBox.Show("Cannot find any file that matches either the OS culture or English; using default file name");
                // The final candidate is the plain name, e.g. "Help.chm", returned without
                // checking that it exists, so this method never returns null.
                strLocalizedFile = GetLocalizedFileName(string.Empty, strPath, strFileName, strFileExt, false);
            }

            return strLocalizedFile;
        }

        /// <summary>
        /// Builds "&lt;FileName&gt;-&lt;culture&gt;&lt;Extension&gt;" in strDir. It returns that
        /// path, or null when checkExistence is true and no file is there.
        /// </summary>
        static private string GetLocalizedFileName(string culture, string strDir,
            string FileName, string Extension, bool checkExistence)
        {
            StringBuilder outFile = new StringBuilder();
            outFile.Append(FileName);
            // An empty culture drops both the hyphen and the tag, giving the undecorated file
            // name.
            if(string.Empty != culture)
            {
                outFile.Append(@"-");
                outFile.Append(culture);
            }
            outFile.Append(Extension);
            string strFile = outFile.ToString();
            string strFileLocal;
            // A null directory yields a bare file name, which File.Exists resolves against the
            // current working directory.
            if (strDir != null)
                strFileLocal = Path.Combine(strDir, strFile);
            else
                strFileLocal = strFile;
            if ((!checkExistence) || File.Exists(strFileLocal))
            {
                return strFileLocal;
            }
            return null;
        }

        /// <summary>
        /// Get the command string that installs the given module DLL
        /// from the program folder.
        /// </summary>
        /// <returns></returns>
        internal static string GetDLLInstallCommand(string dormerexModule)
        {
            // Assumes the module file sits in the same folder as this executable.
            string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            StringBuilder cmd = new StringBuilder();
            // The result has the form: dllinstall ("C:\app\Gcf_aia.dll"). The path is wrapped in
            // double quotes so that spaces in it stay part of one argument.
            cmd.Append("dllinstall (\"");
            cmd.Append(Path.Combine(dir, dormerexModule));
            cmd.Append("\")");

            return cmd.ToString();
        }

        internal static string GetVersionInfo()
        {
            string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            VersionInfo vi = new VersionInfo("GCMS", "MassHunter GC/MS Translator");
            vi.BuildVersionString(dir);
            // The four VersionInfo values are read only after BuildVersionString has run on the
            // program folder, and are joined by single spaces.
            return string.Format("{0} {1} {2} {3}", vi.Product, vi.Release, vi.BuildNumber, vi.BuildDate);
        }

    }
}
