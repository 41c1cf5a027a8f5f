/*
 * Loads the default time-to-mass calibrations from DefaultMassCal.xml in an acquisition folder and
 * hands them out by 1-based calibration ID. ReadMassCalibration turns each DefaultCalibration
 * element into one TimeToMassConversion plus an apex flag. Each Step inside that element either
 * sets the traditional a and t0 pair or fills polynomial coefficients chosen by a bit mask. The
 * masks are kept in an array that MassCalibration passes to the user and runtime calibrations,
 * which decode their own records with the same bits. Lookups only succeed after a read has added
 * calibrations.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class DefaultMassCal : IMassCalibration, IDisposable
    {
        #region Private Constants

        /// <summary>
        /// Only the starting capacity of the two lists; a file with more DefaultCalibration
        /// elements simply grows them.
        /// </summary>
        private const int DEFAULT_NUM_CALIBRATIONS = 2;
        public const string DEFAULT_MASS_CAL_FILE = "DefaultMassCal.xml";

        #endregion

        #region IMassCalibration Members

        #region Private Fields
        private string _acqDataDir;

        private List<TimeToMassConversion> m_calibrations;
        /// <summary>
        /// Null until a file is read, then sized to the DefaultCalibration count and filled in
        /// order, one entry per polynomial Step that has ValueUseFlags; unfilled entries stay 0,
        /// which selects no coefficient.
        /// </summary>
        private UInt32[] m_coeffUseFlags; // one flag for each default cal step
        /// <summary>
        /// Parallel to m_calibrations: entry k belongs to calibration ID k + 1.
        /// </summary>
        private List<bool> _useApex;

        #endregion

        #region Constructor
        public DefaultMassCal()
        {
            m_calibrations = new List<TimeToMassConversion>(DEFAULT_NUM_CALIBRATIONS);
            _useApex = new List<bool>(DEFAULT_NUM_CALIBRATIONS);
        }
        #endregion Constructor

        #region Properties

        public int NumberOfCalibrations
        {
            get { return m_calibrations.Count; }
        }

        /// <summary>
        /// Returns the array itself, so every holder shares one instance; null before a file is
        /// read.
        /// </summary>
        internal UInt32[] CoeffsUseFlags
        {
            get { return m_coeffUseFlags; }
        }


        #endregion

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
                if (m_calibrations != null)
                {
                    m_calibrations.Clear();
                    m_calibrations = null;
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

        /// <summary>
        /// Returns false when the file is missing or a Step is malformed: a value count other than
        /// 2 for Traditional, no values for Polynomial, or an unknown formula. XML and parse errors
        /// are rethrown as ApplicationException with the inner message. Each call appends to the
        /// lists rather than replacing them.
        /// </summary>
        public bool ReadMassCalibration(string acqDataDir)
        {
            bool ok = false;

            try
            {
                string path = Path.Combine(acqDataDir, DEFAULT_MASS_CAL_FILE);
                if (File.Exists(path))
                {
                    XmlDocument defaultMassCalDoc = new XmlDocument();
                    // With no resolver, external DTDs or entities referenced by the file are not
                    // fetched during Load.
                    defaultMassCalDoc.XmlResolver = null;
                    defaultMassCalDoc.Load(path);

                    XmlNodeList calibrations = defaultMassCalDoc.DocumentElement.SelectNodes("DefaultCalibrations/DefaultCalibration");
                    m_coeffUseFlags = new UInt32[calibrations.Count];
                    int calCount = 0;
                    foreach (XmlNode calNode in calibrations)
                    {
                        XmlNode apexNode = calNode.SelectSingleNode("ApexCalibration");
                        // A missing ApexCalibration element means false; text other than true or
                        // false makes Boolean.Parse throw.
                        bool apexEnabled = apexNode != null ? Boolean.Parse(apexNode.InnerText) : false;
                        _useApex.Add(apexEnabled);

                        TimeToMassConversion ttmc = new TimeToMassConversion();
                        // Added before its steps are read so every Step fills the same object; the
                        // nth element answers calibration ID n.
                        m_calibrations.Add(ttmc);

                        // Each default calibration is stored in a cal step (Step 0 - Step n).
                        XmlNodeList calSteps = calNode.SelectNodes("Step");
                        foreach (XmlNode calStep in calSteps)
                        {
                            XmlNodeList calValues = calStep.SelectNodes("Values/Value");
                            XmlNode formulaNode = calStep.SelectSingleNode("CalibrationFormula");
                            if (formulaNode.InnerText == "Traditional")
                            {
                                if (calValues.Count == 2)
                                {
                                    double a = double.Parse(calValues[0].InnerText, CultureInfo.InvariantCulture);
                                    double t0 = double.Parse(calValues[1].InnerText, CultureInfo.InvariantCulture);
                                    ttmc.SetTraditional(a, t0);

                                    // ok becomes true as soon as any Step parses.
                                    ok = true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else if (formulaNode.InnerText == "Polynomial")
                            {
                                XmlNode flagsNode = calStep.SelectSingleNode("ValueUseFlags");
                                UInt32 coeffUseFlags = 0;
                                if (flagsNode != null)
                                {
                                    // calCount advances only for steps that have ValueUseFlags;
                                    // without that element the mask stays 0 and no coefficient is
                                    // read.
                                    coeffUseFlags = m_coeffUseFlags[calCount++] = UInt32.Parse(flagsNode.InnerText);
                                }

                                int numValues = calValues.Count;
                                if (numValues > 0)
                                {
                                    double tmin = double.Parse(calValues[0].InnerText, CultureInfo.InvariantCulture);
                                    // Values 0 and 1 are the time limits, so a single value makes
                                    // this index throw.
                                    double tmax = double.Parse(calValues[1].InnerText, CultureInfo.InvariantCulture);

                                    double[] p = ttmc.Polynomial; // short-cut for direct access to coeff. array

                                    int valuesRead = 2;

                                    // The coefs that are used are controlled by a flag in the default mass calibration:
                                    int i = 0;
                                    // Each set bit i takes the next value as the coefficient of
                                    // power i. Example: flags 5 (binary 101) with values tmin,
                                    // tmax, c0, c2: bit 0 stores c0 in p[0] with MaxPower 0, bit 1
                                    // is skipped, bit 2 stores c2 in p[2] with MaxPower 2, then
                                    // valuesRead reaches 4 and the loop stops.
                                    for (UInt32 mask = 1; i < TimeToMassConversion.MAX_POWER && valuesRead < numValues; ++i, mask <<= 1)
                                    {
                                        if ((coeffUseFlags & mask) > 0)
                                        {
                                            p[i] = double.Parse(calValues[valuesRead++].InnerText, CultureInfo.InvariantCulture);
                                            ttmc.MaxPower = i;
                                        }
                                    }
                                    // Must follow the coefficients, since the limits evaluate the
                                    // polynomial at tmin and tmax to fix the clamped masses.
                                    ttmc.SetPolynomialLimits(tmin, tmax);
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException("Failed to load default mass calibration: " + e.Message);
            }
            finally
            {
                if (ok)
                {
                    // Runs on every exit, early returns and exceptions included, and records the
                    // folder only when ok is true.
                    _acqDataDir = acqDataDir;
                }
            }
            return ok;
        }

        public ITimeToMassConversion GetTimeToMassConversion(IMassCalibrationID massCalID)
        {
            int calID = massCalID.CalibrationID;
            // IDs are 1-based: ID 1 gives index 0, while 0, negatives or IDs above the count
            // throw.
            if (calID >= 1 && calID <= m_calibrations.Count)
            {
                return m_calibrations[calID - 1];
            }
            else
            {
                throw new ApplicationException("Cannot find calibrationID = " + calID + " in default mass calibration");
            }
        }

        #endregion Public Methods

        #endregion IMassCalibration Members

        public bool IsApexCalibrationEnabled(int massCalID)
        {
            // Also 1-based; an out-of-range ID makes the List indexer throw
            // ArgumentOutOfRangeException.
            return _useApex[massCalID-1];
        }
    }
}
