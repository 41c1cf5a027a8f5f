internal static partial class Module1
{
	/// <summary>
	/// Noise passes unchanged while the baseline is at most 10; above that it is multiplied by
	/// 100/(bline+100), so a baseline of 100 halves it.
	/// </summary>
	internal static double ScaleNoise(double noise, double bline)
	{
		double scale = 1d;
		if (bline > 10d)
		{
			scale = 100d / (bline + 100d);
		}
		return scale * noise;
	}

	/// <summary>
	/// Accepts heights in the closed range 0.15 to 2.2, ends included.
	/// </summary>
	internal static bool IsValidPeakHeight(float height)
	{
		if (height < 0.15f)
		{
			return false;
		}
		if (height > 2.2f)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// True for any value other than Peptide, Glycan and Lipid.
	/// </summary>
	internal static bool HasCustomCharacteristics(IsotopeGrouper.IsotopeCharacteristics isotopeCharacteristics)
	{
		switch (isotopeCharacteristics)
		{
			case IsotopeGrouper.IsotopeCharacteristics.Peptide:
			case IsotopeGrouper.IsotopeCharacteristics.Glycan:
				return false;
			default:
				return isotopeCharacteristics != IsotopeGrouper.IsotopeCharacteristics.Lipid;
		}
	}

	internal static bool UsesMassDefectModel(IsotopeGrouper.IsotopeCharacteristics isotopeCharacteristics)
	{
		return isotopeCharacteristics == IsotopeGrouper.IsotopeCharacteristics.Peptide
			|| isotopeCharacteristics == IsotopeGrouper.IsotopeCharacteristics.Glycan;
	}

	/// <summary>
	/// Values other than Peptide and Glycan always pass; those two call egj with their own
	/// constants.
	/// </summary>
	internal static bool IsMassDefectPlausible(IsotopeGrouper.IsotopeCharacteristics isotopeCharacteristics, double mass)
	{
		switch (isotopeCharacteristics)
		{
			case IsotopeGrouper.IsotopeCharacteristics.Peptide:
				return egj(0.00048, 0.2, 0.00013, mass);
			case IsotopeGrouper.IsotopeCharacteristics.Glycan:
				return egj(0.000369, 0.1, 0.0001, mass);
			default:
				return true;
		}
	}

	/// <summary>
	/// The cast truncates toward zero; for example, mz 1001.0072764 gives 20000/1000 = 20.
	/// </summary>
	internal static int MaxChargeForMz(double mz)
	{
		return (int)(20000d / (mz - 1.0072764));
	}

	/// <summary>
	/// grouper is not read; a count of 1 returns 1, 2 returns 2 unless ega is true for mz, and any
	/// other count returns 0.
	/// </summary>
	internal static unsafe uint GetPossibleCharges(IsotopeGrouper* grouper, double mz, IsotopeGrouper.SimpleMassDefectModel* model, int maxChargeCount)
	{
		switch (maxChargeCount)
		{
			case 1:
				return 1u;
			case 2:
				return ega(model, mz) ? 0u : 2u;
			default:
				return 0u;
		}
	}

	/// <summary>
	/// Returns c2 when egw(c1, c2) is true, otherwise c1.
	/// </summary>
	internal static unsafe IsotopeGrouper.IsotopeCluster* SelectCluster(IsotopeGrouper.IsotopeCluster* c1, IsotopeGrouper.IsotopeCluster* c2)
	{
		if (egw(c1, c2))
		{
			return c2;
		}
		return c1;
	}
}
