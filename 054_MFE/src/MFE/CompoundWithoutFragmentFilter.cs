/*
 * Defines a commutable precursor filter that blocks any PrecursorCompound with at least one
 * product and passes those with none; its Parameter carries only the status exposed as
 * FilterStatus.
 */
using CompoundFilters;
using Mfe;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;


namespace Mfe
{
    internal class CompoundWithoutFragmentFilter : CommutableFilter
    {
        public class Parameter : IFilterParameter
        {
            public FilterStatus m_status;

            #region IFilterParameter Members

            public Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus FilterStatus
            {
                get { return m_status; }
            }


            #endregion
        }

        private Parameter m_parameter;

        public CompoundWithoutFragmentFilter(Parameter p)
            : base(p)
        {
            m_parameter = p;
        }

        protected override Decision RunFilter(IFilterable c)
        {
            PrecursorCompound pc = c as PrecursorCompound;
            // Products builds a sorted copy, and only its count matters here; zero products means
            // Pass.
            if (pc.Products.Count > 0)
            {
                return Decision.Block;
            }
            return Decision.Pass;
        }
    }
}
