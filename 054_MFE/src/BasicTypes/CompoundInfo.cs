/*
 * Holds one compound's name, formula, molfile text and retention time, all fixed at construction
 * and exposed through read-only properties as an ICompoundInfo.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using BasicTypes;

namespace BasicTypes
{
    /// <summary>
    /// Holds the compound info 
    /// </summary>
   public class CompoundInfo : ICompoundInfo
    {
        private string m_compoundName;
        private float m_time;
        private SpectrumSetMetadata.MSSourceType m_ionSource;
        private string m_formula;
        private string m_molfile;


        /// <summary>
        /// Stores the four values exactly as given, with no checks, so null or empty strings pass
        /// straight through to the getters.
        /// </summary>
        public CompoundInfo(string compoundName, string formula, string molfile, float retentionTime)
        {
            this.m_compoundName = compoundName;
            m_formula = formula;
            m_molfile = molfile;
            this.m_time = retentionTime;
        }

        public string CompoundName
        {
            get { return m_compoundName; }
        }

        public float RetentionTime
        {
            get { return m_time; }
        }

        public SpectrumSetMetadata.MSSourceType IonSource
        {
            get { return m_ionSource; }
        }

        public string Formula
        {
            get { return m_formula; }
        }

        public string Molfile
        {
            get { return m_molfile; }
        }
    }
}
