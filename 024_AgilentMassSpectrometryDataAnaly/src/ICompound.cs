/*
 * Declares the record for one found compound. It gathers retention, mass, area, height and volume
 * together with identification data from database, library, formula-generation, target and
 * bio-match searches, purity measures, CCS and fragment-ion confirmation. Most members are
 * settable; the read-only ones are differences, flags and labels that have no setter.
 * Per-algorithm details are stored and fetched by the algorithm's System.Type, and two
 * UpdateFromResults overloads refresh the record from its results.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// ICompound
    /// </summary>
    public interface ICompound : IResultAttributeDefinitions, IResultAttributes, IDelayTimeContainer
    {
        double Abundance { get; set; }

        string AlgorithmName { get; set; }

        double Area { get; set; }

        double BasePeakMz { get; set; }

        string BioMatchDescription { get; set; }

        /// <summary>
        /// The bio-match delta is held three ways, as BioMatchDeltaMass, BioMatchDeltaMassDa and
        /// BioMatchDeltaPPM, and each has its own setter; nothing in this interface ties them
        /// together.
        /// </summary>
        double BioMatchDeltaMass { get; set; }

        double BioMatchDeltaMassDa { get; set; }

        double BioMatchDeltaPPM { get; set; }

        int BioMatchHitCount { get; set; }

        string CasId { get; set; }

        int CommonHitCount { get; set; }

        string CompoundName { get; set; }

        int CompoundNumber { get; set; }


        int CpdsInGroup { get; set; }

        string DataFileName { get; set; }


        double DbMatchScore { get; set; }

        /// <summary>
        /// Difference and the other Difference members below, including the relative forms and
        /// RetentionTimeDifference, declare only a getter. DiffCCS, DiffCCSPercent and
        /// RetentionIndexDiff, by contrast, are settable.
        /// </summary>
        double Difference { get; }

        string DigestEnzyme { get; set; }

        double EndTime { get; set; }

        double FragmentorVoltage { get; set; }

        double GeneratedFormulaMass { get; set; }

        double GeneratedFormulaScore { get; set; }

        double GeneratedMassDifference { get; }

        string GeneratedMolecularFormula { get; set; }


        string GlycanTagType { get; set; }

        int GroupNumber { get; set; }

        double Height { get; set; }

        int HitCount { get; set; }

        string HmpId { get; set; }

        string IdentificationTechniques { get; set; }

        string IdentificationTechniqueBest { get; set; }


        int IonCount { get; set; }

        IonPolarity IonPolarity { get; set; }

        bool IsIdentified { get;  }

        string KeggId { get; set; }

        string Label { get; }

        double LibSearchScore { get; set; }

        string Links { get; set; }

        string LipidId { get; set; }

        string Location { get; set; }

        double Mass { get; set; }

        double MassStdDev { get; set; }

        /// <summary>
        /// MatchScore is an int, while DbMatchScore, LibSearchScore and TgtMatchScore are doubles.
        /// </summary>
        int MatchScore { get; set; }

        int MaxZ { get; set; }

        double MergedHitOverallScore { get; set; }

        int MinZ { get; set; }

        string MissedCleavages { get; set; }

        string Modifications { get; set; }

        bool ModifiedByUser { get; set; }

        string MPPID { get; set; }

        string NCBIID { get; set; }

        string Notes { get; set; }

        int NumMSMSSpectra { get; set; }

        string PredictedModifications { get; set; }

        string PrimaryBase { get; set; }

        string PrimaryNote { get; set; }

        /// <summary>
        /// Purity is given for each of ADC, EICTIC, UVA, UVB, UVC, TIC and TWC, each as a percent
        /// by area and a percent by height. These sit alongside PurityValue, PurityResult and
        /// PurityComments.
        /// </summary>
        double PurityByADCPctArea { get; set; }

        double PurityByADCPctHeight { get; set; }

        double PurityByEICTICPctArea { get; set; }

        double PurityByEICTICPctHeight { get; set; }

        double PurityByUVAPctArea { get; set; }

        double PurityByUVAPctHeight { get; set; }

        double PurityByUVBPctArea { get; set; }

        double PurityByUVBPctHeight { get; set; }

        double PurityByUVCPctArea { get; set; }

        double PurityByUVCPctHeight { get; set; }

        double PurityByTICPctArea { get; set; }

        double PurityByTICPctHeight { get; set; }

        double PurityByTWCPctArea { get; set; }

        double PurityByTWCPctHeight { get; set; }

        string PurityComments { get; set; }

        SamplePurityResult PurityResult { get; set; }

        double PurityValue { get; set; }

        string ReferenceMolecularFormula { get; set; }

        double ReferenceMass { get; set; }

        double ReferenceMassDifference { get; }

        double ReferenceRetentionTime { get; set; }

        double RelativeDifference { get; }

        double RelativeGeneratedMassDifference { get; }

        double RelativeReferenceMassDifference { get; }

        double RelativeVolumePct { get; set; }

        double RetentionTimeDifference { get; }

        double RetentionTime { get; set; }

        bool SaturationWarning { get; set; }

        string Sequence { get; set; }

        string SequenceName { get; set; }

        string SequenceType { get; set; }

        double SignificantIonMz { get; set; }

        string SummaryMolecularFormula { get; set; }

        double StartTime { get; set; }

        string SwissProtID { get; set; }

        double TargetFormulaMass { get; set; }

        double TargetMassMatch { get; set; }

        string TargetMolecularFormula { get; set; }

        string TgtFlagBioString { get; set; }

        string TgtFlagString { get; set; }

        /// <summary>
        /// TgtFlagSeverity is settable as an enum, while TgtFlagSeverityString has only a getter.
        /// </summary>
        TgtFlagSeverity TgtFlagSeverity { get; set; }

        string TgtFlagSeverityString { get; }

        double TgtMatchScore { get; set; }

        /// <summary>
        /// TgtMfgHit and TgtMfgScoreChange are read-only, unlike the settable target score and
        /// retention time.
        /// </summary>
        int TgtMfgHit { get; }

        double TgtMfgScoreChange { get; }

        
        double TgtRetentionTime { get; set; }


        double TgtRetentionTimeDifference { get; }

        double Uncertainty { get; set; }

        double Significance { get; set; }

        int UniqueHitCount { get; set; }

        double Volume { get; set; }

        double Width { get; set; }

        int ZCount { get; set; }

        /// <summary>
        /// The spectral db compound identifier
        /// </summary>
        int AgilentId { get; set; }

        /// <summary>
        /// The contextual database identifier
        /// </summary>
        int CompoundId { get; set; }

        /// <summary>
        /// The MetLin id.
        /// </summary>
        string MetlinId { get; set; }

        double ProductIonMz { get; set; }


        double CollisionEnergy { get; set; }


        double AverageMass { get; set; }


        double QualityScore { get; set; }


        double QualityBioScore { get; set; }

        /// <summary>
        /// The fragment-ion members hold the source, the specified and confirmed counts, the
        /// confirmed percentage and notes; HasFragIonConfirmationResults is the only read-only one
        /// among them.
        /// </summary>
        FragmentIonSource FragmentIonsSource { get; set; }

        Int32 FragmentIonsSpecified { get; set; }

        Int32 FragmentIonsConfirmed { get; set; }

        Double FragmentIonsConfirmedPercent { get; set; }

        String FragmentIonsNotes { get; set; }

        Boolean HasFragIonConfirmationResults { get; }



        Double AvgColeutionScore { get; set; }
        Double FragAbundanceRatioScore { get; set; }
        Double FragMassDiff { get; set; }

        /// <summary>
        /// Targets from target list
        /// </summary>
        int TargetID { get; set; }

        /// <summary>
        /// ms related columns
        /// </summary>
        double DriftTime { get; set; }

        /// <summary>
        /// CCS is held with ReferenceCCS and the two difference forms DiffCCS and DiffCCSPercent,
        /// all settable, so this interface stores the differences rather than deriving them.
        /// </summary>
        double CCS { get; set; }

        double ReferenceCCS { get; set; }

        double DiffCCS { get; set; }

        double DiffCCSPercent { get; set; }

        string MassType { get; set; }

        /// <summary>
        /// UseInRelativeQuant sits with RelativeQuantArea, RelativeQuantHeight and
        /// RelativeQuantVolume, each independently settable.
        /// </summary>
        bool UseInRelativeQuant { get; set; }

        double RelativeQuantArea { get; set; }

        double RelativeQuantHeight { get; set; }

        double RelativeQuantVolume { get; set; }

        double MSArea { get; set; }

        double MSHeight { get; set; }

        int MatchedMSMSIons { get; set; }
        double FDR { get; set; }

        double AreaGlycan { get; set; }

        double RelativeQuantAreaGlycan { get; set; }

        /// <summary>
        /// RetentionIndex, RetentionIndexLib, RetentionIndexDiff and RetentionIndexDiffPercent are
        /// all settable, so the difference and percentage are stored values here.
        /// </summary>
        double RetentionIndex { get; set; }
        double RetentionIndexLib { get; set; }

        double RetentionIndexDiff { get; set; }

        double RetentionIndexDiffPercent { get; set; }

        string HitFlags { get; set; }

        bool IsFbFOligonucleotide { get; set; }

        /// <summary>
        /// Creates a new instance of this class that is a deep copy of the current one.
        /// </summary>
        /// <returns>The new instance.</returns>
        new ICompound Clone();


        /// <summary>
        /// get or set which algorithm was used to generate this ICompound
        /// </summary>
        CpdMiningAlgorithm CpdMiningAlgorithm { get; set; }

        /// <summary>
        /// Has a setter, so the result list a compound refers to can be replaced after creation.
        /// </summary>
        IResultList ResultList { get; set; }

        /// <summary>
        /// Gets a value indicating whether or not the adduct (used in location) is a known adduct
        /// </summary>
        bool HasKnownMass { get; }

        /// <summary>
        /// Gets a value indicating whether the adduct can be searched in the database 
        /// </summary>
        bool HasSearchableFormula { get;  }
        IList<ICpdDetails> CpdDetailsList { get; }
 
        /// <summary>
        /// Stores details under an algorithm's System.Type, so details from different algorithms
        /// can sit on one compound. GetCpdDetails reads them back by the same Type, and
        /// GetFindCompoundAlgorithmTypes returns a List&lt;Type&gt;.
        /// </summary>
        void SetCpdDetails(Type algorithmType, ICpdDetails cpdDetails);

        ICpdDetails GetCpdDetails(Type algorithmType);

        List<Type> GetFindCompoundAlgorithmTypes();

        CpdSpectralTypes CpdSpectralTypes { get; set; }

        /// <summary>
        /// Updates the ICompound from correspondinfg IResults if there is anything
        /// in the IResults that is missing from the ICompound, for example, if IResults has a
        /// SingleTarget object, then all Confirmation Flags.
        /// </summary>
        void UpdateFromResults();

        /// <summary>
        /// Overload that also takes the overall ID score choice and whether the best hit was chosen
        /// manually.
        /// </summary>
        void UpdateFromResults(OverallIDScoreChoice overallIDScoreChoice, bool bestSelectedManually);
    }

}
