// Stand-in for the public isotope grouper contract of the native BaseTof library.
namespace Agilent.MassSpectrometry.BaseTOFClasses
{
	public interface IIsotopeGrouper
	{
		/// <param name="spacingTolerance">isotope spacing tolerance in Da</param>
		/// <param name="ppmTolerance">extra spacing tolerance as a fraction of the m/z</param>
		void SetParameters(IsotopeModel model, short minZ, short maxZ, bool deisotope, double spacingTolerance, double ppmTolerance);

		/// <summary>
		/// Groups peaks (ascending m/z) into isotope clusters. On return changedStates[i] is the charge of a
		/// cluster's first (monoisotopic) peak, minus that charge for its other peaks, 0 for a peak in no
		/// cluster; clusterIds[i] is the 1-based cluster id (0: none). Returns the number of peaks handled.
		/// </summary>
		int AssignChargeStates(int[] ids, double[] mz, double[] heights, int[] changedStates, int[] clusterIds);
	}
}
