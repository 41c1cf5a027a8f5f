/*
 * Base for writers of chromatographic raw-data files. Run metadata and calibration values are
 * stored by set_ methods in protected fields, and subclasses turn them into bytes in WriteHeader
 * and WriteData. The file is handled in stages that share m_strFullPathName, m_File and m_bIsOpen.
 * First set_FilePathA and set_FileNameA are called; then CreateDataFile fixes the full path and
 * leaves an empty file. BeginStoringData or BeginWritingData then opens a UTF-16 BinaryWriter on
 * it, and EndWritingData or EndStoringData closes it.
 */
using System;
using System.IO;
using System.Text;
using SysIO = System.IO;

namespace Agilent.MassSpectrometry.MSDChem
{
    public abstract class ChromatographicRawdataFile
    {
        /* the next 2 functions aren't equivalent to pascal, but it's convenient to pretend that they are. */
        public abstract bool WriteHeader();
        public abstract bool WriteData(double[] pPoints, int nPoints, double dTheRuntime, double dDelayMinutes);

        protected string m_strInstModel = String.Empty;
        protected string m_strOperator = String.Empty;
        protected string m_strDataName = String.Empty;
        protected string m_strMethodName = String.Empty;
        protected string m_strSigDesc = String.Empty;
        protected string m_strUnits = String.Empty;
        protected string m_strFilepath = String.Empty;
        protected string m_strFilename = String.Empty;
        protected string m_strFullPathName = String.Empty;
        protected string m_strInstance = String.Empty;
        protected string m_strRunStartTime = String.Empty;

        protected string m_strActualBarcode = String.Empty;

        protected string m_strTempPath = String.Empty;

        protected int m_iAlsBottle;
        protected int m_iSeqIndex;
        protected int m_iReplicate;
        protected int m_iFileType;

        protected double m_dSlope;
        protected double m_dYIntercept;

        protected UInt16 m_usBunchPowerNumerator;
        protected UInt16 m_usBunchPowerDenominator;
        /// <summary>
        /// Unlike the other fields this one is public, so it can be set directly as well as through
        /// set_StartTime.
        /// </summary>
        public double m_dStartRetentionTimeMinutes;
        /// <summary>
        /// Null whenever no writer is open; CreateDataFile and both End methods close it and clear
        /// it.
        /// </summary>
        protected SysIO.BinaryWriter m_File;
        /// <summary>
        /// True from a Begin call until the next End call. BeginWritingData checks it to decide
        /// whether to open a new writer.
        /// </summary>
        protected bool m_bIsOpen;
        public void set_InstrumentModel( string pInstrumentModel )
        {
            m_strInstModel = pInstrumentModel;
        }
        public void set_Operator( string pOperator )
        {
            m_strOperator = pOperator;
        }
        public void set_DataName( string pDataName )
        {
            m_strDataName = pDataName;
        }
        public void set_MethodName( string pMethodName )
        {
            m_strMethodName = pMethodName;
        }
        public void set_SignalDescription( string pSignalDescription )
        {
            m_strSigDesc = pSignalDescription;
        }
        public void set_Units( string pUnits )
        {
            m_strUnits = pUnits;
        }
        public void set_FilePathA( string pFilePath )
        {
            m_strFilepath = pFilePath;
        }
        public void set_FileNameA( string pFileName )
        {
            m_strFilename = pFileName;
        }
        /// <summary>
        /// Built on each read from the two set_ values, not from m_strFullPathName. If Path.Combine
        /// rejects its input with an ArgumentException, including ArgumentNullException when a
        /// setter stored null, the result is an empty string.
        /// </summary>
        public string FilePathName
        {
            get
            {
                try
                {
                    return SysIO.Path.Combine(m_strFilepath, m_strFilename);
                }
                catch (ArgumentException)
                {
                    return String.Empty;
                }
            }
        }
        public void set_InstanceA( string pInstance )
        {
            m_strInstance = pInstance;
        }
        public void set_RunStartTimeA( string pRunStartTime )
        {
            m_strRunStartTime = pRunStartTime;
        }
        public void set_ActualBarcodeA( string pActualBarcode )
        {
            m_strActualBarcode = pActualBarcode;
        }
        public void set_Slope( double dSlope )
        {
            m_dSlope = dSlope;
        }
        public void set_YIntercept( double dYIntercept )
        {
            m_dYIntercept = dYIntercept;
        }
        public void set_ALSBottle(int iAlsBottle)
        {
            m_iAlsBottle = iAlsBottle;
        }
        public void set_SequenceIndex( int iSequenceIndex )
        {
            m_iSeqIndex = iSequenceIndex;
        }
        public void set_Replicate( int iReplicate )
        {
            m_iReplicate = iReplicate;
        }
        public void set_StartTime( double dStartRetentionTimeMinutes )
        {
            m_dStartRetentionTimeMinutes = dStartRetentionTimeMinutes;
        }

