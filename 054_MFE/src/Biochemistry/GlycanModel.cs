/*
 * Supplies glycan-specific values to CompositionModel: isotope peak offsets, a mass defect model,
 * and expected C, H, N and O counts per unit mass. It also gives a squared mass spread per Da, a
 * carbon mass fraction range, missing-peak mass limits and an A2 mass threshold. The static
 * constructor builds the shared defect model and element table once for all instances.
 */
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Biochemistry
{
    public class GlycanModel : CompositionModel
    {
        private const double MassSlope = 0.000369;
        private const double Window0 = 0.10;
        private static MassDefectModel m_massDefectModel;

        /// <summary>
        /// Gives the offset of an isotope peak from the monoisotopic peak; from index 2 on, a small
        /// term grows with m0. At m0 = 1000, index 2 gives 2.006 + 0.026 × 10^-6 × 1000 = 2.006026.
        /// </summary>
        public override float GetIsotopeMassOffset(int isotopeIndex, float m0)
        {
            double mass = 0;
            switch (isotopeIndex)
            {
                case 0: mass = 0.0; break;
                case 1: mass = 1.00329; break;
                case 2:
                    mass = 2.006 + 0.026 * 0.000001 * m0; break;
                case 3:
                    mass = 3.00866 + 0.051 * 0.000001 * m0; break;
                case 4:
                    mass = 4.01122 + 0.079 * 0.000001 * m0; break;
                case 5:
                    mass = 5.01374 + 0.107 * 0.000001 * m0; break;
                default:
                    // Past index 5, each step adds 1.00252 while the m0 term keeps the index-5
                    // coefficient. Index 7 gives 7.01878 plus 0.107 × 10^-6 × m0.
                    mass = 5.01374 + (isotopeIndex - 5) * 1.00252 + 0.107 * 0.000001 * m0; break;
            }

            return (float)mass;
        }

        protected override MassDefectModel DefectModel
        {
            get
            {
                return m_massDefectModel;
            }
        }

        static GlycanModel()
        {
            // The target defect rises from zero with mass, and both tolerances share intercept
            // Window0 and slope 0.0001, so deviations on either side are judged alike.
            m_massDefectModel = new MassDefectModel(0.0, MassSlope,
                Window0, 0.0001, Window0, 0.0001);
            m_elementCountsPerMass = null;
            m_elementCountsPerMass = new Dictionary<byte, float>(4);
            m_elementCountsPerMass.Add((byte)ElementData.CarbonID, 0.03839f);
            m_elementCountsPerMass.Add((byte)ElementData.HydrogenID, 0.06313f);
            m_elementCountsPerMass.Add((byte)ElementData.NitrogenID, 0.00257f);
            m_elementCountsPerMass.Add((byte)ElementData.OxygenID, 0.02749f);
        }

        private static Dictionary<byte, float> m_elementCountsPerMass;
        protected override Dictionary<byte, float> ElementCountsPerMass
        {
            get
            {
                return m_elementCountsPerMass;
            }
        }

        protected override float SquaredMassSDPerDa
        {
            get
            {
                return 0.000662f;
            }
        }

        public override Mathematics.RangeDouble CarbonMassFractionRange
        {
            get
            {
                return new Mathematics.RangeDouble(0.40, 0.52);
            }
        }

        protected override IList<float> MaxMissingPeakCounts
        {
            get
            {
                return new float[] { 3500, 11500, 18500, 21000 };
            }
        }

        public override float A2DominatingMass
        {
            get
            {
                return 2250;
            }
        }
    }
}
