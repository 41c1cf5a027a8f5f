using System;
using System.Diagnostics;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class RuntimeMassCal : IMassCalibration, IDisposable
    {

        #region Private Variables

        public const string RUNTIME_MASS_CAL_FILE = "MSMassCal.bin";

        #endregion

        #region IMassCalibration Members

        #region Private members

        private string _acqDataDir;
        private BinaryReader m_br;
        private UInt32[] m_coeffUseFlags; // one flag for each default cal

        #endregion

        #region Constructor

        public RuntimeMassCal()
        {
        }

        #endregion Constructor

        #region Dispose Method and Destructor

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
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
                string path = Path.Combine(acqDataDir, RUNTIME_MASS_CAL_FILE);
                if (File.Exists(path))
                {
                    FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                    m_br = new BinaryReader(stream);

                    // Test the header:
                    Int32 magicNumber = m_br.ReadInt32();
                    if (magicNumber == 260)
                    {
                        ok = true;
                        _acqDataDir = acqDataDir;
                    }
                    m_br.BaseStream.Position = 0; // we will start over from the beginning of the file
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException("Failed to load runtime mass calibration: " + e.Message);
            }
            return ok;
        }

        public ITimeToMassConversion GetTimeToMassConversion(IMassCalibrationID massCalID)
        {
            TimeToMassConversion ttmc = new TimeToMassConversion();

            // Calculate the offset to go from the current position in the file to the new position:
            Int64 offsetDelta = massCalID.MassCalOffset - m_br.BaseStream.Position;
            if (massCalID.MassCalOffset != 0)
            {
                // Move the current file position:
                m_br.BaseStream.Seek(offsetDelta, SeekOrigin.Current);

                Int32 numValues = m_br.ReadInt32();
                if (numValues >= 2 && numValues <= TimeToMassConversion.MAX_POWER)
                {
                    //---- Set the mass cal parameters from the entire file: ----
                    double a = m_br.ReadDouble();
                    double t0 = m_br.ReadDouble();
                    ttmc.SetTraditional(a, t0);

                    //---- Get the polynomial coefficients: ----
                    int extraValues = numValues - 2;
                    if (extraValues > 0)
                    {
                        double tmin = m_br.ReadDouble();
                        double tmax = m_br.ReadDouble();

                        double[] p = ttmc.Polynomial; // short-cut method of accessing the fields 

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
                                ttmc.MaxPower = i;
                                ++valuesRead;
                            }
                        }
                        ttmc.SetPolynomialLimits(tmin, tmax);
                    }
                }
                else
                {
                    throw new ApplicationException("Invalid runtime mass calibration record: num. values = " + numValues);
                }
                // Move the current file position back to leave it in its original position:
                m_br.BaseStream.Position = massCalID.MassCalOffset;
            }

            if (ttmc.A == 0)
            {
                return null;
            }
            else
            {
                return ttmc;
            }
        }

        public void Write(string path, double[] aArray, double[] t0Array)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            using (BinaryWriter bw = new BinaryWriter(new FileStream(path, FileMode.CreateNew, FileAccess.Write)))
            {
                bw.Write(260);

                // Pad the rest of the header with 0's:
                byte[] pad = new byte[64];
                Int32 numValues = 1; // common to all traditional mass cal records
                bw.Write(pad);
                bw.Write(numValues);
                bw.Write(numValues);

                numValues = 2;
                for (int i = 0; i < aArray.Length; ++i)
                {
                    bw.Write(numValues);
                    bw.Write(aArray[i]);
                    bw.Write(t0Array[i]);
                }
            }
        }

        internal void SetCoeffUseFlags(UInt32[] coeffUseFlags)
        {
            m_coeffUseFlags = coeffUseFlags;
        }

        #endregion Public Methods
        #endregion IMassCalibration Members
    }
}
