/*
 * Maps a formula generation rule set to its element limits object, passing the mass isotope choice
 * through; unlisted rule values give null.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace CompositionCalculatorEngine
{
    public class ChemicalElementLimitsFactory
    {
        public static IChemicalElementLimits ChemicalElementLimits(
            MassIsotopeChoice massChoice, FormulaGenerationRules rules)
        {
            switch(rules)
            {
                case FormulaGenerationRules.B0201:
                    return new B0201Limits(massChoice);
                case FormulaGenerationRules.Permissive:
                    return new PermissiveLimits(massChoice);
            }
            return null;
        }
    }
}
