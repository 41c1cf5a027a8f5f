/*
 * Describes an ion species by base, modifier, neutral loss and electron counts;
 * ShorthandFormula.Create builds its string from these.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IIonSpeciesDetails
    {
        int BaseCount { get; set; }

        string ModifierFormula { get; set; }

        Int32 ModifierCount { get; set; }
        
        string NeutralLoss { get; set; }

        int ElectronCount { get; set; }

        string ShorthandSpeciesFormula { get; }
    }
}
