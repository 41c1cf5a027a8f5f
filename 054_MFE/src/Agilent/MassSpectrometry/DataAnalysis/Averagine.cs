/*
 * Supplies the averagine composition model: fixed per-dalton element counts, a mass-defect window,
 * isotope spacing, carbon fraction bounds and missing-peak limits, which CompositionModel turns
 * into isotope patterns and plausibility checks. The static constructor builds the defect model
 * and the element table once, and every instance returns those same objects.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using Biochemistry;
using Mathematics;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class Averagine : CompositionModel
    {
        private const double MassSlope = 0.00048;
        private const double Window0 = 0.2;
        private const double Window1 = 0.00013;
        /// <summary>
        /// Shared by every Averagine instance; it is built with a zero first argument, MassSlope,
        /// and then Window0 and Window1 passed twice.
        /// </summary>
        private static MassDefectModel m_massDefectModel;
        private static Dictionary<byte, float> m_elementCountsPerMass;
        
        static Averagine()
        {
            m_massDefectModel = new MassDefectModel(0, MassSlope, 
                                                    Window0, Window1, 
                                                    Window0, Window1);
            m_elementCountsPerMass = null;
            // Keyed by element byte and valued as atoms per dalton; CompositionModel multiplies
            // each value by the mass, so at 1000 Da key 6 gives 44.468. CarbonMassFraction reads
            // key 6 as 0.044468 * 12 = 0.5336.
            m_elementCountsPerMass = new Dictionary<byte,float>(5);
            m_elementCountsPerMass.Add(6, 0.044468f);
            m_elementCountsPerMass.Add(1, 0.069860f);
            m_elementCountsPerMass.Add(7, 0.012226f);
            m_elementCountsPerMass.Add(8, 0.013303f);
            m_elementCountsPerMass.Add(16,0.000375490f);
        }
        protected override MassDefectModel DefectModel 
        { get { return m_massDefectModel; } }
        public override float GetIsotopeMassOffset(int isotopeIndex, float m0)
        {
            double mzOffset = 0;
            // Each offset is slightly above its index, less a small mass-dependent term; past
            // index 5 the spacing is 1.0024, so index 7 at m0 = 1000 gives 5.0124 + 2.0048 -
            // 0.0001 = 7.0171.
            switch(isotopeIndex)
            { case 0: mzOffset = 0.0; break;
              case 1: mzOffset = 1.0029 - 0.00000004 * m0; break;
              case 2: mzOffset = 2.0052 - 0.00000004 * m0; break;
              case 3: mzOffset = 3.0077 - 0.00000007 * m0; break;
              case 4: mzOffset = 4.0100 - 0.0000001 * m0; break;
              case 5: mzOffset = 5.0124 - 0.0000001 * m0; break;
              default: mzOffset = 5.0124 + 1.0024*(isotopeIndex - 5) - 0.0000001 * m0; break;
            }
            return (float)mzOffset;
        }

        protected override Dictionary<byte, float> ElementCountsPerMass 
        { get { return m_elementCountsPerMass; } }
        protected override float SquaredMassSDPerDa
        { get { return 0.000704f; } }

        public override RangeDouble CarbonMassFractionRange
        {
            get
            {
                return new RangeDouble(EmpiricalConstants.MinCarbonWeightContentAveragine,
                    0.9f);
            }
        }
        protected override IList<float> MaxMissingPeakCounts
        {
            get
            {
                // A mass below 3000 allows 0 missing leading peaks, below 10000 allows 1, and so
                // on; a new array is built on each read.
                return new float[]{ 3000, 10000, 16000, 18000 };
            }
        }
        //The A2DominatingMass is based on the above array. the last mass is the largest
        // the peakcount for generic model such as Glycan with mass defect different from
        // averagine, should use another set of model
        public override float A2DominatingMass
        {
            get { return 2000; }
        }
    }
}
