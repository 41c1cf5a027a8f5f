using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.MassHunter
{
    /// <summary>
    /// Maintains Chemical system data required for elemental composition determination
    /// By using these settings, the software knows:
    /// what elements are to be considered,
    /// what are reactant gases,
    /// constraints on modifiers, etc.
    /// </summary>
    public interface IChemicalAndIonizationParameters
    {
        /// <summary>
        /// Upper limit of charge for ion species for which formula
        /// is to be calculated. For example, (Mass+H)1+, (Mass+CH3)1+ are
        /// 1+ ion species.  Usually this would be set at 1, unless there is an
        /// expectation of higher charges (example process, an alternative ion / mob method
        /// has identified higher charged precursors...)
        /// For large molecule like proteins/peptides, this will be at 2/3.
        /// </summary>
        byte MaxChargeCount { get; set; }

        /// <summary>
        /// Minimum charge count to report.
        /// Lets say, if the data contains 1+, 2+ and 3+ peaks, but this is set at 2, the
        /// reported result would only include 2+ and 3+ peaks.
        /// </summary>
        byte MinChargeCountToReport
        { get; set; }

        /// <summary>
        /// Flag to specify if (M+H)1+, (M+NH4)1+ or (M+Na)1+, etc (singly charged
        /// species) should be assigned singly charged and not as an (m + H2S/C2)+2
        /// [1st Isotope Species] or (m + C3)+3[4th Isotope Species].
        /// </summary>
        bool AssignSingletZ1 { get; set; }

        /// <summary>
        /// This defines the source of isotope pattern info.
        /// </summary>
        IsotopeCharacteristics IsotopeCharacteristics { get; set; }

        /// <summary>
        /// List of neutral molecules
        /// </summary>
        IList<string> NeutralModifications { get; set; }

        /// <summary>
        /// List of positive ions to be considered
        /// </summary>
        IIonSpeciesGroupingRules IonSpeciesGroupingRulesPositive { get; }

        /// <summary>
        /// List of negative ions to be considered
        /// </summary>
        IIonSpeciesGroupingRules IonSpeciesGroupingRulesNegative { get; }

        /// <summary>
        /// The target masses to be searched for.
        /// </summary>
        ITargetedMassList TargetedMassList { get; }
    }

    /// <summary>
    /// Rules for one polarity, giving the allowed charge carriers.
    /// </summary>
    public interface IIonSpeciesGroupingRules
    {
        /// <summary>
        /// list of possible charge carriers with their corresponding charges. eg H+, Na+, etc.
        /// </summary>
        IList<UnitChargeCarrier> ChargeCarrierList { get; set; }

        /// <summary>
        /// used for sorting ChargeCarrierList
        /// </summary>
        string DefaultUnitCharge { get; set; }
    }

    /// <summary>
    /// Describes the isotopic envelope modelling approach used...
    /// </summary>
    public enum IsotopeCharacteristics
    {
        /// <summary>
        /// Values are fixed explicitly, starting at zero, and differ from the Mfe IsotopeCharacter
        /// numbering.
        /// </summary>
        Averagine = 0x00,
        CommonCompound = 0x01,
        AllElements = 0x02,
        Glycan = 0x03,
        Biological = 0x04
    }
}
