namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IIonSpeciesDetails
    {      
        /// <summary>
        /// Count of the base molecule in the ion species.
        /// </summary>
        int BaseCount { set; get; }
        string ModifierFormula { set; get; }
        int ModifierCount { set; get; } // the number of time a modifier formula is used
        string NeutralLoss { get; set; }
        int ElectronCount { set; get; }

        /// <summary>
        /// Read-only short formula built from the other properties.
        /// </summary>
        string ShorthandSpeciesFormula { get; }
    }


}
