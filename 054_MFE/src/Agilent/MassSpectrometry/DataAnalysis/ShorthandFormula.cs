/*
 * Builds a compact text label for an ion species from an IIonSpeciesDetails. The label holds the
 * base count and "M", an optional signed modifier in parentheses, a "*" mark, a charge sign taken
 * from the electron count, and a bracketed neutral loss. For example, one base with modifier count
 * -1 of "H" and electron count 1 gives "(M-H)-". Two bases with modifier count 1 of "Na" and
 * electron count -1 give "(2M+Na)+". No modifier with electron count -1 gives "M*+".
 */
using System;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class ShorthandFormula
    {
        public static string Create(IIonSpeciesDetails speciesInfo)
        {
            StringBuilder sb = new StringBuilder();
            // With no base molecules a fixed placeholder is returned and nothing else is appended.
            if (speciesInfo.BaseCount == 0)
            {
                return "(M+?)";
            }

            int modifierCount = speciesInfo.ModifierCount;
            // Parentheses appear only when there is a modifier; the closing one is appended
            // together with the modifier text below.
            if (modifierCount != 0)
            {
                sb.Append("(");
            }

            if (speciesInfo.BaseCount > 1)
            {
                sb.Append(speciesInfo.BaseCount.ToString());
            }
            sb.Append("M");

            if (modifierCount != 0)
            {
                sb.Append(modifierCount > 0 ? "+" : "-");

                string modifier = speciesInfo.ModifierFormula;
                int absCount = Math.Abs(modifierCount);
                if (absCount == 1)
                {
                    sb.AppendFormat("{0})", modifier);
                }
                else
                {
                    // For counts above one, the modifier gets its own parentheses when
                    // Molecule.Parse reports more than one atom, so the count applies to the whole
                    // modifier and not just its first element.
                    Molecule mol = Molecule.Parse(modifier);
                    if (mol.AtomCount > 1)
                    {
                        sb.AppendFormat("{0}({1}))", absCount, modifier);
                    }
                    else
                    {
                        sb.AppendFormat("{0}{1})", absCount, modifier);
                    }
                }
            }

            int electronCount = speciesInfo.ElectronCount;
            // An odd electron count with no modifier adds "*"; an even count, or any count with a
            // modifier, adds nothing here.
            if (modifierCount == 0 && electronCount != 0 && Math.Abs(electronCount) % 2 > 0)
            {
                sb.Append("*");
            }

            // The electron count is inverted into a charge: positive counts print "-" and negative
            // counts print "+". A magnitude above one follows the sign, so -2 gives "+2", and zero
            // appends nothing.
            if (Math.Abs(electronCount) == 1)
            {
                sb.Append(electronCount > 0 ? "-" : "+");
            }
            else if (electronCount > 0)
            {
                sb.AppendFormat("-{0}", electronCount);
            }
            else if (electronCount < 0)
            {
                sb.AppendFormat("+{0}", Math.Abs(electronCount));
            }

            // Any non-empty loss is appended as "[-loss]"; for example, "H2O" gives "[-H2O]".
            if (speciesInfo.NeutralLoss != string.Empty)
            {
                sb.AppendFormat("[-{0}]", speciesInfo.NeutralLoss);
            }

            return sb.ToString();
        }
    }
}
