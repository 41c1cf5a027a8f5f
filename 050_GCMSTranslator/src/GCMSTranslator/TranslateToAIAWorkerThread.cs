using System;
using System.Collections.Generic;
using System.Threading;

namespace GCMSTranslator
{
    /// <summary>
    /// Runs ANDI/netCDF export on its own thread and raises TranslationProgress events from that
    /// thread. Handlers that touch controls must marshal back to the UI thread.
    /// </summary>
    class TranslateToAIAWorkerThread : IReportTranslationProgress
    {
        private Thread innerThread;

        private List<string> strMassHunterDataFoldersToTranslate;

        private string OutputFolder { get; set; }
        private string m_outputFilePathName = string.Empty;

        private System.Windows.Forms.Form mainGUI;

        /// <summary>
        /// This is the index of the file being translated. It is used as the token in success and
        /// failure events, and it is advanced only after a file finishes without throwing.
        /// </summary>
        private int m_i32TranslationFileSequenceNumber = 0;

        internal TranslateToAIAWorkerThread(List<string> strFolders, string strOutputFolder, System.Windows.Forms.Form mainGUI)
        {
            innerThread = new Thread(this.DoTranslate);
            innerThread.Name = "ANDI/netCDF Data File Translation Worker Thread";
            strMassHunterDataFoldersToTranslate = strFolders;
            OutputFolder = strOutputFolder;
            this.mainGUI = mainGUI;
        }

        /// <summary>
        /// Command processor errors go to the caller; DoTranslate shows them in a box.
        /// </summary>
        private void DoExecuteCPCommand( Agilent.MassSpectrometry.CommandProcessor cp, string command)
        {
            cp.PerformCmd(command);
        }

        /// <summary>
        /// Initialize the Command Processor 
        /// </summary>
        /// <returns></returns>
        private Agilent.MassSpectrometry.CommandProcessor InitializeCPForAIA()
        {
            // A new processor with both AIA modules is created for each input file, not once per
            // session.
            Agilent.MassSpectrometry.CommandProcessor cp = new Agilent.MassSpectrometry.CommandProcessor(this.mainGUI, null);

            // Load the data reader module into CP
            string cmd = Program.GetDLLInstallCommand("Gcf_aia.dll");
            DoExecuteCPCommand(cp, cmd);
            cmd = Program.GetDLLInstallCommand("Msf_aia.dll");
            DoExecuteCPCommand(cp, cmd);

            // Configure reporting of error messages
            cp.MessageChanging += new Agilent.MassSpectrometry.CommandProcessor.MessageChangeEventHandler(cpReportedErrorMessage);

            return cp;
        }

