using System;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Results returned from a library search
    /// </summary>
    public interface ISpectralLibrarySearchHit : System.ICloneable
    {
        /// <summary>
        /// Indicates the ionization polarity of the mz of interest that was acquired
        /// </summary>
        IonPolarity IonPolarity { get; set; }

        /// <summary>
        /// Indicates the type of data that was acquired
        /// </summary>
        MSScanType MSScanType { get; set; }

        /// <summary>
        /// The mz used to perform the search.  This could be the parent mz if this was an MS/MS
        /// search.  The mz could be set if a Mfe (Molecular Feature Extractor) or FML 
        /// (Find Molecules) algorithm was performed.
        /// </summary>
        double MzOfInterest { get; set; }

        /// <summary>
        /// The library spectrum for the hit.
        /// </summary>
        ISpectrum LibrarySpectrum { get; }

        /// <summary>
        /// Identifies the source library entry from which this hit originated.
        /// </summary>
        long ID { get; set; }

        /// <summary>
        /// Indicates that this hit was selected as the best hit.  Only one hit should be 
        /// marked as the best hit for each compound hit list returned.  
        /// </summary>
        bool Best { get; set; }

        /// <summary>
        /// The compound name.
        /// </summary>
        string CompoundName { get; set; }

        /// <summary>
        /// The molecular formula.  Formula will be empty if this is a molecule
        /// feature search.
        /// </summary>
        string Formula { get; set; }

        /// <summary>
        ///  The monoisotopic molecular weight.  Moleular weight will be zero if this is a molecule
        ///  feature search.
        /// </summary>
        double MolecularWeight { get; set; }

        /// <summary>
        /// The expected retention time, which may be predicted off-line or determined during analysis.
        /// This can be used for filtering out unlikely identifications based on expected retention time
        /// vs measured retention time
        /// </summary>
        double RetentionTime { get; set; }

        /// <summary>
        /// The compound CAS ID.
        /// </summary>
        string CasId { get; set; }

        /// <summary>
        /// The compound HMP ID.
        /// </summary>
        string HmpId { get; set; }

        /// <summary>
        /// The compound KEGG ID.
        /// </summary>
        string KeggId { get; set; }

        /// <summary>
        /// The compound LIPID ID.
        /// </summary>
        string LipidId { get; set; }

        /// <summary>
        /// The compound METLIN ID.
        /// </summary>
        string MetlinId { get; set; }

        /// <summary>
        /// Indicates that this hit is highlighted.
        /// </summary>
        bool Highlighted { get; set; }

        /// <summary>
        ///  Path to the library from which the hit was obtained
        /// </summary>
        string LibraryPath { get; set; }

        /// <summary>
        /// Structure of the compound (in the form returned by the search engine)
        /// </summary>
        string Structure { get; set; }

        /// <summary>
        /// The match factor.  This value is returned by the thomson library
        /// to indicate how good a match was found in the library for the
        /// query spectrum.
        /// </summary>
        double MatchFactor { get; set; }

        /// <summary>
        /// Forward score of the match hit.
        /// </summary>
        double ForwardScore { get; set; }

        /// <summary>
        /// Reverse score of the match hit.
        /// </summary>
        double ReverseScore { get; set; }

        /// <summary>
        /// The collision energy
        /// </summary> 
        double CollisionEnergy { get; set; }

        /// <summary>
        /// The Fragmentor Voltage oe the source
        /// </summary> 
        double FragmentorVoltage { get; set; }

        /// <summary>
        /// The instrument type used to obtain the spectrum
        /// </summary> 
        string InstrumentType { get; set; }

        /// <summary>
        /// The spectrum that was searched
        /// </summary>
        ISpectrum TargetSpectrum { get; }

        /// <summary>
        /// Notes included with the hit 
        /// </summary> 
        string Notes { get; set; }

        /// <summary>
        /// The spectral library search ion species that produced this match
        /// </summary> 
        string IonSpecies { get; set; }

        /// <summary>
        /// Flags indicating hit attributes, for example indicate a noise hit or INTERNAL STANDARD etc
        /// </summary> 
        string HitFlags { get; set; }

        /// <summary>
        /// Retention index from GCMS search
        /// </summary>
        double RetentionIndex { get; set; }

        /// <summary>
        /// Retention index from GCMS library
        /// </summary>
        double RetentionIndexLib { get; set; }  

    }
}
