/*
 * Estimates the elemental makeup and isotope pattern of a molecule from its mass alone, using
 * per-dalton composition tables that subclasses supply. CreateModel picks a concrete model from an
 * isotope character. The base class scales the subclass tables by the mass to get fractional
 * element counts and a peak count, then hands these to the algebra isotope calculators. The same
 * tables also give carbon-count bounds, a limit on missing leading peaks, and a mass-defect check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using IsotopePatternCalculator;
using Mathematics;

namespace Biochemistry
{
	public abstract class CompositionModel
	{
		/// <summary>
		/// Only the Averagine and Glycan characters produce a model; any other value returns null,
		/// so callers must check the result.
		/// </summary>
		public static CompositionModel CreateModel(Mfe.IsotopeCharacter isotopeCharacter)
		{
			CompositionModel model = null;
			
			switch (isotopeCharacter)
			{
				case Mfe.IsotopeCharacter.Averagine:
					model = new Averagine();
					break;

				case Mfe.IsotopeCharacter.Glycan:
					model = new GlycanModel();
					break;
				
				default:
					break;
			}

			return model;
		}

		protected abstract IList<float> MaxMissingPeakCounts { get; }
		public abstract float A2DominatingMass { get; }
		public abstract RangeDouble CarbonMassFractionRange { get; }

		/// <summary>
		/// Threshold i is the mass below which at most i leading peaks may be missing, so the list
		/// must be ascending and non-empty. Above the last threshold the limit grows by one per
		/// A2DominatingMass. With the glycan values, mass 12000 gives 2, and mass 25000 gives 4 +
		/// (int)(4000 / 2250) = 5.
		/// </summary>
		public int GetMaxMissingLeadingPeakAllowrance(double mass)
		{
			IList<float> limits = MaxMissingPeakCounts;
			int result = -1;

			int count = limits.Count;

			for (int i = 0; i < count; i++)
			{
				if (mass < limits[i])
				{
					result = i;
					break;
				}
			}

			if (result < 0)
			{
				float val = limits[count - 1];
				result = count + (int)((mass - val) / A2DominatingMass);
			}
			return result;
		}

		/// <summary>
		/// Divides the carbon mass share by 12, the mass of carbon, and truncates each bound. For a
		/// glycan at 1000 Da this gives (int)33.3 = 33 to (int)43.3 = 43 carbons.
		/// </summary>
		public RangeInt GetCarbonRange(double mass)
		{
			RangeDouble range = CarbonMassFractionRange;
			int cMin = (int)(mass * range.Min / 12);
			int cMax = (int)(mass * range.Max / 12);
			return new RangeInt(cMin, cMax);
		}

		protected abstract MassDefectModel DefectModel { get; }

		public bool AllowsMass(double mass)
		{
			double massMod;
			return DefectModel.AllowsMass(mass, out massMod);
		}

		public SpectralPeak[] CalculateIsotopePattern(double m0)
		{
			return IsotopePatternCalculatorAlgebra.CalculateIsotopePattern(GetElementCounts(m0), GetPeakCount(m0), m0);
		}

		private int GetPeakCount(double m0)
		{
			// The number of peaks grows with the square root of the mass. For a glycan at m0 =
			// 1000: 10 * sqrt(1 + 0.662) ≈ 12.9, so 13 peaks.
			double cav = 10 * Math.Sqrt(1 + m0 * SquaredMassSDPerDa);
			return 1 + (int)cav;
		}

		/// <summary>
		/// Keys are atomic numbers, and values are fractional atom counts for a molecule of mass
		/// m0, kept as float rather than rounded.
		/// </summary>
		private Dictionary<byte, float> GetElementCounts(double m0)
		{
			Dictionary<byte, float> elementCountsPerMass = ElementCountsPerMass;
			Dictionary<byte, float> elementCounts = new Dictionary<byte, float>(elementCountsPerMass.Count);
			foreach (byte element in elementCountsPerMass.Keys)
			{
				elementCounts.Add(element, elementCountsPerMass[element] * (float)m0);
			}
			return elementCounts;
		}

		public IIsotopePattern GetIsotopePattern(double m0, IsotopePatternCalculatorParameters userParameter)
		{
			return new IsotopePatternCalculatorAlgebra(GetElementCounts(m0), GetPeakCount(m0), m0, userParameter);
		}

		/// <summary>
		/// Height-weighted mean of the peak centroids; an empty pattern makes this 0/0, which is
		/// NaN.
		/// </summary>
		public double GetAverageMassFromLowestMass(double lowestMass)
		{
			SpectralPeak[] peaks = CalculateIsotopePattern(lowestMass);

			double numerator = 0;
			double denominator = 0;

			foreach (SpectralPeak peak in peaks)
			{
				float amp = peak.Height;
				numerator += amp * peak.CentroidMZ;
				denominator += amp;
			}

			return numerator / denominator;
		}

		public IList<IIsotopeLW> CalculateIsotopePatternAdvanced(double m0)
		{
			return IsotopePatternCalculatorAlgebra2.CalculateIsotopePattern(GetElementCounts(m0), GetPeakCount(m0), m0);
		}

		public abstract float GetIsotopeMassOffset(int isotopeIndex, float m0);

		protected abstract Dictionary<byte, float> ElementCountsPerMass { get; }
		protected abstract float SquaredMassSDPerDa { get; }

		/// <summary>
		/// Carbon atoms per dalton times 12 gives the carbon mass fraction; for the glycan table
		/// this is 0.03839 * 12 ≈ 0.461. A model without key 6 reports 0.
		/// </summary>
		public float CarbonMassFraction
		{
			get
			{
				Dictionary<byte, float> counts = ElementCountsPerMass;
				if (counts.ContainsKey((byte)6))
				{
					return counts[6] * 12;
				}
				else
				{
					return 0;
				}
			}
		}
	}

	public class EmpiricalConstants
	{
		public static readonly float MinCarbonWeightContent = 0.1f;
		public static readonly float MinCarbonWeightContentAveragine = 0.49f; //for inspecting minimal carbon fraction of peptides and metabolites.
	}
}
