/*
 * Combines three calibration sources for one acquisition folder and picks among them for each
 * request. ReadMassCalibration must run first. It loads the default calibration, which alone
 * decides its result, then hands the default's coefficient-use masks to the user and runtime
 * calibrations before they read their own files. A source that fails to load is set to null and is
 * then skipped by GetTimeToMassConversion, which tries user, runtime and default in that order.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    // Since this is primarily a container class, its public fields are declared
    // to help simplify the access to its sub-classes.  For example, a client class
    // can write a statement like:
    //   massCal.Runtime.GetTimeToMassConversion(...)
    public class MassCalibration : IMassCalibration, IDisposable
    {
        #region Private Fields
        // MS folder
        private string _acqDataDir;

        private RuntimeMassCal m_runtimeMassCal;
        private UserMassCal m_userMassCal;
        private DefaultMassCal m_defaultMassCal;
        #endregion

        #region Constructor

        /// <summary>
        /// All three sources start allocated; ReadMassCalibration nulls the ones that do not load.
        /// </summary>
        public MassCalibration()
        {
            m_runtimeMassCal = new RuntimeMassCal();
            m_userMassCal = new UserMassCal();
            m_defaultMassCal = new DefaultMassCal();
        }

        #endregion Constructor

        #region Dispose Method and Destructor

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        /// <summary>
        /// Each source is disposed at most once and then nulled, so a second call does nothing;
        /// sources already nulled by a failed read are skipped.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_runtimeMassCal != null)
                {
                    m_runtimeMassCal.Dispose();
                    m_runtimeMassCal = null;
                }
                if (m_userMassCal != null)
                {
                    m_userMassCal.Dispose();
                    m_userMassCal = null;
                }
                if (m_defaultMassCal != null)
                {
                    m_defaultMassCal.Dispose();
                    m_defaultMassCal = null;
                }
            }
        }

        #endregion

        #region Public Properties and Methods

        public DefaultMassCal DefaultMassCal
        {
            get { return m_defaultMassCal; }
        }

        public RuntimeMassCal RuntimeMassCal
        {
            get { return m_runtimeMassCal; }
        }

        public UserMassCal UserMassCal
        {
            get { return m_userMassCal; }
        }

        public string AcqDataDir
        {
            get { return _acqDataDir; }
        }

        public bool ReadMassCalibration(string acqDataDir)
        {
            // The default mass calibration must always be loaded:
            if (m_defaultMassCal == null || !m_defaultMassCal.ReadMassCalibration(acqDataDir))
            {
                // With no default, the user and runtime sources are never read and _acqDataDir
                // stays unset.
                m_defaultMassCal = null;
            }
            else
            {
                _acqDataDir = acqDataDir;

                // None of the calibrations are mandatory:
                if (m_userMassCal != null)
                {
                    // Masks go in before reading because both sources index this shared array by
                    // CalibrationID - 1 when decoding polynomial records.
                    m_userMassCal.SetCoeffUseFlags(m_defaultMassCal.CoeffsUseFlags);
                    if (!m_userMassCal.ReadMassCalibration(acqDataDir))
                    {
                        // A source that did not load is dropped, so lookups go straight to the
                        // next one.
                        m_userMassCal = null;
                    }
                }
                if (m_runtimeMassCal != null)
                {
                    m_runtimeMassCal.SetCoeffUseFlags(m_defaultMassCal.CoeffsUseFlags);
                    if (!m_runtimeMassCal.ReadMassCalibration(acqDataDir))
                    {
                        m_runtimeMassCal = null;
                    }
                }
            }
            // True only when the default loaded; the optional sources do not affect the result.
            return (m_defaultMassCal != null ? true : false);
        }

        #endregion Public Properties and Methods

        #region IMassCalibration Members

        public ITimeToMassConversion GetTimeToMassConversion(IMassCalibrationID massCalID)
        {
            // Use different mass calibrations in this priority order:
            ITimeToMassConversion ttmc = null;
            if (m_userMassCal != null)
            {
                // UserMassCal throws for a scan ID missing from its index instead of returning
                // null, and returns the same object each time, overwritten by its next lookup.
                ttmc = m_userMassCal.GetTimeToMassConversion(massCalID);
                if (ttmc != null)
                {
                    return ttmc;
                }
            }
            if (m_runtimeMassCal != null)
            {
                // Runtime returns null when its converter has A = 0. This includes the case where
                // the ID's offset is 0 and nothing is read.
                ttmc = m_runtimeMassCal.GetTimeToMassConversion(massCalID);
                if (ttmc != null)
                {
                    return ttmc;
                }
            }
            if (m_defaultMassCal != null)
            {
                // Reached when runtime yields nothing, such as for an ID whose offset is 0; an
                // unknown calibration ID throws here.
                return m_defaultMassCal.GetTimeToMassConversion(massCalID);
            }
            // Only reached when the default calibration failed to load.
            return null;
        }

        #endregion
    }
}
