using System;

namespace Mfe
{
	/// <summary>
	/// Plausibility of a mass difference as the mass of a neutral molecule made of common organic
	/// elements: at least that of H2, and a mass defect (mass minus nominal mass) no lower than
	/// that of heavy-halogen losses (-0.1) and no higher than hydrogen-rich molecules give (about
	/// +0.00075 per Da, plus a margin of 0.02).
	/// </summary>
	public static class CompoundMass
	{
		public static bool PossibleAsNeutralLoss(double mass)
		{
			if (mass < 2.0)
			{
				return false;
			}
			double defect = mass - Math.Round(mass);
			return defect >= -0.1 && defect <= 0.00075 * mass + 0.02;
		}
	}
}
