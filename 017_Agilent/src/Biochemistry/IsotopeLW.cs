/*
 * Holds one isotope peak as a fixed mass and abundance pair. Two shared comparers sort such peaks
 * either by ascending mass or by descending abundance.
 */
using System.Collections.Generic;

namespace Biochemistry
{
	public class IsotopeLW : IIsotopeLW
	{
		private double m_mass;
		private float m_abundance;

		public IsotopeLW(double mass, float abundance)
		{
			m_mass = mass;
			m_abundance = abundance;
		}

		public  double Mass
		{
			get { return m_mass; }
		}

		public float Abundance
		{
			get { return m_abundance; }
		}

		public override string ToString()
		{
			return m_mass + ", " + m_abundance;
		}

		public static IComparer<IIsotopeLW> ComparerByMz = new Comparer(true);
		public static IComparer<IIsotopeLW> ComparerByAundanceDescent = new Comparer(false);

		/// <summary>
		/// A true flag orders by mass and a false flag by abundance. Equal values, or NaN on either
		/// side, compare as 0.
		/// </summary>
		private class Comparer : IComparer<IIsotopeLW>
		{
			private bool m_byMax;

			public Comparer(bool byMass)
			{
				m_byMax = byMass;
			}

			public int Compare(IIsotopeLW x, IIsotopeLW y)
			{
				if (m_byMax)
				{
					if (x.Mass < y.Mass) return -1;
					if (x.Mass > y.Mass) return 1;
				}
				else
				{
					if (x.Abundance > y.Abundance) return -1;
					if (x.Abundance < y.Abundance) return 1;
				}
				return 0;
			}
		}
	}
}
