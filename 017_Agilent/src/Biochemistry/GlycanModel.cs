/*
 * Supplies glycan-specific tables to CompositionModel. These are per-dalton counts of C, H, N and
 * O (keys 6, 1, 7 and 8), a mass-defect model, a carbon fraction range, missing-peak thresholds
 * and tabulated isotope spacings. The defect model and element counts are static, so every
 * instance shares them.
 */
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using Mathematics;

namespace Biochemistry
{
	public class GlycanModel : CompositionModel
	{
		private const double MassSlope = 369.0 / (1000000);
		private const double Window0 = 0.1;

		private static readonly MassDefectModel m_massDefectModel;
		private static Dictionary<byte, float> m_elementCountsPerMass;

		static GlycanModel()
		{
			m_massDefectModel = new MassDefectModel(0, MassSlope, Window0, 1E-4, Window0, 1E-4);
			m_elementCountsPerMass = null;

			m_elementCountsPerMass = new Dictionary<byte, float>(4);
			m_elementCountsPerMass.Add(6, 0.03839f);
			m_elementCountsPerMass.Add(1, 0.06313f);
			m_elementCountsPerMass.Add(7, 0.00257f);
			m_elementCountsPerMass.Add(8, 0.02749f);
		}

		/// <summary>
		/// Returns the mass of isotope peak i above the lightest peak. From index 2 on, the offset
		/// includes a small term that grows with m0. Past index 5 it adds 1.00252 per extra step.
		/// For index 7 at m0 = 2000: 5.01374 + 2.00504 + 0.000214 ≈ 7.01899.
		/// </summary>
		public override float GetIsotopeMassOffset(int isotopeIndex, float m0)
		{
			double delta = 0;
			switch (isotopeIndex)
			{
				case 0:
					delta = 0;
					break;
				case 1:
					delta = 1.00329;
					break;
				case 2:
					delta = 2.0060000 + 2.6e-8 * m0;
					break;
				case 3:
					delta = 3.00866 + 5.1e-8 * m0;
					break;
				case 4:
					delta = 4.01122 + 7.9e-8 * m0;
					break;
				case 5:
					delta = 5.01374 + 1.07e-7 * m0;
					break;
				default:
					delta = 5.01374 + 1.00252 * (isotopeIndex - 5) + 1.07e-7 * m0;
					break;
			}

			return (float)delta;
		}

		protected override MassDefectModel DefectModel
		{
			get { return m_massDefectModel; }
		}

		protected override Dictionary<byte, float> ElementCountsPerMass
		{
			get { return m_elementCountsPerMass; }
		}

		protected override float SquaredMassSDPerDa
		{
			get { return 0.000662f; }
		}

		public override RangeDouble CarbonMassFractionRange
		{
			get
			{
				return new RangeDouble(0.40, 0.52);
			}
		}

		/// <summary>
		/// A new array is returned on each call. Its thresholds ascend, as
		/// GetMaxMissingLeadingPeakAllowrance needs.
		/// </summary>
		protected override IList<float> MaxMissingPeakCounts
		{
			get
			{
				return new[] { 3500f, 11500f, 18500f, 21000f };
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
