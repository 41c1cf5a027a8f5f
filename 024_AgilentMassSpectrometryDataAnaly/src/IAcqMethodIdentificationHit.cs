namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// interface for IAcqMethodIdentificationHit 
    /// </summary>
    public interface IAcqMethodIdentificationHit {
        /// <summary>
        /// The owning results match this against the hitID argument of SetAsBest and
        /// SetHighlightedHit, so hits sharing an ID cannot be told apart by those calls.
        /// </summary>
        long ID {
            get;
            set;
        }
        /// <summary>
        /// gets / sets best flag of IAcqMethodIdentificationHit
        /// </summary>
        bool Best {
            // The results interface documents ClearBestFlags as resetting this on every hit and
            // SetAsBest as setting it on one, which GetBest then returns.
            get;
            set;
        }
        /// <summary>
        /// gets / sets compound name of IAcqMethodIdentificationHit
        /// </summary>
        string CompoundName {
            get;
            set;
        }
        /// <summary>
        /// gets / sets CAS ID of IAcqMethodIdentificationHit
        /// </summary>
        string CasId { get; set;}
        /// <summary>
        /// gets / sets collision energy of IAcqMethodIdentificationHit
        /// </summary>
        double CollisionEnergy {get; set;}
        /// <summary>
        /// gets / sets fragmentor voltage of IAcqMethodIdentificationHit
        /// </summary>
        double FragmentorVoltage { get; set;}
        /// <summary>
        /// gets / sets high light flag of IAcqMethodIdentificationHit
        /// </summary>
        bool Highlighted { get; set;}
        /// <summary>
        /// gets / sets ion polarity of IAcqMethodIdentificationHit
        /// </summary>
        IonPolarity IonPolarity {get; set;}
        /// <summary>
        /// gets / sets MS scan type of IAcqMethodIdentificationHit
        /// </summary>
        MSScanType MSScanType { get; set;}
        /// <summary>
        /// gets / sets precursor Ion of IAcqMethodIdentificationHit
        /// </summary>
        double PrecursorIon { get; set;}
        /// <summary>
        /// gets / sets product ion of IAcqMethodIdentificationHit
        /// </summary>
        double ProductIon { get; set;}
        /// <summary>
        /// gets / sets match score of IAcqMethodIdentificationHit
        /// </summary>
        double MatchScore { get; set;}
    }
}
