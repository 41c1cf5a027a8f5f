namespace CompositionCalculatorEngine
{
	/// <summary>
	/// Element count and weight-fraction limits of a composition search, by element and neutral mass.
	/// </summary>
	public interface IChemicalElementLimits
	{
		int MinCount(string elementSymbol, double neutralMass);
		int MaxCount(string elementSymbol, double neutralMass);
		float MaxWtFraction(string elementSymbol, double neutralMass);
	}
}
