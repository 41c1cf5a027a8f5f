namespace Agilent.MassSpectrometry.DataAnalysis.RptBld
{
	/// <summary>
	/// Represents a general collection of various data analysis entities enabled
	/// for reporting.
	/// </summary>
	public interface IAnalysisRptEntityCollection
	{
		/// <summary>
		/// All entities in the collection.
		/// </summary>
		IRptEntity[] AllEntities { get; }


		/// <summary>
		/// Entities that represent analysys samples.
		/// </summary>
		IRptEntity[] Samples { get; }

		/// <summary>
		/// Entities that represent time (segments).
		/// </summary>
		IRptEntity[] TimeSegments { get; }

		/// <summary>
		/// Entities that represent user specified chromatograms.
		/// </summary>
		IRptEntity[] UserChromatograms { get; }

		/// <summary>
		/// Entities that represent noise regions.
		/// </summary>
		IRptEntity[] NoiseRegions { get; }

		/// <summary>
		/// Entities that represent user spectra.
		/// </summary>
		IRptEntity[] UserSpectra { get; }
		/// <summary>
		/// Entities that represent user compounds.
		/// </summary>
		IRptEntity[] Compounds { get; }

		/// <summary>
		/// Entities that represent compound chromatograms.
		/// </summary>
		IRptEntity[] CompoundChromatograms { get; }

		/// <summary>
		/// Entities that represent compound spectra.
		/// </summary>
		IRptEntity[] CompoundSpectra { get; }

		/// <summary>
		/// Entities that represent sequences.
		/// </summary>
		IRptEntity[] Sequences { get; }

		/// <summary>
		/// Entities that represent sequence targets.
		/// </summary>
		IRptEntity[] SequenceTargets { get; }

		/// <summary>
		/// Entities that represent sequence matches.
		/// </summary>
		IRptEntity[] SequenceMatches { get; }

		/// <summary>
		/// Entities that represent evidence ion species.
		/// </summary>
		IRptEntity[] EvidenceIonSpecies { get; }

		/// <summary>
		/// Entities for the MIX Report Option
		/// </summary>
		IRptEntity[] PlotItems { get; }

		/// <summary>
		/// Entities for combined identification results.
		/// </summary>
		IRptEntity[] CombinedID { get; }
		/// <summary>
		/// Entities for ion species identification results.
		/// </summary>
		IRptEntity[] IonSpeciesID { get; }
		/// <summary>
		/// Entities for library identification results.
		/// </summary>
		IRptEntity[] LibID { get; }
		/// <summary>
		/// Entities for ion identification results.
		/// </summary>
		IRptEntity[] IonID { get; }
		/// <summary>
		/// Entities for library spectra.
		/// </summary>
		IRptEntity[] LibSpec { get; }
		/// <summary>
		/// Entities for coelution ions.
		/// </summary>
		IRptEntity[] CoelutionIons { get; }
		/// <summary>
		/// Entities that represent results audit trail items.
		/// </summary>
		IRptEntity[] ResultsAuditTrails { get; }

		/// <summary>
		/// Entities that represent method audit trail items.
		/// </summary>
		IRptEntity[] MethodAuditTrails { get; }

		/// <summary>
		/// Entities that represent spectrum histograms
		/// </summary>
		IRptEntity[] Histograms { get; }


		/// <summary>
		/// Entities that represent all the compounds
		/// </summary>
		IRptEntity[] AllCompounds { get; }

		/// <summary>
		/// it is called to make sure the stubs have all the appropriate peaks in their
		/// lists. They may have been deleted. Fnd's can delete them and there may be a
		/// compound report that needs the info.
		/// </summary>
		void CatalogStubReportEntities(int[] selectedAnalysisIds);

		/// <summary>
		/// Sets up an array of plots to create
		/// </summary>
		/// <param name="psetPlotReportSettings">input/output array of
		/// compound EIC and Spec report settings, possibly modified to 
		/// save project time for plot sets that do not create output.</param>
		void CatalogPlotReportEntities(ref PSetReferences[] psetPlotReportSettings);

        /// <summary>
        /// Fills in the data of the requested entity types for the given compound entities.
        /// </summary>
        void ExtractMissingData(IRptEntityCpd[] cpdEntities, RptEntityType desiredTypes);

        /// <summary>
        /// Ensure spectrum peak list is up to date
        /// </summary>
        /// <param name="specEntity">specEntity is the input spec argurment</param>
        void UpdateSpectrumPeakList(IRptEntitySpec specEntity);


    }
}
