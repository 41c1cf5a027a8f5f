/*
 * Decides whether a fragment ion could come from a parent ion. Both m/z values become
 * charge-scaled masses through a polarity-dependent electron correction. The neutral loss between
 * them must reach a minimum, allowing for the summed tolerances. The loss and the fragment must
 * then each pass a permissive mass defect model built from the first two tolerance coefficients.
 */
using System;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace Biochemistry
{
    class FragmentParentIonRelation
    {
        private const double MinMassDefectDensity = -0.001;
        private const double MaxMassDefectDensity = 0.002;

        IFunction m_massTolerance;
        MassDefectModel m_massDefectModel;

        double m_singleChargeMass = double.NaN;

        double m_minNeutralLossMass = double.NaN;

        /// <summary>
        /// massToleranceCoefficients needs at least two entries. Any polarity other than Positive
        /// or Negative leaves m_singleChargeMass as NaN.
        /// </summary>
        public FragmentParentIonRelation(double[] massToleranceCoefficients, double minNeutralLossMass, SpectrumSetMetadata.MSPolarity polarity)
        {
            m_minNeutralLossMass = minNeutralLossMass;
            switch (polarity)
            {
                case SpectrumSetMetadata.MSPolarity.Positive:
                    m_singleChargeMass = -Constants.ElectronMass;
                    break;
                case SpectrumSetMetadata.MSPolarity.Negative:
                    m_singleChargeMass = Constants.ElectronMass;
                    break;
            }

            m_massTolerance = new FunctionPolynomial(massToleranceCoefficients);
            m_massDefectModel = MassDefectModel.CreatePermissiveModel(false, massToleranceCoefficients[0], massToleranceCoefficients[1]);
        }

        public bool RelationHolds(double parentMZ, byte parentChargeCount,
            double fragmentMZ, byte fragmentChargeCount)
        {
            // An unset fragment charge counts as 1, and a fragment may not carry more charges than
            // its parent, so a parent charge of 0 rejects every fragment.
            if (fragmentChargeCount == 0)
            {
                fragmentChargeCount = 1;
            }

            if (fragmentChargeCount > parentChargeCount)
            {
                return false;
            }

            // In positive mode, a parent at m/z 500 with charge 2 and a fragment at m/z 300 with
            // charge 1 give 2 × (500 + electron mass) and 300 + electron mass. The loss is then
            // 700 plus one electron mass.
            double parentMass = (parentMZ - m_singleChargeMass) * parentChargeCount;
            double fragmentMass = (fragmentMZ - m_singleChargeMass) * fragmentChargeCount;
            double netLossMass = parentMass - fragmentMass;

            double fragmentMassTol = m_massTolerance.Y(fragmentMass);
            double totalMassTolerance = fragmentMassTol + m_massTolerance.Y(parentMass);

            // Is the loss high enough
            if (netLossMass + totalMassTolerance < m_minNeutralLossMass)
            {
                return false;
            }

            // Check that the mass defects are within engineering accuracy

            double deviation;

            if (!m_massDefectModel.AllowsMass(netLossMass, out deviation))
            {
                return false;
            }

            if (!m_massDefectModel.AllowsMass(fragmentMass, out deviation))
            {
                return false;
            }

            return true;
        }

        private void AccumulateDefect(MassDefectInfo info, double massTolerance, ref double accumulatedDefect,
            ref double remainingMass)
        {
            // Takes as many of this element as fit in the remaining mass plus tolerance, capped at
            // info.Count. With 100 remaining, tolerance 0.5, Mass 12 and Count 5, eight would fit,
            // so five are taken and 40 remains. When none fit, the remaining mass is set to 0.
            int elementCountWithinMassDefectBounds = (int)((remainingMass + massTolerance) / info.Mass);
            if (elementCountWithinMassDefectBounds > info.Count)
            {
                elementCountWithinMassDefectBounds = info.Count;
            }

            accumulatedDefect += (elementCountWithinMassDefectBounds * info.Defect);
            remainingMass -= (elementCountWithinMassDefectBounds * info.Mass);
            if (elementCountWithinMassDefectBounds == 0)
            {
                remainingMass = 0;
            }
        }

        class MassDefectInfo
        {
            public double Mass;
            public int Count;
            public double Defect;
        }
    }
}
