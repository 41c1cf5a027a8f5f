/*
 * Parses an ion species expression once, at construction, and keeps the multimer number, adduct
 * string, protonation flag and neutral modification next to the charge the caller supplies. Parse
 * works from the outside in. It removes a bracketed neutral modification, then the charge suffix
 * and the parentheses, and then splits the monomer count from the adducts at the first sign.
 */
using System;

using Agilent.MassSpectrometry.DataAnalysis;

namespace BasicTypes
{

    /// <summary>
    /// Holds an ion species expression and the parts parsed from it.
    /// </summary>
    public class AlternativeIonSpecies
    {
        private string m_expression;
        private string m_adducts;
        private short m_z;
        private byte m_multimerNumber;
        private bool m_isProtonated;
        private string m_neutralModification;

        /// <summary>
        /// The charge z is stored as given and is not read from the expression. Parse runs here, so
        /// a malformed expression throws from the constructor and no instance is built.
        /// </summary>
        internal AlternativeIonSpecies(string expression, short z)
        {
            m_expression = expression;
            m_z = z;
            Parse(m_expression, out m_multimerNumber, out m_adducts, out m_isProtonated, out m_neutralModification);
        }

        internal string IonSpeciesExpression
        {
            get
            {
                return m_expression;
            }
        }

        internal short Z
        {
            get
            {
                return m_z;
            }
        }

		internal byte MultimerNumber
		{
			get
			{
				return m_multimerNumber;
			}
		}

		internal bool IsProtonated
		{
			get
			{
				return m_isProtonated;
			}
		}

        internal string NeutralModification
        {
            get
            {
                return m_neutralModification;
            }
        }

        /// <summary>
        /// Splits off a trailing "+[...]" block. For "(2M+Na)+[H2O]" the '[' is at index 8 and the
        /// '+' before it at 7, so it returns "H2O" and leaves "(2M+Na)". Without a closing ']' it
        /// only trims and returns null.
        /// </summary>
        private static string TrimNeutralModification(ref string expression)
        {
            expression = expression.Trim();
            if (!expression.EndsWith("]"))
            {
                return null;
            }

            int closingIndex = expression.Length - 1;
            int openingIndex = Util.StringUtilities.FindMatchingGeneralParenthesis(expression, expression.Length - 1);

            // the shortest valid prefix is "(1M+H)+["
            if (openingIndex < 7)
            {
                throw new Exception();
            }

            if (expression[openingIndex - 1] != '+')
            {
                throw new Exception();
            }

            string modification = expression.Substring(openingIndex + 1, closingIndex - openingIndex - 1);
            expression = expression.Substring(0, openingIndex - 1);
            return modification;
        }

        /// <summary>
        /// Parses a given expression into its multimer number, adducts, protonation and neutral modification.
        /// </summary>
        public static void Parse(
            string expression,
            out byte multimerNumber,
            out string adducts,
            out bool isProtonated,
            out string neutralModification)
        {
            neutralModification = TrimNeutralModification(ref expression);

            // Signs are trimmed both before and after TrimTrailingInteger, so a sign on either
            // side of the charge number is removed.
            string core = expression.TrimEnd('+', '-', ',');
            core = Util.StringUtilities.TrimTrailingInteger(core);
            core = core.TrimEnd('+', '-', ',');
            core = core.TrimStart();

            try
            {
                core = Util.StringUtilities.TrimGeneralParentheses(core);
            }
            catch
            {
                throw;
            }

            // The first sign separates the monomer from the adducts: "2M+Na" gives "2M" and "+Na".
            int signIndex = core.IndexOfAny(new char[] { '+', '-' });
            if (signIndex < 0)
            {
                throw new Exception("Wrong ion-species-expression format");
            }

            string monomerPart = core.Substring(0, signIndex);
            if (!monomerPart.EndsWith("M"))
            {
                throw new Exception("Wrong ion-species-expression format");
            }

            multimerNumber = 1;
            // A bare "M" keeps multimer 1. Otherwise the text before M must parse as a byte
            // (0–255), and any parse failure becomes the format exception.
            if (monomerPart.Length > 1)
            {
                monomerPart = monomerPart.TrimEnd('M');
                try
                {
                    multimerNumber = byte.Parse(monomerPart);
                }
                catch
                {
                    throw new Exception("Wrong ion-species-expression format");
                }
            }

            adducts = core.Substring(signIndex);

            string adductUnit = Util.StringUtilities.TrimLeadingInteger(adducts.Substring(1));
            // This is true only when the first adduct, after its sign and count, is exactly H.
            // "+2H" becomes "2H", then "H", which gives true. "+H-H2O" leaves "H-H2O", which gives
            // false.
            isProtonated = adductUnit.TrimStart() == "H";
        }
    }
}