        /// <summary>
        /// A processor message marks the current file as failed, but it does not stop the loop. The
        /// same file can therefore get both a failed and a succeeded event. The empty message that
        /// erases the message line after each command is no error.
        /// </summary>
        private void cpReportedErrorMessage(Agilent.MassSpectrometry.CommandProcessor sender, Agilent.MassSpectrometry.MessageChangeEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.m_strMessage))
                TranslationFailed(m_i32TranslationFileSequenceNumber, e.m_strMessage);
        }

        private void TranslateMassHunterFileToAIAFile(string inputFilePathName, string outputFilePathName)
        {
            // A run with no mass spectral scan and peak files is treated as a detector run, and
            // each .ch file is translated on its own.
            bool bCapillary = !ContainsMassSpectralData(inputFilePathName);
            Agilent.MassSpectrometry.CommandProcessor cp = this.InitializeCPForAIA();
            TranslationStarted(inputFilePathName);

            try
            {
                string cmd = null;
                if (bCapillary)
                {
                    // Only .ch files directly in the .D folder are found, not those in subfolders.
                    IEnumerable<string> chFiles = System.Linq.Enumerable.Where(System.IO.Directory.EnumerateFiles(inputFilePathName),
                        f => f.EndsWith(".ch", StringComparison.OrdinalIgnoreCase));
                    if (null == chFiles)
                    {
                        throw new ApplicationException("no Archer data");
                    }

                    // Loop through each .ch file in the .D folder.  Each detector in the
                    // run is exported to its own file.
                    foreach (string strChFile in chFiles)
                    {
                        string channel = System.IO.Path.GetFileName(strChFile);

                        // The precalculated output file name does not take into account
                        // the possibility that we might have multipe .ch files.  So
                        // we modify it here to include the detector name.
                        string outputFile = System.IO.Path.GetFileNameWithoutExtension(outputFilePathName) + "-" + channel;
                        outputFile = System.IO.Path.ChangeExtension(outputFile, @"cdf");
                        string outputPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(outputFilePathName), outputFile);

                        // Now perform the conversion.
                        cmd = @"GCXLATE """ + outputPath + @""", """ + strChFile + @"""";
                        DoExecuteCPCommand(cp, cmd);
                        TranslationSucceeded(m_i32TranslationFileSequenceNumber, outputPath);
                    }
                }
                else // MS scan exists
                {
                    // For ANDI/netCDF mass spectral data conversion we dump the 
                    // whole mess to a .ms file and then let the data access module
                    // figure out what to make of them.
                    string dataMSPathName = System.IO.Path.ChangeExtension(outputFilePathName, ".ms");

                    // Write the intermediate .ms file first.
                    DataReader dr = new DataReader();
                    dr.TranslateToDataMS(inputFilePathName, dataMSPathName);

                    // Then translate the .ms file to ANDI/netCDF.
                    cmd = @"HGXLATE """ + outputFilePathName + @""", """ + dataMSPathName + @"""";
                    DoExecuteCPCommand(cp, cmd);

                    // Since translation succeeded and cp reported no error, we can safely indicate success
                    TranslationSucceeded(m_i32TranslationFileSequenceNumber, string.Empty);
                } //MS scan exists
            }
            catch
            {
                // The failure is reported and the exception is rethrown. DoTranslate then stops
                // the whole session, and any remaining folders are skipped.
                TranslationFailed(m_i32TranslationFileSequenceNumber, inputFilePathName);
                throw;
            }
        }

        /// <summary>
        /// Searches the .D file to see if there is mass spec data.  In other words,
        /// was this a GCMS or GCFID run?  
        /// </summary>
        /// <param name="inputFilePathName"></param>
        /// <returns>true for containing mass spec data; false for no</returns>
        private bool ContainsMassSpectralData(string inputFilePathName)
        {
            string acqDataFolder = System.IO.Path.Combine(inputFilePathName, "AcqData");
            if (!System.IO.Directory.Exists(acqDataFolder))
            {
                return false;
            }

            if (!System.IO.File.Exists(System.IO.Path.Combine(acqDataFolder, "MSScan.bin")))
            {
                return false;
            }

            if (!System.IO.File.Exists(System.IO.Path.Combine(acqDataFolder, "MSPeak.bin")))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the output .cdf file name from the name of the .D folder.  The file
        /// is placed in the configured output folder or, if there is none, beside
        /// the .D folder.
        /// </summary>
        /// <param name="strDotDFolder">Full path to the DataAnalysis data folder</param>
        /// <returns></returns>
        private string GenerateAppropriateOutputFileName(string strDotDFolder)
        {
            string outFolder;
            if (string.IsNullOrEmpty(OutputFolder))
            {
                // If no folder was specified in the options, then just use the parent
                // of the .D folder as the output folder.
                outFolder = System.IO.Path.GetDirectoryName(strDotDFolder);
            }
            else
            {
                // If a folder was specified in the options, then use it.
                outFolder = OutputFolder;
            }
            
            string outChFile = System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(strDotDFolder), "cdf");
            return System.IO.Path.Combine(outFolder, outChFile);
        }

        /// <summary>
        /// Whatever happens, TranslationSessionDone runs in the finally block. Listeners therefore
        /// always get the completion event, even after an exception stopped the loop.
        /// </summary>
        private void DoTranslate()
        {
            this.m_i32TranslationFileSequenceNumber = 0;

            TranslationSessionBegin(strMassHunterDataFoldersToTranslate.Count);

            try
            {
                foreach (string MassHunterInputFile in strMassHunterDataFoldersToTranslate)
                {
                    // This is stored in a field so that TranslationSucceeded can report it when no
                    // comment is given.
                    m_outputFilePathName = GenerateAppropriateOutputFileName(MassHunterInputFile);

                    TranslateMassHunterFileToAIAFile(MassHunterInputFile, m_outputFilePathName);

                    ++this.m_i32TranslationFileSequenceNumber;
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            finally
            {
                TranslationSessionDone();
            }

        }

        /// <summary>
        /// Keeps at most one handler registered from this method. A new call replaces the previous
        /// handler, and passing null only removes it.
        /// </summary>
        internal void SetCallback(FileTranslationProgressEventHandler progressCallback)
        {
            if (null != prevCallback) { TranslationProgress -= prevCallback; }
            if (null != progressCallback) { TranslationProgress += progressCallback; }
            prevCallback = progressCallback;
        }
        private FileTranslationProgressEventHandler prevCallback = null;

        /// <summary>
        /// A thread can be started only once. A second Start throws, and the exception is discarded
        /// here.
        /// </summary>
        internal void Start()
        {
            try
            {
                innerThread.Start();
            }
            catch (Exception )
            {
            }
        }
        internal event FileTranslationProgressEventHandler TranslationProgress;
        private int m_counter = 0;

        #region IReportTranslationProgress Members

        public int TranslationStarted(string fileName)
        {
            if (null != TranslationProgress)
            {
                TranslationProgress(this,
                    new FileTranslationProgressEventArgs(fileName, FileTranslationEventType.OneFileStartTranslation,string.Empty));
            }
            // This counter is separate from m_i32TranslationFileSequenceNumber, and the token it
            // returns is not used by this class.
            return m_counter++;
        }

        public void TranslationSucceeded(int token, string comment)
        {
            if (null != this.TranslationProgress)
            {
                string result;
                // If the caller knows the file that we are saving, they can include it.
                // Otherwise it should be empty.
                if (string.IsNullOrEmpty(comment))
                {
                    result = m_outputFilePathName;
                }
                else
                {
                    result = comment;
                }


                TranslationProgress(this, new FileTranslationProgressEventArgs(
                    token,FileTranslationEventType.OneFileTranslationSucceeded, result));
            }
        }

        /// <summary>
        /// The comment is dropped, so failure events always carry an empty string.
        /// </summary>
        public void TranslationFailed(int token, string comment)
        {
            if (null != TranslationProgress)
            {
                TranslationProgress(this,
                    new FileTranslationProgressEventArgs(token, FileTranslationEventType.OneFileTranslationFailed,string.Empty));
            }
        }

        public void TranslationSessionDone()
        {
            if (null != TranslationProgress)
            {
                // Reports how many files finished without an exception, not the total that was
                // requested.
                TranslationProgress(this,
                    new FileTranslationProgressEventArgs(
                    this.m_i32TranslationFileSequenceNumber, 
                    FileTranslationEventType.TranslationSessionCompleted,
                    string.Empty));
            }
        }

        public void TranslationSessionBegin(int numFiles)
        {
            if (null != TranslationProgress)
            {
                TranslationProgress(this,
                    new FileTranslationProgressEventArgs(numFiles));
            }
        }
        #endregion
    }
}
