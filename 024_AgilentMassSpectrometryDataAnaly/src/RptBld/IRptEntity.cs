using System;

namespace Agilent.MassSpectrometry.DataAnalysis.RptBld
{
	/// <summary>
	/// Interface to represent an analysis entity, a potential report source object.
	/// </summary>
	public interface IRptEntity
	{
		/// <summary>
		/// Property to store the analysis entity IDispDataObject (if any).
		/// </summary>
		IDataItem DataItem
		{
			get; set;
		}

		/// <summary>
		/// Reference back to the source data object
		/// </summary>
		int DataItemID
		{
			get;
		}
		/// <summary>
		/// A text description of the entity.
		/// </summary>
		string Description
		{
			get;set;
		}

		/// <summary>
		/// Identifies this entity; settable, unlike DataItemID.
		/// </summary>
		int EntityID
		{
			get;set;
		}
		/// <summary>
		/// Represent how this object should be interpreted.
		/// </summary>
		RptEntityType EntityType
		{
			get; set;
		}

		/// <summary>
		/// Whether or not this entity can be used as a source for extended
		/// compound entity data.
		/// </summary>
		bool IsCpdSource
		{
			get;
			set;
		}

		/// <summary>
		/// Used to look up the Sample if this is a compound type.
		/// </summary>
		int? SampleEntityID
		{
			get;
			set;
		}

		/// <summary>
		/// Returns a copy of this entity as an IRptEntity.
		/// </summary>
		IRptEntity Clone();
	}

	/// <summary>
	/// An RptEntityChrom is for any compound's extracted Chromatogram or Compound Result
	/// </summary>
	public interface IRptEntityChrom : IRptEntity
	{
		/// <summary>
		/// IF this is a compound's Chrom for Compound Result 
		/// </summary>
		IRptEntityCpd CompoundEntity { get;set; }

		/// <summary>
		/// Retained for old XML reading compatibility.
		/// </summary>
		int? CompoundID { get; }

		/// <summary>
		/// If this is a compound's Chrom for Compound Result, 
		/// uses this retention time for that compound, may or may not be same as peak's RT.
		/// </summary>
		double? CpdRt { get;set; }

		/// <summary>
        /// The end retention time for the compound.
        /// </summary>
        double? CpdRtEnd { get; set; }

		/// <summary>
        /// The start retention time for the compound.
		/// </summary>
        double? CpdRtStart { get; set; }

		/// <summary>
        /// The ID of the source chromatogram.
		/// </summary>
        int? SourceChromID { get; set; }

		/// <summary>
        /// The ID of the source chromatogram peak.
		/// </summary>
        int? SourceChromPeakID { get; set; }

		/// <summary>
		/// Chromatogram M/z from which this entity was extracted.
		/// This may be useful for sorting etc.
		/// The chromatograms may or may not be narrow EIC's
		/// </summary>
		double? EicMz { get; set; }

		/// <summary>
		/// Used to indicate whether chromatogram is any MS spectrum type
		/// </summary>
		bool IsAnyMs
		{
			get;
		}

		/// <summary>
		/// If this chromatogram was extracted with a precursor M/z, 
		/// in MS/MS, UV|Vis...etc mode with some fragmentor voltage,
		/// this means the fragment is a confirmed for confirmed 'fragments'.
		/// </summary>
		bool IsConfirmedFragment { get;set; }

		/// <summary>
		/// Used to indicate whether chromatogram is MSMS with a precursor
		/// </summary>
		bool IsMsMs
		{
			get;
		}

		/// <summary>
		/// if this chrom was used to extract a peak that was used to make a spectrum some
		/// where else. Only meaningful for a IE entity.
		/// </summary>
		bool IsPeakSpectrumSource { get;set; }

		/// <summary>
		/// Is this a reference compound or confirmed 'fragment' source chromatogram.
		/// </summary>
		bool IsReferenceFragment { get;set; }
		
		/// <summary>
		/// Used to indicate whether chromatogram is UV.
		/// if(!this.IsAnyMS) then assume UV
		/// </summary>
		bool IsUv
		{
			get;
		}

		/// <summary>
		/// The peak list for spectral stitching.
		/// </summary>
		IRptEntity[] PeakList
		{
			get; set;
		}
		/// <summary>
		/// Describes what this particular chromatogram contains.
		/// </summary>
		RptEntityTypeChrom SubType
		{
			get;set;
		}

		/// <summary>
		/// Gets the chromatogram this entity references as a context.
		/// </summary>
		IFXData Chromatogram
		{
			get;
		}
	}
	/// <summary>
	/// interface for a ChromPeakRptEntity
	/// </summary>
	public interface IRptEntityChromPeak : IRptEntityPeak, IRptEntity
	{
		/// <summary>
		/// True if this peak was used to extract a spectrum.
		/// </summary>
		bool? IsSpectrumSource
		{
			get;set;
		}
	}

	/// <summary>
	/// report entity holding spectral combined IIons groups info
	/// </summary>
	public interface IRptEntityCoelutionIon : IRptEntity
	{
		/// <summary>
		/// Contains IDResult info for an IIon
		/// </summary>
		IIdentificationResults ChromPeakInfoPerFragIon
		{
			get;
			set;
		}
        /// <summary>
        /// Compound ID
        /// </summary>
		int? CpdID
		{
			get;
			set;
		}
	}

