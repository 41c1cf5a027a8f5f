namespace Agilent.MassSpectrometry.DataAnalysis.MassHunter
{
    /// <summary>
    /// This struct is marked as a value type to provide lighter memory footprint than a Reference
    /// type.
    /// </summary>
    public struct UnitChargeCarrier
    {
        /// <summary>
        /// The constructor...
        /// </summary>
        /// <param name="formula"></param>
        /// <param name="isAnchor"></param>
        public UnitChargeCarrier(string formula, bool isAnchor)
        {
            // A value type, so copies do not share state.
            m_formula = formula;
            m_isAnchor = isAnchor;
        }

        /// <summary>
        /// Characterizes the UnitCharge carrier...  example: H, Na, Li, C3, (H2O), etc. Disallowed
        /// strings include: H-1, CH*, (H2O)+
        /// Artificial anchor formulas include 0 data::information
        /// </summary>
        public string Formula
        {
            get { return m_formula; }
        }

        /// <summary>
        /// Identifies a species used as an anchor in an artificial allocation of atoms operation...
        /// </summary>
        public bool IsAnchor
        {
            get { return m_isAnchor; }
        }

        /// <summary>
        /// The default struct value has a null formula and IsAnchor false.
        /// </summary>
        private string m_formula;
        private bool m_isAnchor;
    }
}
