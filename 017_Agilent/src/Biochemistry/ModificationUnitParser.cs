/*
 * Parses a modification unit string into a gain Molecule and a loss Molecule. The string is split
 * at the first '+' or '-' after its first character. The tail term and then the head term each
 * fill the gain side, or the loss side if they start with '-'. Each term may begin with an integer
 * multiplier.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Biochemistry
{
	public static class ModificationUnitParser
	{
		/// <summary>
		/// Parse failures throw in several places. Any exception here is treated as an invalid
		/// unit, so this returns false instead of throwing.
		/// </summary>
		internal static bool IsValidModificationUnit(string formula)
		{ 
			bool res = false;

			try
			{
				Molecule gain;
				Molecule loss;
				res = ParseModificationUnit(formula, out gain, out loss);
			}
			catch
			{
			}
			
			return res;
		}

		//string.Empty for identity modification; A modifcevation unit can contain only one gain and one loss a time, or a pure gain or loss.
		public static bool ParseModificationUnit(string formula, out Molecule gain, out Molecule loss)
		{
			gain = new Molecule();
			loss = new Molecule();

			formula = formula.Trim();
			// An empty string or "*" is the identity modification and succeeds with both molecules
			// empty.
			if (formula == string.Empty || formula == "*")
			{
				return true;
			}
			// A leading '+' is rejected, but a leading '-' is accepted and makes the first term a
			// loss.
			if (formula[0] == '+')
			{
				gain = null;
				loss = null;
				return false;
			}

			int signIndex = -1;
			// Strings of two characters or fewer are never split. For "-H2O+Na" the split is at
			// index 4: "+Na" becomes the gain and "-H2O" the loss.
			if (formula.Length > 2)
			{
				signIndex = formula.IndexOfAny(Signs, 1);//Allowing the first character to be the sign.
			}

			if (signIndex > 0)
			{
				string str = formula.Substring(signIndex);
				formula = formula.Substring(0, signIndex);
				if (!ParseModificationTerm(str, ref gain, ref loss))
				{
					return false;
				}
			}
			if (!ParseModificationTerm(formula, ref gain, ref loss))
			{
				return false;
			}

			// The parse succeeds only if at least one side ended up with atoms.
			bool litGain = gain != null && gain.AtomCount > 0;
			bool litLoss = loss != null && loss.AtomCount > 0;

			return litGain || litLoss;
		}

		public static bool ParseModificationTerm(string formula, ref Molecule gain, ref Molecule loss)
		{
			formula.Trim();
			bool Plus = formula[0] != '-';
			formula = formula.TrimStart('+');
			formula = formula.TrimStart('-');

			bool res = false;
			if (Plus)
			{
				res = UpdateFirstMolecule(formula, ref gain, ref loss);
			}
			else
			{
				res = UpdateFirstMolecule(formula, ref loss, ref gain);
			}
			return res;
		}

		/// <summary>
		/// Putting two terms on the same side throws. For example, "H2O+Na" sets the gain to Na,
		/// then H2O also tries to become the gain and throws.
		/// </summary>
		private static bool UpdateFirstMolecule(string formula, ref Molecule toBeAssigned, ref Molecule toRemain)
		{
			if (toBeAssigned.AtomCount != 0)
			{
				throw new Exception();
			}

			toBeAssigned = ParseModificationTerm(formula);
			return toBeAssigned != null && toBeAssigned.AtomCount > 0;
		}

		/// <summary>
		/// Leading digits are read as a multiplier, so "2H2O" adds H2O twice. It throws for digits
		/// only (such as "12"), a multiplier below 1, or nothing left after the digits.
		/// </summary>
		public static Molecule ParseModificationTerm(string expression)
		{
			expression = expression.Trim();
			int coef = 1;
			if (Char.IsDigit(expression, 0))
			{
				int pos = -1;
				int len = expression.Length;
				for (int i = 1; i < len; i++)
				{
					if (!Char.IsDigit(expression, i))
					{
						pos = i;
						break;
					}
				}

				if (pos < 1)
				{
					throw new Exception();
				}
				coef = int.Parse(expression.Substring(0, pos));
				if (coef < 1)
				{
					throw new Exception();
				}
				expression = expression.Substring(pos);
				expression = expression.Trim();
			}

			if (expression == string.Empty)
			{
				throw new Exception();
			}
			var mod = Molecule.Parse(expression);
			if (coef == 1)
			{
				return mod;
			}

			Molecule molecule = new Molecule();//~~must keep it here, because we need to preserve the natural composition data of the molecules.
			molecule.Add(mod, coef);
			return molecule;
		}

		private static char[] Signs = new char[] { '+', '-' };
	}
}
