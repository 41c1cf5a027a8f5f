using Agilent.MassSpectrometry.DataAnalysis;

namespace CompositionCalculatorEngine
{
	/// <summary>
	/// Element limits that allow everything: no minimum, and each element may make up the whole mass.
	/// </summary>
	internal class PermissiveLimits : IChemicalElementLimits
	{
		private readonly MassIsotopeChoice m_isotopeChoice;

		public PermissiveLimits(MassIsotopeChoice massChoice)
		{
			m_isotopeChoice = massChoice;
		}

		int IChemicalElementLimits.MinCount(string elementSymbol, double neutralMass)
		{
			return 0;
		}

		int IChemicalElementLimits.MaxCount(string elementSymbol, double neutralMass)
		{
			double atomMass = m_isotopeChoice == MassIsotopeChoice.Monoisotopic
				? PeriodicTable.GetMonoisotopicMass(PeriodicTable.GetAtomicNumber(elementSymbol))
				: PeriodicTable.GetMass(elementSymbol);
			return (int)(neutralMass / atomMass);
		}

		float IChemicalElementLimits.MaxWtFraction(string elementSymbol, double neutralMass)
		{
			return 1.0f;
		}
	}
}
