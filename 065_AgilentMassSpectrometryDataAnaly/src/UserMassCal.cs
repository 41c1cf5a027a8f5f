using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class UserMassCal : IMassCalibration, IDisposable
    {

        #region Private Constants

        private const string USER_MASS_CAL_FILE = "MSUserCal.bin";
        private const string USER_MASS_CAL_INDEX_FILE = "MSUserCalIndex.bin";
        
        #endregion

        #region IMassCalibration Members

        #region Private members

        private string _acqDataDir;
        TimeToMassConversion m_ttmc;
        private BinaryReader m_br;
        private BinaryReader m_brIndex;
        private Dictionary<int, Int64> m_offsetLookupByScanID;
        private UInt32[] m_coeffUseFlags; // one flag for each default cal

        #endregion

        #region Constructor

        public UserMassCal()
        {
            m_ttmc = new TimeToMassConversion();
        }

        #endregion Constructor

        #region Dispose Method and Destructor

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            this.Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_br != null)
                {
                    m_br.Close();
                    m_br = null;
                }
                if (m_brIndex != null)
                {
                    m_brIndex.Close();
                    m_brIndex = null;
                }
                _acqDataDir = null;
            }
        }

        #endregion

        #region Public Methods

        public string AcqDataDir
        {
            get { return _acqDataDir; }
        }

        public bool ReadMassCalibration(string acqDataDir)
        {
            bool ok = false;

            try
            {
                // First check for the calibration file containing the coefficients:
                string path = Path.Combine(acqDataDir, USER_MASS_CAL_FILE);
                if (File.Exists(path))
                {
                    // Check for the index file:
                    string pathIndex = Path.Combine(acqDataDir, USER_MASS_CAL_INDEX_FILE);
                    if (File.Exists(pathIndex))
                    {
                        FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        m_br = new BinaryReader(stream);

                        // Test the header:
                        Int32 magicNumber = m_br.ReadInt32();
                        if (magicNumber == 274)
                        {
                            FileStream streamIndex = new FileStream(pathIndex, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                            m_brIndex = new BinaryReader(streamIndex);

                            Int32 magicNumberIndex = m_brIndex.ReadInt32();
                            if (magicNumberIndex == 273)
                            {
                                m_brIndex.BaseStream.Position += 68;

                                Int32 numScans = m_brIndex.ReadInt32();
                                m_offsetLookupByScanID = new Dictionary<int, Int64>(numScans);
                                for (int i = 0; i < numScans; ++i)
                                {
                                    Int32 scanID = m_brIndex.ReadInt32();
                                    double scanTime = m_brIndex.ReadDouble(); // not used
                                    Int64 offset = m_brIndex.ReadInt64();

                                    m_offsetLookupByScanID.Add(scanID, offset);
                                }
                                ok = true;
                                _acqDataDir = acqDataDir;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException("Failed to load user mass calibration: " + e.Message);
            }
            return ok;
        }

        public ITimeToMassConversion GetTimeToMassConversion(IMassCalibrationID massCalID)
        {
            Int64 offset;
            if (m_offsetLookupByScanID.TryGetValue(massCalID.ScanID, out offset))
            {
                m_br.BaseStream.Position = offset;
                Int32 numValues = m_br.ReadInt32();
                if (numValues >= 2 && numValues <= TimeToMassConversion.MAX_POWER)
                {
                    //---- Set the mass cal parameters from the entire file: ----
                    double a = m_br.ReadDouble();
                    double t0 = m_br.ReadDouble();
                    m_ttmc.SetTraditional(a, t0);

                    //---- Get the polynomial coefficients: ----
                    int extraValues = numValues - 2;
                    if (extraValues > 0)
                    {
                        double tmin = m_br.ReadDouble();
                        double tmax = m_br.ReadDouble();

                        double[] p = m_ttmc.Polynomial; // short-cut method of accessing the fields 

                        int valuesRead = 2;

                        // The coefs that are used are controlled by a flag in the default mass calibration:
                        UInt32 coeffUseFlags = m_coeffUseFlags[massCalID.CalibrationID - 1];
                        int i = 0;
#if DEBUG
                        Debug.Assert(TimeToMassConversion.MAX_POWER == 16);
#endif
                        for (UInt32 mask = 1; i < TimeToMassConversion.MAX_POWER && valuesRead < extraValues; ++i, mask <<= 1)
                        {
                            if ((coeffUseFlags & mask) > 0)
                            {
                                p[i] = m_br.ReadDouble();
                                m_ttmc.MaxPower = i;
                                ++valuesRead;
                            }
                        }
                        m_ttmc.SetPolynomialLimits(tmin, tmax);
                    }

                    return m_ttmc;
                }
                else
                {
                    throw new ApplicationException("Invalid user mass calibration record: num. values = " + numValues);
                }
            }
            else
            {
                throw new ApplicationException("Cannot find ScanID = " + massCalID.ScanID + " in user mass calibration table");
            }
        }

        #endregion Public Methods

        internal void SetCoeffUseFlags(UInt32[] coeffUseFlags)
        {
            m_coeffUseFlags = coeffUseFlags;
        }

        #endregion IMassCalibration Members
    }
}