	/// <summary>
	/// report entity holding combined libspec spec hit results
	/// </summary>
	public interface IRptEntityCombinedID : IRptEntity
	{
		/// <summary>
		/// Simple lib hit or a frag Ions matching library spec result
		/// </summary>
		IMergedIDHitPlus MergedIDHitPlus
		{
			get;
			set;
		}
        /// <summary>
        /// Compound ID
        /// </summary>
		int? CpdID
		{
			get;
			set;
		}
        /// <summary>
        /// Spec ID
        /// </summary>
		int? SpecID
		{
			get;
			set;
		}
        /// <summary>
        /// Search type for Save Load ID Results is a valid MS
        /// </summary>
		bool HasMsLibMatch
		{
			get;
			set;
		}
        /// <summary>
        /// Search type for Save Load ID Results is a valid MSMS
        /// </summary>
		bool HasFragMsLibMatch
		{
			get;
			set;
		}

	}

	/// <summary>
	/// An IRptEntity compound which makes it possible to access most everything
	/// about a compound useful for reporting.
	/// </summary>
	public interface IRptEntityCpd : IRptEntity
	{
        /// <summary>
        /// The compound this entity represents, not just a reference to it
        /// </summary>
		ICompound Compound { get; }
        /// <summary>
        /// Used when checking if extended results object exist for the cpd result table
        /// </summary>
		bool? HasIdMatch
		{
			get;
			set;
		}
        /// <summary>
        /// Compound formula
        /// </summary>
		string Structure
		{
			get;
			set;
		}
        /// <summary>
        /// Loaded IRange or mass range of the that the Cpd was found in, used for tSVM algorithms
        /// </summary>
		IRange EvidenceIonMzRange
		{
			get;
			set;
		}
        /// <summary>
        /// Does the cpd have precursor mz? or straight hit deconvolution? (used for easy access with ansters)
        /// </summary>
        bool? FromHighestPeak
        {
            get;
            set;
        }
        /// <summary>
        /// The ID of the source chromatogram.
        /// </summary>
        int? SourceChromID
        {
            get;
            set;
        }
        /// <summary>
        /// The ID of the source chromatogram peak.
        /// </summary>
        int? SourceChromPeakID
        {
            get;
            set;
        }                    
        /// <summary>
        /// The ID of the source deconvoluted spectrum.
        /// </summary>
        int? SourceDeconSpecID
        {
            get;
            set;
        }
        /// <summary>
        /// The ID of the source deconvoluted spectrum peak.
        /// </summary>
        int? SourceDeconSpecPeakID
        {
            get;
            set;
        }
        /// <summary>
        /// A compound may have many different data types associated with it
        /// , such as chromatograms and spectra.
        /// </summary>
		IRptEntity[] ChildEntities
		{
			get; set;
		}

        /// <summary>
        /// Gets the extended information objects that are available for this
        /// compound.
        /// </summary>
        System.Type[] MiningAlgorithmTypes
        {
            get;
        }
    }

	/// <summary>
	/// interface for a deconvoluted spec
	/// </summary>
	public interface IRptEntityDeconSpec : IRptEntitySpec
	{
		/// <summary>
		/// The largest m/z  common for all deconv info
		/// </summary>
		double? CpdMassEnd
		{
			get;set;
		}

		/// <summary>
		/// The smallest m/z common for all deconv info
		/// </summary>
		double? CpdMassStart
		{
			get;set;
		}

		/// <summary>
		/// The the data.SpecID possibly retained for un reported lazy loading
		/// </summary>
		int? SourceSpecID
		{
			get;set;
		}
	}
	/// <summary>
	/// interface for an evidence ion species used to select an ion in Library Ion ID
	/// </summary>
	public interface IRptEntityEvidenceIonSpecies : IRptEntity
	{
		/// <summary>
		/// Order column data, of the list if a result of a descending abudance sort
		/// </summary>
		int? AbundanceOrder
		{
			get;set;
		}
        /// <summary>
        /// Compound IDs
        /// </summary>
		int? CpdID
		{
			get;set;
		}
		/// <summary>
		/// The ion species used to create this object
		/// </summary>
		ISpecies IonSpecies
		{
			get;set;
		}
		/// <summary>
		/// Order column data, of the list if a result of a descending mf order sort
		/// </summary>
		int? MzOrder
		{
			get;set;
		}
		/// <summary>
		/// Order column data, of the list if a result of a descending lib score order sort
		/// </summary>
		int? ScoreOrder
		{
			get;set;
		}
		/// <summary>
		/// order collum data of the list if a result of a ascending product ion name list
		/// </summary>
		int? ProdIonNameOrder
		{
			get;set;
		}
	}
	/// <summary>
	/// Interface for a RptEntityHistograms
	/// </summary>
	public interface IRptEntityHistogram : IRptEntity
	{
		/// <summary>
		/// Chart A,B,C,D
		/// </summary>
		string HistogramName
		{
			get;set;
		}
        /// <summary>
        /// Sample ID
        /// </summary>
		int? SampleID
		{
			get;set;
		}
	}

	/// <summary>
	/// report entity holding ID results for an IIon
	/// </summary>
	public interface IRptEntityIonID : IRptEntity
	{
		/// <summary>
		/// Ion ID
		/// </summary>
		int? IonSpeciesID
		{
			get;
			set;
		}
		/// <summary>
		/// interface to IIon id results
		/// </summary>
		ICombineIsotope CombinedIsotopeRes
		{
			get;
			set;
		}
	}

	/// <summary>
	/// an IRptEntityIonSpecies for an IonSpeciesResult source item
	/// </summary>
	public interface IRptEntityIonSpeciesID : IRptEntity
	{
		/// <summary>
		/// The IonSpecies from the deconvoluted spectrum
		/// </summary>
		ISpecies IonSpeciesPlus
		{
			get;
			set;
		}
        /// <summary>
        /// Combined ID
        /// </summary>
		int? CombinedID
		{
			get;
			set;
		}
	}
}
