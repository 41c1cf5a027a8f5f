/*
 * Builds a protein filtering pipeline from a parameter object and runs a list of proteins through
 * it. The constructor creates five per-compound filters and keeps only those that report
 * themselves applied. It then creates an abundance filter. FilterProteins first drops every
 * protein that fails any kept filter. It then hands the survivors to the abundance filter and
 * copies that filter's output into a Protein array. ProteinFilterParameters extends
 * MfeFilterParameters with the quality-score and retention-time peak-width settings that the
 * constructor reads.
 */
using System.Collections.Generic;
using BasicTypes;
using Mathematics;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace Agilent.MassSpectrometry.DataAnalysis.MassHunter
{
    // Protein filter parameters
    public class ProteinFilterParameters : MfeFilterParameters, CompoundFilters.IProteinFilterParameters, CompoundFilters.IGenericCompoundFilterParameters
    {
        // Quality Parameters
        CompoundFilters.QualityScoreFilter.Parameter m_qualityScoreParameter = new CompoundFilters.QualityScoreFilter.Parameter();
        /// <summary>
        /// Returns the same instance on every call, so callers set the bounds and status on it in
        /// place rather than assigning a new object.
        /// </summary>
        public CompoundFilters.QualityScoreFilter.Parameter QualityScoreParameters { get { return m_qualityScoreParameter; } }

        // Time peak-width Parameters
        CompoundFilters.PeakRtWidthFilter.Parameter m_peakRtWidthParameter = new CompoundFilters.PeakRtWidthFilter.Parameter();
        public CompoundFilters.PeakRtWidthFilter.Parameter TimePeakWidthParameters { get { return m_peakRtWidthParameter; } }
    }
}

namespace CompoundFilters
{
    // Applies the protein filters to a list of proteins
    public class ProteinFilters
    {
        /// <summary>
        /// Holds only the filters whose IsApplied was true at construction, in the order they were
        /// added; it is null when the constructor received null parameters.
        /// </summary>
        private List<CommutableFilter> m_communitableFilters;
        private AbundanceFilter m_abundanceFilter;

        public ProteinFilters(IProteinFilterParameters parameters)
        {
            if (parameters == null)
            {
                // With null parameters both fields stay null, so FilterProteins lets every protein
                // through the first stage and then returns null because there is no abundance
                // filter.
                m_communitableFilters = null;
                m_abundanceFilter = null;
                return;
            }
            m_communitableFilters = new List<CommutableFilter>();

            CommutableFilter filter = new LocationRangeFilter(parameters.LocationRangeParameters);
            if (filter.IsApplied)
                m_communitableFilters.Add(filter);

            filter = new SpecialMassFilter(parameters.SpecialMassParameters);
            if (filter.IsApplied)
                m_communitableFilters.Add(filter);

            filter = new SpecialTimeFilter(parameters.SpecialTimeParameters);
            if (filter.IsApplied)
                m_communitableFilters.Add(filter);

            filter = new QualityScoreFilter(parameters.QualityScoreParameters);
            if (filter.IsApplied)
                m_communitableFilters.Add(filter);

            filter = new PeakRtWidthFilter(parameters.TimePeakWidthParameters);
            if (filter.IsApplied)
                m_communitableFilters.Add(filter);

            // Built whether or not it is applied, unlike the filters above, so every non-null
            // input reaches it.
            m_abundanceFilter = new AbundanceFilter(parameters.AbundanceParameters);
        }

        public IList<Protein> FilterProteins(IList<Protein> compounds)
        {
            if (compounds == null)
                return null;
            // Example: with three proteins where the second fails the quality filter, passed holds
            // two, and only those two reach the abundance filter.
            List<Protein> passed = ApplyCommunitableFilters(compounds);
            Protein[] result = null;
            if (m_abundanceFilter != null)
            {
                IList<IFilterable> filtered = m_abundanceFilter.Filter(passed);
                int count = filtered.Count;
                result = new Protein[count];
                // The abundance filter returns IFilterable items, and each is cast back to
                // Protein; an item of any other type throws InvalidCastException.
                for (int i = 0; i < count; i++)
                    result[i] = (Protein)filtered[i];
            }
            return result;
        }

        private List<Protein> ApplyCommunitableFilters(System.Collections.IList compounds)
        {
            List<Protein> passed = new List<Protein>();
            // The foreach casts each element to Protein, so a non-Protein entry throws
            // InvalidCastException.
            foreach (Protein p in compounds)
                AddPassedToResult(p, passed);
            return passed;
        }

        private List<Protein> ApplyCommunitableFilters(IList<Protein> compounds)
        {
            List<Protein> passed = new List<Protein>();
            foreach (Protein p in compounds)
                AddPassedToResult(p, passed);
            return passed;
        }

        private void AddPassedToResult(Protein c, List<Protein> passed)
        {
            bool pass = true;
            if (m_communitableFilters != null)
            {
                foreach (CommutableFilter filter in m_communitableFilters)
                {
                    // Stops at the first filter that blocks, so later filters are not consulted
                    // for that protein; the order set in the constructor decides which filter runs
                    // first.
                    if (!filter.Pass(c))
                    {
                        pass = false;
                        break;
                    }
                }
            }
            if (pass)
                passed.Add(c);
        }
    }
}
