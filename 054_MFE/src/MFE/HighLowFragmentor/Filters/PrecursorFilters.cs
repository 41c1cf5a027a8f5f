/*
 * Runs the precursor filtering pass. Each compound first goes through the commutable filters, and
 * the survivors are then handed together to the abundance filter. Commutable filters are checked
 * one compound at a time and stop at the first Block, so their order does not change which
 * compounds survive. All set-up comes from the PrecursorFilterParameters given to the constructor.
 */
using System;
using System.Collections.Generic;
using Chromatography;
using CompoundFilters;
using Mfe;

namespace MFE.HighLowFragmentor.Filters
{
    internal class PrecursorFilters
    {
        private List<CommutableFilter>  m_communitableFilters;
        private AbundanceFilter m_abundanceFilter;

        public PrecursorFilters(Mfe.PrecursorFilterParameters parameters)
        {
            // With no parameters both filters stay null; FilterPrecursors still runs every
            // compound through the empty commutable stage but returns null, because only the
            // abundance filter builds the final array.
            if (parameters == null)
            {
                m_communitableFilters = null;
                m_abundanceFilter = null;
                return;
            }

            m_communitableFilters = new List<CommutableFilter>();
            CommutableFilter a = new CompoundWithoutFragmentFilter(parameters.m_compoundWithoutFragment);
            // A filter is kept only when its status marks it as applied, so a switched-off
            // compound-without-fragment filter adds no per-compound work.
            if (a.IsApplied)
            {
                m_communitableFilters.Add(a);
            }            
            m_abundanceFilter = new AbundanceFilter(parameters.AbundanceParameters);
        }


        public IList<PrecursorCompound> FilterPrecursors(IList<PrecursorCompound> compounds)
        {
            if (compounds == null)
            {
                return null;
            }
            // preform commutable filters and then apply non-commutable filters.
            List<PrecursorCompound> commutableFilterResult = ApplyCommunitableFilters(compounds);

            PrecursorCompound[] finalResult = null;
            if (m_abundanceFilter != null)
            {
                IList < IFilterable > filteredResult = m_abundanceFilter.Filter(commutableFilterResult);
                int resultCount = filteredResult.Count;
                finalResult = new PrecursorCompound[resultCount];
                // CopyTo into a PrecursorCompound array relies on array covariance, so every item
                // the abundance filter returns must be a PrecursorCompound.
                filteredResult.CopyTo(finalResult, 0);
            }

            return finalResult; 

        }

        private List<PrecursorCompound> ApplyCommunitableFilters(IList<PrecursorCompound> precursorCompounds)
        {
            List<PrecursorCompound> result = new List<PrecursorCompound>();
            foreach (PrecursorCompound c in precursorCompounds)
            {
                AddPassedToResult(c, result);
            }
            return result;
        }

        private void AddPassedToResult(PrecursorCompound c, List<PrecursorCompound> passed)
        {
            bool pass = true;
            if (m_communitableFilters != null)
            {
                foreach (CommutableFilter filter in m_communitableFilters)
                {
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
