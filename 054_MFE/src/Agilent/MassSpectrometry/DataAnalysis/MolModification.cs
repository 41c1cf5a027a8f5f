/*
 * Pairs a modification unit with a non-negative repeat count, exposing both only through the
 * IMolModification interface because its properties are implemented explicitly.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    internal class MolModification : IMolModification
    {
        private IMolModificationUnit m_modificationUnit;
        private int m_count;
        public MolModification(
            IMolModificationUnit unit,
            int count ) 
        {
            // Zero is accepted; only a negative count is rejected, and the unit itself is not
            // checked.
            if ( count < 0 )
                throw new Exception();
            m_modificationUnit = unit;
            m_count = count;
        }
        IMolModificationUnit IMolModification.ModificationUnit 
        {
            get { return m_modificationUnit; }
        }
        int IMolModification.Count 
        {
            get { return m_count; }
        }
    }
}