        internal void set_BunchPower(UInt16 usPointsPerSecondNumerator, UInt16 usPointsPerSecondDenominator)
        {
            m_usBunchPowerNumerator = usPointsPerSecondNumerator;
            m_usBunchPowerDenominator = usPointsPerSecondDenominator;
        }


        /// <summary>
        /// FileMode.Create makes a new file or empties an existing one. Encoding.Unicode makes the
        /// writer's char and string writes UTF-16 little-endian. The caller owns the writer, and
        /// closing it also closes the FileStream.
        /// </summary>
        public static void DoCreateFileWriter(string strFileName, out SysIO.BinaryWriter bw)
        {
            SysIO.FileStream fs = new SysIO.FileStream(strFileName, SysIO.FileMode.Create);
            bw = new SysIO.BinaryWriter(fs, System.Text.Encoding.Unicode);
        }

        public bool CreateDataFile()
        {
            // The full path is recorded before the directory check, so it is set even when this
            // returns false.
            string destination = SysIO.Path.Combine(m_strFilepath, m_strFilename);
            m_strFullPathName = destination;

            // make sure the directory exists
            if (!SysIO.Directory.Exists(m_strFilepath))
            {
                // An empty m_strFilepath also lands here, since Directory.Exists returns false for
                // it.
                return false;
            }

            try
            {
                // Create the data file, replacing any existing one.

                using (SysIO.FileStream fs = SysIO.File.Create(m_strFullPathName))
                { 
                    // Closing at once leaves a zero-length file, which the Begin methods reopen by
                    // m_strFullPathName.
                    fs.Close();
                }
            }
            catch
            {
                // Any failure to create the file is reported only as false; the exception is
                // dropped.
                return false;
            }



            // we never have multiple streams open - clean up here just in case.
            if (null != m_File)
            {
                m_File.Close();
                m_File = null;
            }

            return true;
        }

        /// <summary>
        /// Opens with FileMode.Create, so the file is emptied and writing starts at offset 0. A
        /// failure to open throws rather than returning false.
        /// </summary>
        public virtual bool BeginStoringData()
        {
            DoCreateFileWriter(m_strFullPathName, out m_File);
            m_bIsOpen = true;
            m_File.Seek(0, SysIO.SeekOrigin.Begin);

            return true;
        }

        /// <summary>
        /// An open writer keeps its content and is moved to the end. If none is open, the new
        /// writer is created with FileMode.Create, which empties the file, so the seek lands at
        /// offset 0.
        /// </summary>
        public bool BeginWritingData()
        {
            if (!m_bIsOpen)
            {
                DoCreateFileWriter(m_strFullPathName, out m_File);
                m_bIsOpen = true;
            }
            m_File.Seek(0, SysIO.SeekOrigin.End);

            return true;
        }

        /// <summary>
        /// Calling this again, or without a Begin call, does nothing and still returns true.
        /// </summary>
        public virtual bool EndWritingData()
        {
            if (m_bIsOpen)
            {
                if (m_File != null)
                {
                    m_File.Close();
                    m_File = null;
                }
                m_bIsOpen = false;
            }
            return true;
        }

        /// <summary>
        /// The base version ignores dTheRuntime and closes the writer just as EndWritingData does;
        /// overrides can use the value.
        /// </summary>
        public virtual bool EndStoringData(double dTheRuntime)
        {
            if (m_bIsOpen)
            {
                if (m_File != null)
                {
                    m_File.Close();
                    m_File = null;
                }
                m_bIsOpen = false;
            }
            return true;
        }


        internal virtual bool Snapshot(string pSnapshotFileName)
        {
            string sourceFileName = m_strFullPathName;
            bool overwrite = false;
            // With overwrite false, File.Copy throws IOException if pSnapshotFileName already
            // exists. That error, like any other copy error, propagates instead of returning
            // false.
            SysIO.File.Copy(sourceFileName, pSnapshotFileName, overwrite);

            return true;
        }
    }
}
