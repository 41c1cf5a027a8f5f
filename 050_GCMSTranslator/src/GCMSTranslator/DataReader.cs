namespace GCMSTranslator
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Data;
    using Agilent.MassSpectrometry.DataAnalysis;
    using Agilent.MassSpectrometry.MSDChem;
    using GCMSTranslator.Properties;
	
	public partial class DataReader
	{
		private IDataAccess dataAccess;

		static void MainProgram(string[] args)
		{
			DataReader reader = new DataReader();
		}
		
        /// <summary>
        /// Reads from a GCMS analysis .D path
        /// </summary>
        /// <param name="filePathName">The path name of the GCMS analysis .D</param>
		public void Read(string filePathName)
		{
			// A path not ending in ".D" is ignored without any message to the user.
			if (! filePathName.EndsWith(".D", System.StringComparison.InvariantCultureIgnoreCase))
				return;

            // Each call replaces any earlier data access object.
            dataAccess = new DataAccess(false);
            if (Directory.Exists(filePathName) == false)
            {
                MessageBox.Show(Resources.IDS_D_FOLDER_DOES_NOT_EXIST);
                return;
            }

            //open the data file
            dataAccess.OpenDataFile(filePathName);

            //get the sample data
            this.GetSampleInfo(null);
            //get the raw data
            this.GetMSSpectra(null);
            // Non-MS signals and spectra are read here only; a translation copies just the sample
            // info and the MS spectra.
            this.GetNonMSSignals();
            this.GetNonMSSpectra();

            //close the file
            dataAccess.CloseDataFile();
		}

        /// <summary>
        /// Translates a GCMS analysis .D to MassHunter MSD format MS file (.MS)
        /// </summary>
        /// <param name="sourceArcherFilePath">The path name of the GCMS analysis .D</param>
        /// <param name="destinationMSDChemFilePath">The destination MassHunter MSD format file path (.MS)</param>
		public void TranslateToDataMS(string sourceArcherFilePath, string destinationMSDChemFilePath)
		{
            // A path not ending in ".D" is ignored without any message to the user.
            if (sourceArcherFilePath.EndsWith(".D", System.StringComparison.InvariantCultureIgnoreCase) == false)
                return;

            dataAccess = new DataAccess(false);

            DirectoryInfo di = new DirectoryInfo(sourceArcherFilePath);
            if (!di.Exists)
            {
                MessageBox.Show(Resources.IDS_D_FOLDER_DOES_NOT_EXIST);
                return;
            }

            // Sample fields are set on this object before OpenWrite is called, so they are already
            // in place when writing begins.
            MSDChemDataMSFile dataMSFile = new MSDChemDataMSFile(true);

            // open the data file
            dataAccess.OpenDataFile(sourceArcherFilePath);

            // translate sample info
            this.GetSampleInfo(dataMSFile);

            // open to dataMSFile to write
            dataMSFile.OpenWrite(destinationMSDChemFilePath);

            // get the raw data
            this.GetMSSpectra(dataMSFile);
            
            // close the destination file
            dataMSFile.Close(true);  

            // The source is closed only after the destination file has been closed.
            dataAccess.CloseDataFile();
		}

        string GetSampleInfoField(System.Data.DataRow row, string field) 
        {
            // This is an ordinal, case-sensitive match. A null return means the row is not this
            // field, and callers rely on that.
            if (String.Compare(row["InternalName"].ToString(), field) == 0)
            {
                return row["DataValue"].ToString();
            }

            return null;
        }

        /// <summary>
        /// GetSampleInfo
        /// </summary>
        private void GetSampleInfo(MSDChemDataMSFile dataMSFile)
        {
            DataTableCollection dataTableCollection = ((ISample)dataAccess).GetSampleData(SampleCategory.SampleInfo).Tables;
            // The sample data is still fetched when only reading, but nothing is written unless a
            // destination file is given.
            if (dataMSFile == null)
                return;
            string fieldValue;
            foreach (DataTable dt in dataTableCollection)
            {
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    // Every row is tested against every field name. If several rows share an
                    // InternalName, the last one read wins.
                    if ((fieldValue = GetSampleInfoField(row, "Comment")) != null)
                        dataMSFile.MiscInfo = fieldValue;
                        
                    if ((fieldValue = GetSampleInfoField(row, "Sample Name")) != null)
                        dataMSFile.DataName = fieldValue;

                    if ((fieldValue = GetSampleInfoField(row, "InstrumentName")) != null)
                        dataMSFile.InstName = fieldValue;

                    if ((fieldValue = GetSampleInfoField(row, "OperatorName")) != null)
                        dataMSFile.Operator = fieldValue;

                    // 15-Jul-2008 7:42:56 PM
                    if ((fieldValue = GetSampleInfoField(row, "AcqTime")) != null)
                    {
                        DateTime acqDateTime;
                        // Only the first 23 characters are parsed, so trailing text is ignored. A
                        // value of 21 characters or fewer, or one that fails to parse, leaves
                        // AcqDateTime unchanged. The hour has one or two digits: "15-Jul-2008 7:42:56 PM"
                        // is 22 characters and "15-Jul-2008 07:42:56 PM" 23.
                        if ((21 < fieldValue.Length) &&
                            DateTime.TryParseExact(fieldValue.Substring(0, Math.Min(23, fieldValue.Length)).TrimEnd(), "dd-MMM-yyyy h:mm:ss tt",
                            System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out acqDateTime))
                            dataMSFile.AcqDateTime = acqDateTime;
                    }
                }
            } // foreach (DataTable dt in dataTableCollection)
        } // GetSampleInfo

    }  // public class DataReader
} // namespace GCMSTranslator
