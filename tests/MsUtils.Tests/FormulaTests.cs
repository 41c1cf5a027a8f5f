/*
 * Checks formula handling in Molecule and MSCalculator. The tests cover masses, double bond
 * equivalents, isotope patterns, atom counts changed through AddElements, species strings parsed
 * into MoleculeModifier, and bad formulas returned as false or null.
 */
using System;
using System.Linq;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace MsUtils.Tests
{
	public class FormulaTests
	{
		// C6H12O6: 6*12 + 12*1.0078250321 + 6*15.9949146221 = 180.0633881
		[Fact]
		public void GlucoseMassesAndDbe()
		{
			Assert.True(MSCalculator.FormulaIsValid("C6H12O6"));
			Molecule glucose = Molecule.Parse("C6H12O6");
			Assert.Equal(180.0633881, glucose.MonoisotopicMass, 6);
			Assert.Equal(180.156, glucose.CentroidMass, 2);
			// DBE = C − H/2 + 1 = 6 − 6 + 1 = 1 for C6H12O6, since oxygen does not count.
			Assert.Equal(1.0f, MSCalculator.CalculateDoubleBondEquivalent("C6H12O6"));
		}

		[Fact]
		public void IsotopePatternOfGlucose()
		{
			IsotopePattern pattern = MSCalculator.CalculateIsotopePattern("C6H12O6", new IonSpeciesDetails(1, 1, -1, "", true), null);
			SpectralPeak[] peaks = pattern.Peaks;
			Assert.True(peaks.Length >= 3);
			// [M+H]+ = 180.0633881 + 1.0072765; M+1 about 6.9 % (13C, 2H, 17O), M+2 about 1.4 % (18O, 13C2)
			Assert.Equal(181.07066, peaks[0].CentroidMZ, 4);
			// Heights are relative to the first peak, which is 1.
			Assert.Equal(1.0f, peaks[0].Height);
			Assert.InRange(peaks[1].Height, 0.066f, 0.071f);
			Assert.InRange(peaks[2].Height, 0.013f, 0.016f);
		}

		[Fact]
		public void SubtractingMoreAtomsThanThereAreIsRefused()
		{
			Molecule m = Molecule.Parse("C6H12O6");
			m.AddElements("[13C]", 2);
			// Adding and then removing two 13C atoms gives a molecule equal to the plain parse.
			m.AddElements("[13C]", -2);
			Assert.Equal(Molecule.Parse("C6H12O6"), m);
			Assert.Throws<MSDAApplicationException>(() => m.AddElements("[13C]", -1));
			// Removing 13 hydrogens from the 12 present is refused, just like removing a 13C that
			// is not there.
			Assert.Throws<MSDAApplicationException>(() => m.AddElements("H", -13));
		}

		[Fact]
		public void BracketedSpeciesWithTwoChargesIsParsed()
		{
			// [M+2H]2+: one base molecule and two protons of charge 1
			Biochemistry.MoleculeModifier species = Biochemistry.MoleculeModifier.Parse("[M+2H]2+");
			Assert.Equal(1, species.BaseCount);
			Assert.Equal(2, species.Modifications.Single(u => u.Key.Formula == "H" && u.Key.Z == 1).Value);
		}

		[Fact]
		public void BadFormulaIsRejected()
		{
			Assert.False(MSCalculator.FormulaIsValid("C6Xx12"));
			// Parse returns null for an invalid formula instead of throwing.
			Assert.Null(Molecule.Parse("C6Xx12"));
		}

		[Fact]
		public void ExpressionWithABadTermGivesNull()
		{
			// C2H6 minus CH4 leaves one carbon and two hydrogens, and one bad term makes the whole
			// expression null.
			Assert.Equal("CH2", Molecule.CompactComplexExpression("C2H6 - CH4"));
			Assert.Null(Molecule.CompactComplexExpression("C2H6 - Xx"));
		}
	}
}
