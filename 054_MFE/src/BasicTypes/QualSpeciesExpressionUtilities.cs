/*
 * Converts between ion species text and charge unit and species objects. The string Parse peels
 * off a "+[...]" neutral modification, the charge suffix and the parentheses, then splits the
 * multimer count from the adducts. The formula Parse splits an adduct formula at its signs into
 * positive and negative groups and builds one ChargeUnit, using the group's own count when a
 * single group carries the whole charge. FormatQualSpecies writes the reverse form "(nM+adducts)z"
 * plus any "+[mods]". ParseGroup splits a leading count from a formula for both the formula Parse
 * and CreateMolecule.
 */
namespace BasicTypes
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Agilent.MassSpectrometry.DataAnalysis;

    /// <summary>
    /// Contains various shared utility methods for dealing with ions and neutrals expressions.
    /// </summary>
    public class QualSpeciesExpressionUtilities
    {
        /// <summary>
        /// These are the split points for the formula Parse loop.
        /// </summary>
        private static char[] Signs = new char[] { '+', '-' };

        /// <summary>Parses a given expression into its multimer number, adducts and neutral modification.</summary>
        public static void Parse(
            string expression,
            out byte multimerNumber,
            out string adducts,
            out string neutralModification)
        {
            neutralModification = TrimNeutralModification(ref expression);

            string expr = expression;
            // trim trailing integer into followed of [M...]z
            expr = Util.StringUtilities.TrimTrailingInteger(expression);

            // trim +-, and blank
            expr = expr.TrimEnd('+', '-', ',');

            // trim beginning blank
            expr = expr.TrimStart();

            // trim general parenthesis
            try
            {
                expr = Util.StringUtilities.TrimGeneralParentheses(expr);
            }
            catch
            {
                throw;
            }

            char[] signs = new char[] { '+', '-' };

            // The first sign separates the monomer text from the adducts.
            int index = expr.IndexOfAny(signs);
            if (index < 0)
            {
                throw new Exception("Wrong ion-species-expression format");
            }
            string monomerStr = expr.Substring(0, index);

            if (!monomerStr.EndsWith("M"))
            {
                throw new Exception("Wrong ion-species-expression format");
            }

            // parse monomer number
            multimerNumber = 1; // default
            // The text before M must parse as a byte (0–255), and a parse failure becomes the
            // format exception. A bare "M" means 1.
            if (monomerStr.Length > 1)
            {
                monomerStr = monomerStr.TrimEnd(new char[] { 'M' });
                try
                {
                    multimerNumber = byte.Parse(monomerStr);
                }
                catch
                {
                    throw new Exception("Wrong ion-species-expression format");
                }
            }

            // extract adducts part
            adducts = expr.Substring(index);
        }

        /// <summary>Parses a given chemical formula into a charge unit.</summary>
        /// <param name="complexFormula">
        /// A well-formed ion formula.
        /// </param>
        /// <param name="z">The total charge of the resulting species.</param>
        /// <param name="unitCount">The count of the resulting charge units.</param>
        /// <returns>The resulting charge unit.</returns>
        public static ChargeUnit Parse(string complexFormula, int z, out ushort unitCount)
        {
            var positive = new List<string>();
            var negative = new List<string>();
            bool isPositive = true;

            // Blank input fails at f[0]. A leading '-' makes the first group negative, and no sign
            // means positive.
            string f = complexFormula.Trim();
            if (f[0] == '+')
            {
                f = f.Substring(1);
            }
            else if (f[0] == '-')
            {
                isPositive = false;
                f = f.Substring(1);
            }

            // Each sign ends one group and sets the polarity of the next. For "-H2O+Na", "H2O"
            // goes to negative and "Na" goes to positive.
            while (true)
            {
                int i = f.IndexOfAny(Signs);
                if (i < 0)
                {
                    // Last section.
                    if (isPositive)
                    {
                        positive.Add(f);
                    }
                    else
                    {
                        negative.Add(f);
                    }

                    break;
                }
                else
                {
                    // A section.
                    string s = f.Substring(0, i);
                    if (isPositive)
                    {
                        positive.Add(s);
                    }
                    else
                    {
                        negative.Add(s);
                    }

                    isPositive = f[i] == '+';
                    f = f.Substring(i + 1);
                }
            }


            // If we have a single element token with a charge whose value matches z, then change the values accordingly.
            int formulaGroupCount = positive.Count + negative.Count;
            // With z = 2 and the single group "2H", ParseGroup gives "H" and 2. The counts match,
            // so the result is one unit "H" of charge +1 with unitCount 2.
            if (formulaGroupCount == 1 && Math.Abs(z) > 1)
            {
                string theGroup = (positive.Count == 1 ? positive[0] : negative[0]);
                string theFormulaOnly;
                ushort v;
                ParseGroup(theGroup, out theFormulaOnly, out v);
                if (v == Math.Abs(z))
                {
                    int adjustedChargeSign = z > 0 ? 1 : -1;
                    unitCount = v;
                    return new ChargeUnit(theFormulaOnly, adjustedChargeSign);
                }
            }

            // There is only a single charge unit, so we return a unit count of 1.
            Molecule pMolecule = CreateMolecule(positive);
            Molecule nMolecule = CreateMolecule(negative);
            unitCount = 1;

            return new ChargeUnit(pMolecule, nMolecule, z);
        }

        /// <summary>
        /// Formats the given species as an ion species expression.
        /// </summary>
        public static string FormatQualSpecies(IonSpecies species)
        {
            // For multimer 2, shorthand "Na" and Z 1, the output is "(2M+Na)+". For Z -2 and
            // shorthand "-2H", it is "(M-2H)-2".
            StringBuilder complexIonSpeciesName = new StringBuilder();

            complexIonSpeciesName.Append("(");

            if (species.MultimerNumber > 1)
            {
                complexIonSpeciesName.Append(species.MultimerNumber.ToString());
            }
            complexIonSpeciesName.Append("M");

            ICollection<ChargeUnit> chargeUnits = species.GetChargedChargeCarriers();
            
			var unifiedCarriers = new ChargeCarrier(chargeUnits);

            string s = unifiedCarriers.ShorthandFormula;
            // An empty shorthand with zero charge writes "+?", the unknown marker that ParseGroup
            // rejects. With a nonzero charge nothing is written.
            if (s == null || s == string.Empty)
            {
                if (unifiedCarriers.Z == 0)
                {
                    complexIonSpeciesName.Append("+?");
                }
            }
            else if (s.StartsWith("+") || s.StartsWith("-"))
            {
                complexIonSpeciesName.Append(s);
            }
            else
            {
                complexIonSpeciesName.Append("+" + s);
            }
            complexIonSpeciesName.Append(")");

            int z = unifiedCarriers.Z;
            // The sign comes first and the magnitude is added only above 1, so zero and 1 both
            // give "+".
            if (z >= 0)
            {
                complexIonSpeciesName.Append("+");
            }
            else
            {
                complexIonSpeciesName.Append("-");
            }

            if (Math.Abs(z) > 1)
            {
                complexIonSpeciesName.Append(Math.Abs(z).ToString());
            }

            // Add neutral modification
            ICollection<ChargeUnit> neutralModifications = species.NeutralModifications;
            // This writes the "+[...]" form that TrimNeutralModification strips when parsing.
            if (neutralModifications != null && neutralModifications.Count > 0)
            {
                complexIonSpeciesName.Append("+[");
                var neuralModificationCarriers = new ChargeCarrier(neutralModifications);
                complexIonSpeciesName.Append(neuralModificationCarriers.ShorthandFormula);
                complexIonSpeciesName.Append("]");
            }

            return complexIonSpeciesName.ToString();
        }

        /// <summary>
        /// Creates a molecule from the given formula groups.
        /// </summary>
        /// <param name="groups">The formula groups, each optionally preceded by a count.</param>
        /// <returns>
        /// A newly allocated <see cref="Molecule">Molecule</see> object.
        /// </returns>
        private static Molecule CreateMolecule(ICollection<string> groups)
        {
            // Each group is parsed and added with its leading count. An empty list yields an empty
            // Molecule.
            Molecule m = new Molecule();
            foreach (string group in groups)
            {
                string formulae;
                ushort count;
                ParseGroup(group, out formulae, out count);
                m.Add(Molecule.Parse(formulae), count);
            }

            return m;
        }

        /// <summary>
        /// A group "2H2O" gives count 2 and formula "H2O", and a group without digits gives count
        /// 1. Counts above the ushort range fail in ushort.Parse.
        /// </summary>
        private static void ParseGroup(string group, out string formula, out ushort count)
        {
            group = group.Trim();
            if (char.IsDigit(group, 0))
            {
                int j = -1;
                for (int k = group.Length, i = 1; i < k; i++)
                {
                    if (!char.IsDigit(group, i))
                    {
                        j = i;
                        break;
                    }
                }

                // A group made only of digits, such as "12", leaves j at -1 and is rejected.
                if (j <= 0)
                {
                    throw new Exception();
                }

                count = ushort.Parse(group.Substring(0, j));
                group = group.Substring(j);
            }
            else
            {
                count = 1;
            }

            // A group that is just "?" names an unknown species and is rejected with that message.
            if (group == "?")
            {
                throw new ApplicationException(IonSpecies.UnknownSpeciesMessage);
            }

            formula = group;
        }

        /// <summary>
        /// This works like the copy in AlternativeIonSpecies. "(2M+Na)+[H2O]" returns "H2O" and
        /// leaves "(2M+Na)", and an expression without a trailing ']' returns null.
        /// </summary>
        private static string TrimNeutralModification(ref string expression)
        {
            expression = expression.Trim();
            if (!expression.EndsWith("]"))
            {
                return null;
            }

            int lastIndex = expression.Length - 1;

            int openSquareBracketIndex =
                Util.StringUtilities.FindMatchingGeneralParenthesis(expression, expression.Length - 1);

            if (openSquareBracketIndex < 7)
            {
                // at least have "(1M+H)+["
                throw new Exception();
            }

            if (expression[openSquareBracketIndex - 1] != '+')
            {
                throw new Exception();
            }

            string m = expression.Substring(openSquareBracketIndex + 1, lastIndex - openSquareBracketIndex - 1);
            expression = expression.Substring(0, openSquareBracketIndex - 1);
            return m;
        }
    }
}
