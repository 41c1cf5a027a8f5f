namespace CommonAlgorithms
{
	/// <summary>
	/// Largest weight fractions of carbon and bromine in a compound of a given mass (the original
	/// B02 element content rules of the composition calculator).
	/// </summary>
	public static class ElementContentLimits
	{
		public static float MaxC(double compoundMass)
		{
			return compoundMass < 100.0 ? 0.93f : 0.90f;
		}

		public static float MaxBr(double compoundMass)
		{
			return 0.9f;
		}
	}
}
