/*
 * Holds the three parameter sets a core agile peak search needs: a peak filter, retention-time
 * range restrictions and the agile integrator settings. Every member is an explicit interface
 * implementation, so callers reach the sets only through ICoreAgileFindPeaksParameters or
 * IFindPeaksParameters. One field backs both Filter and PeakFilterParameters. Individual sets are
 * looked up by runtime type, since the list-valued ParameterSets property is not supported.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Adds agile peak finder parameters to basic core peak finder parameters
    /// </summary>
    [Serializable]
    public class CoreAgileParameters : ICoreAgileFindPeaksParameters, IFindPeaksParameters
    {
        #region fields

        private IPSetPeakFilter m_Filter;
        private IPSetRangeCollection m_TimerangeRestrictions;
        private IPSetCoreAgile m_AgileIntegratorSettings;

        #endregion

        #region ICoreAgileFindPeaksParameters interface

        IPSetPeakFilter ICoreAgileFindPeaksParameters.Filter
        {
            get
            {
                return m_Filter;
            }
            set
            {
                m_Filter = value;
            }
        }

        IPSetRangeCollection ICoreAgileFindPeaksParameters.TimeRangeRestrictions
        {
            get
            {
                return m_TimerangeRestrictions;
            }
            set
            {
                m_TimerangeRestrictions = value;
            }
        }

        IPSetCoreAgile ICoreAgileFindPeaksParameters.AgileIntegratorSettings
        {
            get
            {
                return m_AgileIntegratorSettings;
            }
            set
            {
                m_AgileIntegratorSettings = value;
            }
        }

        #endregion

        #region IFindPeaksParameters

        /// <summary>
        /// Gets the ParameterSet specified by Type
        /// </summary>
        /// <param name="desiredType"></param>
        /// <returns></returns>
        IParameterSet IFindPeaksParameters.ParameterSetByType(System.Type desiredType)
        {
            // Matches on the exact runtime type, so asking for an interface or base type returns
            // null. The fields are checked in the order filter, ranges, integrator settings, and
            // null fields are skipped.
            if (m_Filter != null && m_Filter.GetType() == desiredType)
            {
                return m_Filter;
            }

            if (m_TimerangeRestrictions != null && m_TimerangeRestrictions.GetType() == desiredType)
            {
                return m_TimerangeRestrictions;
            }

            if (m_AgileIntegratorSettings != null && m_AgileIntegratorSettings.GetType() == desiredType)
            {
                return m_AgileIntegratorSettings;
            }
            return null;
        }

        System.Collections.Generic.List<IParameterSet> IFindPeaksParameters.ParameterSets
        {
            get
            {
                // Both accessors throw NotSupportedException; reach individual sets through
                // ParameterSetByType or the typed properties instead.
                throw new System.NotSupportedException();
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Shares m_Filter with ICoreAgileFindPeaksParameters.Filter, so setting either one changes
        /// both.
        /// </summary>
        IPSetPeakFilter IFindPeaksParameters.PeakFilterParameters
        {
            get
            {
                return m_Filter;
            }
            set
            {
                m_Filter = value;
            }
        }
        #endregion
    }
}
