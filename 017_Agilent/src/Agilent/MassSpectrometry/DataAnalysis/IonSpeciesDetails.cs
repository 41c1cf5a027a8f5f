using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Plain ion species description (old style): base count, a modifier formula with its signed
    /// count, a neutral loss and the electron count.
    /// </summary>
    public class IonSpeciesDetails : IIonSpeciesDetails
    {
        public IonSpeciesDetails()
        {
            BaseCount = 1;
            ModifierFormula = string.Empty;
            NeutralLoss = string.Empty;
        }

        /// <param name="protonModifier">true: the modifier is a proton (H)</param>
        public IonSpeciesDetails(int baseCount, int modifierCount, int electronCount, string neutralLoss, bool protonModifier)
        {
            BaseCount = baseCount;
            ModifierCount = modifierCount;
            ElectronCount = electronCount;
            NeutralLoss = neutralLoss;
            ModifierFormula = protonModifier ? "H" : string.Empty;
        }

        public int BaseCount { get; set; }

        public string ModifierFormula { get; set; }

        public Int32 ModifierCount { get; set; }

        public string NeutralLoss { get; set; }

        public int ElectronCount { get; set; }

        public string ShorthandSpeciesFormula
        {
            get { return ShorthandFormula.Create(this); }
        }
    }
}
