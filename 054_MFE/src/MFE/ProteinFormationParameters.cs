/*
 * Carries one float setting, Dummy, with copy and value-equality support. Clone copies it into a
 * new instance, and Equals treats two instances as equal when their values match exactly.
 */
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace Mfe
{
    /// <summary>
    /// Protein formation parameters.
    /// </summary>
    public class ProteinFormationParameters : IProteinFormationParameters, IEngineBlockUserParameters, IProteinFinderParameters
    {
        public ProteinFormationParameters Clone()
        {
            ProteinFormationParameters other = new ProteinFormationParameters();

            other.m_dummy = this.m_dummy;

            return other;
        }

        public float Dummy
        {
            get { return m_dummy; }
            set { m_dummy = value; }
        }

        private float m_dummy = 0;

        public override bool Equals(object obj)
        {
            // The as cast also accepts subclass instances; null or any other type gives false.
            ProteinFormationParameters p = obj as ProteinFormationParameters;
            if (p == null)
            {
                return false;
            }

            return Equals(p);
        }

        public bool Equals(ProteinFormationParameters another)
        {
            if (object.ReferenceEquals(this, another)) return true;

            if (another == null) return false;

            // Exact float comparison, so 0.1f and a computed 0.1000001f differ, and NaN never
            // equals itself.
            return (another.m_dummy == this.m_dummy);
        }

    }
}
