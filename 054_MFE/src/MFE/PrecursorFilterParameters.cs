/*
 * Holds the precursor filter settings: a compound-without-fragment parameter object created with
 * each instance, plus methods that read and write its status.
 */
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using Chromatography;

namespace Mfe
{
    public class PrecursorFilterParameters : MfeFilterParameters
    {
        #region accessor methods for pluggin
        public void GetCompoundWithoutFragmentParameters(out FilterStatus status) 
        {
            status = m_compoundWithoutFragment.m_status;
        }
        public void SetCompoundWithoutFragmentParameters(FilterStatus status)
        {
            m_compoundWithoutFragment.m_status = status;
        }
        #endregion

        internal CompoundWithoutFragmentFilter.Parameter m_compoundWithoutFragment = new CompoundWithoutFragmentFilter.Parameter();
    }
}
