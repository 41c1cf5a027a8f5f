/*
 * Holds ion masses that are worked out once in the static constructor, each as the element's
 * PeriodicTable mass minus one electron mass. It also holds the average isotope spacing, taken as
 * the first isotope offset of an Averagine model at 500.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Biochemistry
{
	public class Constants
	{
		private static readonly double _protonMass;
		private static readonly double _NaIonMass;
		private static readonly double _KIonMass;
		private static readonly float m_averageIsotopeMassIncrement;

		static Constants()
		{
			// A singly charged cation lacks one electron, so the electron mass is removed from the
			// neutral atom mass.
			_protonMass = PeriodicTable.GetMass("H") - ElectronMass;
			_NaIonMass = PeriodicTable.GetMass("Na") - ElectronMass;
			_KIonMass = PeriodicTable.GetMass("K") - ElectronMass;

			m_averageIsotopeMassIncrement = float.NaN;

			m_averageIsotopeMassIncrement = new Averagine().GetIsotopeMassOffset(1, 500);
		}

		public static float AverageIsotopeMassIncrement
		{
			get { return m_averageIsotopeMassIncrement; }
		}

		/// <summary>
		/// Mass of an electron
		/// </summary>
		public static double ElectronMass
		{
			get { return 0.0005485802; }
		}

		/// <summary>
		/// Mass of a proton, taking into account electron mass.
		/// </summary>
		public static double ProtonMass
		{
			get { return Constants._protonMass; }
		}

		public static double NaIonMass
		{
			get { return Constants._NaIonMass; }
		}

		public static double KIonMass
		{
			get { return Constants._KIonMass; }
		}
	}
}
