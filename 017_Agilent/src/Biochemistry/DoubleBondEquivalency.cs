/*
 * Maps element symbols to their per-atom contribution to the double bond equivalent. Monovalent
 * atoms give -0.5, C and Si give 1, N, P, As and B give 0.5, and O and S give 0.
 */
using System.Collections.Generic;

namespace Biochemistry
{
	public static class DoubleBondEquivalency
	{
		private static readonly Dictionary<string, float> _data;

		static DoubleBondEquivalency()
		{
			_data = new Dictionary<string, float>(32);

			_data.Add("H", -0.5f);
			_data.Add("Na", -0.5f);

			_data.Add("F", -0.5f);
			_data.Add("Cl", -0.5f);
			_data.Add("I", -0.5f);
			_data.Add("Br", -0.5f);

			_data.Add("C", 1f);
			_data.Add("Si", 1f);

			_data.Add("N", 0.5f);
			_data.Add("P", 0.5f);
			_data.Add("As", 0.5f);

			_data.Add("O", 0f);
			_data.Add("S", 0f);

			_data.Add("B", 0.5f);
		}

		/// <summary>
		/// The lookup is exact and case-sensitive, so "cl" or an unlisted element returns NaN
		/// rather than throwing.
		/// </summary>
		public static float GetValue(string element)
		{
			object val = null;

			if (_data.ContainsKey(element))
			{
				val = _data[element];
			}
			if (val != null)
			{
				return (float)val;
			}
			else
			{
				return float.NaN;
			}
		}
	}
}
