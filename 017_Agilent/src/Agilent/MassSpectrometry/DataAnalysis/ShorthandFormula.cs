using System;
using System.Linq;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Utilities assoicated with the ShorthandFormula specified in Biochemistry.
    /// </summary>
    public class ShorthandFormula
    {
        /// <summary>
        /// Creates and returns a shorthand formula based upon the supplied species info.
        /// </summary>
        /// <param name="speciesInfo"></param>
        /// <returns></returns>
        public static string Create(IIonSpeciesDetails speciesInfo)
        {
            StringBuilder sb = new StringBuilder();

            // A species with no base molecule is written as the fixed placeholder "(M+?)"; nothing
            // else is appended, so charge and neutral loss are not shown.
            if (speciesInfo.BaseCount == 0) { return "(M+?)"; }

            // Open parenthesis when there is a modifier
            int modifierCount = speciesInfo.ModifierCount;

            // The parenthesis opens only when a modifier exists, and every modifier branch below
            // closes it, so "M" alone carries no brackets. Example: BaseCount 2, no modifier, one
            // electron removed gives "2M+".
            if (modifierCount != 0)
            {
                sb.Append("(");
            }

            // Number of bases
            if (speciesInfo.BaseCount > 1)
            {
                // A single base is written as bare "M", never "1M".
                sb.Append(speciesInfo.BaseCount.ToString());
            }

            // Base
            sb.Append("M");

            // Ion Modifier
            if (modifierCount != 0)
            {
                if (modifierCount > 0)
                {
                    sb.Append("+");
                }
                else if (modifierCount < 0)
                {
                    sb.Append("-");
                }

                // The modifier formula is written without a sign; the direction comes from the
                // sign of ModifierCount alone.
                string modfier = speciesInfo.ModifierFormula;
                int absCount = Math.Abs(modifierCount);
                // A count of one is written without a multiplier, e.g. "(M+H)".
                if (absCount == 1)
                {
                    sb.AppendFormat("{0})", modfier);
                }
                else
                {
                    // A formula already containing "+" is written as is, with no multiplier, so
                    // the count is dropped from the text.
                    if (!modfier.Contains("+"))
                    {
                        Molecule m = Molecule.Parse(modfier);
                        int modifierMolecAtomCount = m.AtomCount;
                        // Multi-atom modifiers get their own parentheses so the multiplier covers
                        // the whole group: count 2 of H2O gives "(M+2(H2O))", while count 2 of Na
                        // gives "(M+2Na)".
                        if (modifierMolecAtomCount > 1)
                        {
                            sb.AppendFormat("{0}({1}))", absCount, modfier);
                        }
                        else
                        {
                            sb.AppendFormat("{0}{1})", absCount, modfier);
                        }
                    }
                    else
                    {
                        sb.AppendFormat("{0})", modfier);
                    }
                }
            }

            // Electron count
            int electronCount = speciesInfo.ElectronCount;
            // A positive ElectronCount is written as "-" and a negative one as "+", so removing
            // one electron from "(M+H)" gives "(M+H)+". Magnitudes above one carry the number,
            // e.g. -2 gives "+2".
            if (Math.Abs(electronCount) == 1)
            {
                if (electronCount > 0)
                {
                    sb.Append("-");
                }
                else
                {
                    sb.Append("+");
                }
            }
            else if (electronCount > 0)
            {
                sb.AppendFormat("-{0}", electronCount);
            }
            else if (electronCount < 0)
            {
                sb.AppendFormat("+{0}", Math.Abs(electronCount));
            }

            // Neutral loss
            if (speciesInfo.NeutralLoss != string.Empty)
            {
                // The neutral loss is appended in square brackets after the charge, e.g. "[-H2O]".
                // Only an exactly empty string skips it; a null value is not caught by this test.
                sb.AppendFormat("[-{0}]", speciesInfo.NeutralLoss);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Parses the supplied format and returns the extracted IonSpeciesDetails info.  z is supplied
        /// separately...
        /// </summary>
        /// <param name="QualFormat">The format to be parsed.  Example: Mp+H202</param>
        /// <param name="z">The charge on the species to be created.</param>
        /// <returns>based on the parse species characteristics.</returns>
        public static IModificationSpecies Parse(string QualFormat, int z)
        {
            string s1;
            string s2;
            byte baseMix;
            // The parse fills the base mix and two formula strings, which become the charge
            // carriers for the given charge z.
            BasicTypes.QualSpeciesExpressionUtilities.Parse(QualFormat, out baseMix, out s1, out s2);
            BasicTypes.ModificationUnitCollection artificialCarriers = BasicTypes.ModificationSpecies.CreateChargeCarrier(z, s1, s2);

            return new BasicTypes.ModificationSpecies(baseMix, artificialCarriers);
        }
    }
}
