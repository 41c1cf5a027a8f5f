using System;

namespace Agilent.MassSpectrometry.DataAnalysis {

	/// <summary>
	/// Display names come from the resource assembly named here, looked up by the key on each
	/// member, so renaming a member keeps its text but renaming a key in either place loses it. The
	/// values 0 and 1 are fixed explicitly, so stored settings keep their meaning if members are
	/// reordered.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum RtExpansionMode
	{
		/// <summary>
		/// Symmetric RT
		/// </summary>
		[DisplayTextResourceAttribute("RtExpansionMode_SymmetricRt")]
		SymmetricRt = 0,
		/// <summary>
		/// Asymmetric RT
		/// </summary>
		[DisplayTextResourceAttribute("RtExpansionMode_AsymmetricRt")]
		AsymmetricRt = 1,
	}

	/// <summary>
	/// for the SelectionChange Events in the tables and title sections
	/// </summary>
	/// <param name="sender">who sent it</param>
	/// <param name="e">the event args</param>
	public delegate void SelectionChangeEventHandler(object sender,  SelectionChangedEventArgs e);

	/// <summary>
	/// The enum for the mass subsequence display dialog
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum SearchPrecursionIon {

		/// <summary>
		/// All data
		/// </summary>
		[DisplayTextResourceAttribute( "All_Spectra" )]
		CLASSIC		= 1,
		/// <summary>
		/// Low Energy data
		/// </summary>
		[DisplayTextResourceAttribute( "Low_Energy_Channel" )]
		ALLIONS_OR_CLASSIC		= 0,
	}

	/// <summary>
	/// The dialog type value for UIDisplayLinkDialogEventArgs.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum SelectAnalysisTarget
	{
		/// <summary>
		/// DialogType_Save
		/// </summary>
		[DisplayTextResourceAttribute( "SelectAnalysisTarget_Save" )]
		Save,
		/// <summary>
		/// DialogType_Close
		/// </summary>
		[DisplayTextResourceAttribute( "SelectAnalysisTarget_Close" )]
		Close,
 		/// <summary>
		/// DialogType_CloseWithoutSaving
		/// </summary>
		[DisplayTextResourceAttribute( "SelectAnalysisTarget_CloseWithoutSaving" )]
		CloseWithoutSaving,
 		/// <summary>
		/// DialogType_Exit
		/// </summary>
		[DisplayTextResourceAttribute( "SelectAnalysisTarget_Exit" )]
		Exit,
		/// <summary>
		/// DialogType_FindCompounds
		/// </summary>
		[DisplayTextResourceAttribute( "SelectAnalysisTarget_FindCompounds" )]
		FindCompounds,
		/// <summary>
		/// DialogType_ClearResults
		/// </summary>
		[DisplayTextResourceAttribute( "SelectAnalysisTarget_ClearResults" )]
        ClearResults,
		/// <summary>
		/// DialogType_RunScript
		/// </summary>
		[DisplayTextResourceAttribute( "SelectAnalysisTarget_RunScript" )]
		RunScript,
		/// <summary>
		/// DialogType_Chromatogram
		/// </summary>
		[DisplayTextResourceAttribute( "SelectAnalysisTarget_Chromatogram" )]
		Chromatogram,
		/// <summary>
		/// DialogType_ExtractChromatogram
		/// </summary>
		[DisplayTextResourceAttribute( "SelectAnalysisTarget_ExtractChromatogram" )]
		ExtractChromatogram,
		/// <summary>
		/// DialogType_ExtractSpectrum
		/// </summary>
		[DisplayTextResourceAttribute( "SelectAnalysisTarget_ExtractSpectrum" )]
		ExtractSpectrum,
		/// <summary>
		/// DialogType_DeleteCompounds
		/// </summary>
		[DisplayTextResourceAttribute( "SelectAnalysisTarget_DeleteCompounds" )]
		DeleteCompounds,
		/// <summary>
		/// DialogType_MatchSequence
		/// </summary>
		[DisplayTextResourceAttribute( "SelectAnalysisTarget_MatchSequence" )]
		MatchSequence,
		/// <summary>
		/// DialogType_Reload
		/// </summary>
		[DisplayTextResourceAttribute( "SelectAnalysisTarget_Reload" )]
		Reload,
		/// <summary>
		/// DialogType_Export
		/// </summary>
		[DisplayTextResourceAttribute( "SelectAnalysisTarget_Export" )]
		Export,
		/// <summary>
		/// DialogType_RunWorkflow
		/// </summary>
		[DisplayTextResourceAttribute( "SelectAnalysisTarget_RunWorkflow" )]
		RunWorkflow,
		/// <summary>
		/// DialogType_RunMethodAutomation
		/// </summary>
		[DisplayTextResourceAttribute( "SelectAnalysisTarget_RunMethodAutomation" )]
		RunMethodAutomation,
		/// <summary>
		/// DialogType_Print
		/// </summary>
		[DisplayTextResourceAttribute( "SelectAnalysisTarget_PrintReport" )]
		PrintReport,
		/// <summary>
		/// DialogType_SendFileToApp
		/// </summary>
		[DisplayTextResourceAttribute( "SelectAnalysisTarget_SendFileToApp" )]
		SendFileToApp,
		/// <summary>
		/// These three members carry no display text attribute, unlike their neighbours, and their
		/// values follow on by position after SendToPCDLConflictResolution's predecessor, so
		/// inserting a member above them shifts their numbers.
		/// </summary>
		ReleasedGlycans,
		/// <summary>
		/// Implicitly numbered from the member before it, so its value changes if anything earlier
		/// is added or removed.
		/// </summary>
		ProteinDeconvolution,
		/// <summary>
		/// Implicitly numbered like its neighbours; persisted or compared values depend on the
		/// member order above.
		/// </summary>
		FindPeptides,
		/// <summary>
		/// DialogType_CalculateDAR
		/// </summary>
		[DisplayTextResourceAttribute( "SelectAnalysisTarget_CalculateDAR" )]
		CalculateDAR,
		/// <summary>
		/// Last member, with no display text attribute; its value is one more than CalculateDAR.
		/// </summary>
		FindOligonucleotides
	}
	/// <summary>
	/// Control send to pcdl action when a conflict occurs
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum SendToPCDLConflictResolution
	{
		/// <summary>
		/// Forces item to really replace the earlier item
		/// </summary>
		Replace,
		/// <summary>
		/// Ignore item, leave earlier item intact
		/// </summary>
		Skip,
		/// <summary>
		/// Keeps the earlier item, creates a new item
		/// </summary>
		Duplicate
	}
	

	/// <summary>
	/// What to send to PCDL when going through send to pcdl.
	/// </summary>
	/// <remarks>Not designed to be localized.</remarks>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	[System.Flags]
	public enum SendToPCDLUpdateOptions
	{
		/// <summary>If selected, send the spectrum data.  If not selected, don't send spectrum.</summary>
		SendSpectra         =  0x01,
		/// <summary>If selected, substitute the value in the spectrum as Retention Time.  If not selected, don't send retention.</summary>
		SendRT              =  0x02,
		/// <summary>If selected, substitute the value in the spectrum as Retention Index.  If not selected, don't send retention index.</summary>
		SendRI				=  0x04,
		/// <summary>If checked, clear all existing Retention Time parts before sending new value in spectrum</summary>
		ClearRTBeforeSend	=  0x08, 
		/// <summary>If checked, clear all existing Retention Index parts before sending new value in spectrum</summary>
		ClearRIBeforeSend	=  0x10,	
	}


	/// <summary>
	/// OFF is pinned to 0 so a default-initialised value means no shoulder handling; Drop and
	/// Tangential follow as 1 and 2.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum ShoulderModeType
	{
		/// <summary>
		/// An unspecified shoulder mode
		/// </summary>
		[DisplayTextResourceAttribute("ShoulderModeType_OFF")]
		OFF=0,
		/// <summary>
		/// perpendicular drop model
		/// </summary>
		[DisplayTextResourceAttribute("ShoulderModeType_Drop")]
		Drop,
		/// <summary>
		/// tangent skim (any mode)
		/// </summary>
		[DisplayTextResourceAttribute("ShoulderModeType_Tangential")]
		Tangential,
	}
	/// <summary>
	/// Not a flags enum, yet All is 4 rather than 3, leaving a gap after PreferSpecial (2); code
	/// that tests values must not assume the members are contiguous.
	/// </summary>
	public enum SignificantPeaks
	{
		/// <summary>
		/// Zero, so a default-initialised field reads as Unspecified.
		/// </summary>
		Unspecified = 0,
		/// <summary>
		/// Value 1, implied from Unspecified.
		/// </summary>
		SpecialOnly,
		/// <summary>
		/// Value 2, implied from SpecialOnly.
		/// </summary>
		PreferSpecial,
		/// <summary>
		/// Set to 4 explicitly, not following on from PreferSpecial.
		/// </summary>
		All = 4
	}

	/// <summary>
	/// The single M/z expansion modes used to expand one M/z into range, using either symmetric, or asymmetric M/z windows.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum SingleMzExpansionMode
	{
		/// <summary>
		/// Symmetric methods: select M/z plus or minus the specified window in M/z, using the same values above and below the selected M/z value
		/// </summary>
		[DisplayTextResourceAttribute("SingleMzExpansionMode_SymmetricMz")]
		SymmetricMz = 0,
		/// <summary>
		/// Symmetric method: selected M/z plus or minus the specified window in PPM, using the same values above and below the selected M/z value
		/// </summary>
		[DisplayTextResourceAttribute("SingleMzExpansionMode_SymmetricPpm")]
		SymmetricPpm,
		/// <summary>
		/// Asymmetric method: in-window M/z values are selected starting from the target M/z to its lower window limit, then extending upwards above the selected M/z to the upper window limit
		/// </summary>
		[DisplayTextResourceAttribute("SingleMzExpansionMode_AsymmetricMz")]
		AsymmetricMz,
		// Names the Quant MS data access (027) uses.
		FixedPoint = SymmetricMz,
	}

	/// <summary>
	/// The SingletWidthType is used by singlet fitting to determine what is used to fit a single M/z
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum SingletWidthType
	{
        /// <summary>
        /// No setting used (this is invalid)
        /// </summary>
		[DisplayTextResourceAttribute("SingletWidthType_Unspecified")]
		Unspecified = 0,
        /// <summary>
        /// The singlet width is taken from the instrument settings
        /// </summary>
		[DisplayTextResourceAttribute("SingletWidthType_Automatic")]
		Automatic,
		/// <summary>
		/// The singlet width is taken from the default value
		/// </summary>
		[DisplayTextResourceAttribute("SingletWidthType_Default")]
		Default,
		/// <summary>
		/// The singlet width is taken from data stored along the peak
		/// </summary>
		[DisplayTextResourceAttribute("SingletWidthType_Specified")]
		Specified,
	}

	/// <summary>
	/// A helper structure to store the column names as specied by the user to sort on.
	/// </summary>
	public struct SortedTableColumns
	{
		/// <summary>
		/// the column name
		/// </summary>
		public string columnName;
		/// <summary>
		/// to be sorted ascending or descending.
		/// </summary>
		public bool ascending;
	}

	/// <summary>
	/// Members are numbered by position from 0, so reordering changes stored values.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum SpeciesType
	{
		/// <summary>
		/// Unknown and Neutral share one resource key, so both show the same text in the user
		/// interface.
		/// </summary>
		[DisplayTextResourceAttribute("SpeciesType_Unknown")]
		Unknown,
		/// <summary>
		/// Uses the same display key as Unknown, so this member cannot be told apart from Unknown
		/// by its displayed name.
		/// </summary>
		[DisplayTextResourceAttribute("SpeciesType_Unknown")]
		Neutral,
		[DisplayTextResourceAttribute("SpeciesType_Radical")]
		Radical,
		[DisplayTextResourceAttribute("SpeciesType_Adduct")]
		Adduct,
		[DisplayTextResourceAttribute("SpeciesType_Deduct")]
		Deduct,
		[DisplayTextResourceAttribute("SpeciesType_Nmer")]
		Nmer,
		[DisplayTextResourceAttribute("SpeciesType_RadicalNmer")]
		RadicalNmer,
		[DisplayTextResourceAttribute("SpeciesType_NeutralLoss")]
		NeutralLoss,
	}

	/// <summary>
	/// how was the energy determined
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum SpectrumExtractDetails
	{
		/// <summary>
		/// Unspecified is 0, the default for an uninitialised field.
		/// </summary>
		[DisplayTextResourceAttribute("SpectrumExtractDetails_Unspecified")]
		Unspecified,
		[DisplayTextResourceAttribute("SpectrumExtractDetails_AvgCE")]
		AvgCE,
		[DisplayTextResourceAttribute("SpectrumExtractDetails_AvgFV")]
		AvgFV
	}

	/// <summary>
	/// describes the detected peak flag 
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	[System.Flags]
	public enum StartEndFlags
	{
		/// <summary>
		/// NoFlags is 0, so it is the value left when no flag bit is set; test it with equality,
		/// not with a bit mask.
		/// </summary>
		[DisplayTextResourceAttribute("StartEndFlags_NoFlags")]
		NoFlags		=0,
		/// <summary>
		/// Each following member is a distinct power of two, so several can be combined in one
		/// value, e.g. Baseline | Valley gives 5.
		/// </summary>
		[DisplayTextResourceAttribute("StartEndFlags_Baseline")]
		Baseline	=1,
		[DisplayTextResourceAttribute("StartEndFlags_Penetration")]
		Penetration	=2,
		[DisplayTextResourceAttribute("StartEndFlags_Valley")]
		Valley		=4,
		[DisplayTextResourceAttribute("StartEndFlags_Horizontal")]
		Horizontal	=8,
		[DisplayTextResourceAttribute("StartEndFlags_ForcedPeak")]
		ForcedPeak	=16,
		[DisplayTextResourceAttribute("StartEndFlags_ManualPeak")]
		ManualPeak	=32,
	}

	/// <summary>
	/// Standard is pinned to 0 so a default value selects it; the rest are 1, 2 and 3 by position.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum TangentSkimModeType
	{
		/// <summary>
		/// Advanced/Standard TangentSkim
		/// </summary>
		[DisplayTextResourceAttribute("TangentSkimModeType_Standard")]
		Standard=0,
		/// <summary>
		/// Linear TangentSkim
		/// </summary>
		[DisplayTextResourceAttribute("TangentSkimModeType_Straight")]
		Straight,
		/// <summary>
		/// Subtraction of Exponential TangentSkim
		/// </summary>
		[DisplayTextResourceAttribute("TangentSkimModeType_Exponential")]
		Exponential,
		/// <summary>
		/// Flag for new algorithm of TangentSkim
		/// </summary>
		[DisplayTextResourceAttribute("TangentSkimModeType_NewExponential")]
		NewExponential,
	}

	/// <summary>
	/// A general quality flag indicating whether something passed, gave information,
	/// gave a warning, or an error.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum TgtFlagSeverity
	{
		/// <summary>
		/// Values rise with severity from Pass (0) to Error (3), so the members sort by
		/// seriousness.
		/// </summary>
		[DisplayTextResourceAttribute("TgtFlagSeverity_Pass")]
		Pass=0,
		[DisplayTextResourceAttribute("TgtFlagSeverity_Information")]
		Information,
		[DisplayTextResourceAttribute("TgtFlagSeverity_Warning")]
		Warning,
		[DisplayTextResourceAttribute("TgtFlagSeverity_Error")]
		Error,
	}

	/// <summary>
	/// None is 0 so a default value shows no time segment annotation.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum TimeSegmentAnnotations
	{
		[DisplayTextResourceAttribute("TimeSegmentAnnotation_None")]
		None = 0,
		[DisplayTextResourceAttribute("TimeSegmentAnnotation_Line")]
		Line,
		[DisplayTextResourceAttribute("TimeSegmentAnnotation_LineAndLabel")]
		LineAndLabel
	}

	/// <summary>
	/// Members up to Ionization are pinned to 0 through 11; the rest are numbered by position from
	/// 12, so inserting a member among them shifts FaimsFields and every member after the insertion
	/// point.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum TitleElementType
	{
		[DisplayTextResourceAttribute("TitleElementType_BackGroundIndicator")]
		BackGroundIndicator		= 0,
		[DisplayTextResourceAttribute("TitleElementType_BasePeakAbundance")]
		BasePeakAbundance		= 1,
		[DisplayTextResourceAttribute("TitleElementType_ChromExtraction")]
		ChromExtraction			= 2,
		[DisplayTextResourceAttribute("TitleElementType_CompoundInfo")]
		CompoundInfo			= 3,
		[DisplayTextResourceAttribute("TitleElementType_DataFile")]
		DataFile				= 4,
		[DisplayTextResourceAttribute("TitleElementType_DeconvolutionIsotopeWidth")]
		DeconvolutionIsotopeWidth = 5,
		[DisplayTextResourceAttribute("TitleElementType_DeviceName")]
		DeviceName			=6,
		[DisplayTextResourceAttribute("TitleElementType_Fragmentation")]
		Fragmentation		=7,
		[DisplayTextResourceAttribute("TitleElementType_FragmentorVoltage")]
		FragmentorVoltage	=8,
		[DisplayTextResourceAttribute("TitleElementType_GroupID")]
		GroupID				=9,
		[DisplayTextResourceAttribute("TitleElementType_IncludedScans")]
		IncludedScans		=10,
		[DisplayTextResourceAttribute("TitleElementType_Ionization")]
		Ionization			=11,
		/// <summary>
		/// Implicitly 12, following Ionization.
		/// </summary>
		[DisplayTextResourceAttribute("TitleElementType_ProcessingHistory")]
		ProcessingHistory	,
		[DisplayTextResourceAttribute("TitleElementType_ScanTypes")]
		ScanTypes			,
		[DisplayTextResourceAttribute("TitleElementType_SpecTypes")]
		SpecTypes			,
		[DisplayTextResourceAttribute("TitleElementType_SignalDescription")]
		SignalDescription	,
		[DisplayTextResourceAttribute("TitleElementType_SignalName")]
		SignalName			,
		[DisplayTextResourceAttribute("TitleElementType_Transition")]
		Transition			,
		[DisplayTextResourceAttribute("TitleElementType_UserText")]
		UserText			,
		/// <summary>
		/// This element type uses the sub-element resource key for FAIMS rather than a
		/// TitleElementType key.
		/// </summary>
		[DisplayTextResourceAttribute("TitleSubElementType_FAIMS")]
		FaimsFields
	}
	/// <summary>
	/// Every member here is numbered explicitly, so these values do not line up with
	/// TitleElementType for the same names, e.g. DataFile is 4 there and 5 here.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum TitleSubElementType
	{
		[DisplayTextResourceAttribute("TitleSubElementType_BackGroundIndicator")]
		BackGroundIndicator			= 0,
		[DisplayTextResourceAttribute("TitleSubElementType_BasePeakAbundance")]
		BasePeakAbundance			= 1,
		[DisplayTextResourceAttribute("TitleSubElementType_ChargeState")]
		ChargeState					= 2,
		[DisplayTextResourceAttribute("TitleSubElementType_CompoundInfo")]
		CompoundInfo				= 3,
		[DisplayTextResourceAttribute("TitleSubElementType_ComputationType")]
		ComputationType				= 4,
		[DisplayTextResourceAttribute("TitleSubElementType_DataFile")]
		DataFile					= 5,
		[DisplayTextResourceAttribute("TitleSubElementType_DeconvolutionIsotopeWidth")]
		DeconvolutionIsotopeWidth	= 6,
		[DisplayTextResourceAttribute("TitleSubElementType_DeviceName")]
		DeviceName					= 7,
		[DisplayTextResourceAttribute("TitleSubElementType_Energy")]
		Energy						= 8,
		[DisplayTextResourceAttribute("TitleSubElementType_FragmentationTechnique")]
		FragmentationTechnique		= 9,
		[DisplayTextResourceAttribute("TitleSubElementType_FragmentorVoltage")]
		FragmentorVoltage			= 10,
		[DisplayTextResourceAttribute("TitleSubElementType_GroupID")]
		GroupID						= 11,
		[DisplayTextResourceAttribute("TitleSubElementType_IonizationTechnique")]
		IonizationTechnique			= 12,
		[DisplayTextResourceAttribute("TitleSubElementType_Overall")]
		Overall						= 13,
		[DisplayTextResourceAttribute("TitleSubElementType_Polarity")]
		Polarity					= 14,
		[DisplayTextResourceAttribute("TitleSubElementType_ProcessingHistory")]
		ProcessingHistory			= 15,
		[DisplayTextResourceAttribute("TitleSubElementType_Range")]
		Range						= 16,
		[DisplayTextResourceAttribute("TitleSubElementType_RTRange")]
		RTRange						= 17,
		[DisplayTextResourceAttribute("TitleSubElementType_ScanCount")]
		ScanCount					= 18,
		[DisplayTextResourceAttribute("TitleSubElementType_ScanTypes")]
		ScanTypes					= 19,
		[DisplayTextResourceAttribute("TitleSubElementType_SignalDescription")]
		SignalDescription			= 20,
		[DisplayTextResourceAttribute("TitleSubElementType_SignalName")]
		SignalName					= 21,
		/// <summary>
		/// This member uses the TitleElementType key for its display text, not a
		/// TitleSubElementType one.
		/// </summary>
		[DisplayTextResourceAttribute("TitleElementType_SpecTypes")]
		SpecTypes					= 22,
		[DisplayTextResourceAttribute("TitleSubElementType_UserText")]
		UserText					=23,
		[DisplayTextResourceAttribute("TitleSubElementType_FAIMS")]
		FaimsFields					=24,
	}

	/// <summary>
	/// Used to pick tolerance window to assist spectral stitching.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum ToleranceWindowMzPpm
	{
		/// <summary>
		/// Allow mass difference to exceed tolerance by some PPM amount, as set by the ppm parameter.
		/// </summary>
		[DisplayTextResourceAttribute("ToleranceWindowMzPpm_ppm")]
		ITEM_PPM = 0,
		/// <summary>
		/// Allow mass difference to exceed tolerance by some M/z amount, as set by the M/z parameter.
		/// </summary>
		[DisplayTextResourceAttribute("ToleranceWindowMzPpm_Mz")]
		ITEM_MZ
	}

	/// <summary>
	/// The signature for handlers of formula selection change events.
	/// </summary>
	public delegate void UIFormulaSelectedChangedEventHandler(object sender, UIFormulaSelectedChangedEventArgs e);

	/// <summary>
	/// event data for UIFragmentIonChangdHighlight event
	/// </summary>
	public delegate void UIFragmentIonChangeHighlightEventHandler(object sender, UIFragmentIonChangeHighlightEventArgs e);

	/// <summary>
	/// event data for UIGraphicsAdjustPeakThresholdEventHandler event
	/// </summary>
	public delegate void UIGraphicsAdjustPeakThresholdEventHandler(object sender, UIGraphicsAdjustPeakThresholdEventArgs e);

	/// <summary>
	/// event data for UIGraphicsExtractSettingsEvent event
	/// </summary>
	public delegate void UIGraphicsExtractDefaultEventHandler(object sender, UIGraphicsExtractDefaultEventArgs e);

    /// <summary>
    /// The event handler for the manual peak integration event.
    /// </summary>
    public delegate void UIGraphicsManualIntegrationEventHandler(object sender, UIGraphicsManualIntegrationEventArgs e);

    /// <summary>
	/// Occurs when the mouse mode for a graphical view changes.
	/// </summary>
	public delegate void UIGraphicsMouseModeEventHandler(object sender, UIGraphicsMouseModeEventArgs e);

    /// <summary>
    /// Occurs when the overlaid/stacked mode for a graphical view changes.
    /// </summary>
    public delegate void UIGraphicsOverlaidModeEventHandler(object sender, UIGraphicsOverlaidModeEventArgs e);

    /// <summary>
    /// Occurs when the mass subsequence dialog is requested.
    /// </summary>
    public delegate void UIMassSubsequenceDialogEventHandler(object sender, UIShowLinkDialogEventArgs e);

	/// <summary>
	/// The signature for handlers that change the relative quantitation highlight of many items.
	/// </summary>
	public delegate void UIRelativeQuantChangeHighlightEventHandler(object sender, UIUpdateRelativeQuantHighlightManyEventArgs e);

	/// <summary>
	/// The signature for handlers of a change in the selected sequence definition.
	/// </summary>
	public delegate void UISelectedSequenceDefintionChangedEventHandler(object sender, UISelectedSequenceDefintionChangedEventArgs e);

	/// <summary>
	/// The signature for handlers of a settings button press.
	/// </summary>
	public delegate void UISettingsButtonPressEventHandler(object sender, UISettingsButtonPressEventArgs e);

	/// <summary>
	/// The signature for handlers of a request to show a link dialog.
	/// </summary>
	public delegate void UIShowLinkDialogEventHandler(object sender, UIShowLinkDialogEventArgs e);

	/// <summary>
	/// event data for UIUpdateAnnotationEvent event
	/// </summary>
	public delegate void UIUpdateAnnotationEventHandler(object sender, UIUpdateAnnotationEventArgs e);

	/// <summary>
	/// event data for UIDisplayContextMenu event
	/// </summary>
	public delegate void UIUpdateContextMenuEventHandler(object sender, UIDisplayContextMenuEventArgs e);

	/// <summary>
	/// Passes plain EventArgs, so handlers receive no details about what was deleted.
	/// </summary>
	public delegate void UIUpdateDeleteEventHandler(object sender, System.EventArgs e);

	/// <summary>
	/// The signature for handlers of a single highlight update.
	/// </summary>
	public delegate void UIUpdateHighlightEventHandler(object sender, UIUpdateHighlightEventArgs e);

	/// <summary>
	/// event data for UIUpdateHighlightManyEvent event
	/// </summary>
	public delegate void UIUpdateHighlightManyEventHandler(object sender, UIUpdateHighlightManyEventArgs e);

	/// <summary>
	/// event data for UIDisplayHighlightPeak event
	/// </summary>
	public delegate void UIUpdateHighlightPeaksEventHandler(object sender, UIDisplayHighlightPeaksEventArgs e);

	/// <summary>
	/// event data for UIUpdateMarkEvent event
	/// </summary>
	public delegate void UIUpdateMarkEventHandler(object sender, UIUpdateMarkEventArgs e);

	/// <summary>
	/// The signature for handlers of a change to the use in DAR calculation flag.
	/// </summary>
	public delegate void UIUseInDARCalChangedEventHandler(object sender, UIUseInDARCalFlagChangedEventArgs e);

	/// <summary>
	/// The signature for handlers of a change to the use in relative quantitation flag of one item.
	/// </summary>
	public delegate void UIUseInRelativeQuantChangedEventHandler(object sender, UIRelativeQuantFlagChangedEventArgs e);

	/// <summary>
	/// The signature for handlers of a change to the use in relative quantitation flag for all
	/// items.
	/// </summary>
	public delegate void UIUseInRelativeQuantChangedForAllEventHandler(object sender, UIRelativeQuantFlagChangedAllEventArgs e);

	/// <summary>
	/// The signature for handlers of a change in view organisation.
	/// </summary>
	public delegate void UIViewOrganizationChangedEventHandler(object sender, UIViewOrganizationChangedEventArgs e);

	/// <summary>
	/// The signature for the Validation events on ICE objects.
	/// </summary>
	/// <param name="sender">the sender of the event</param>
	/// <param name="args">the data values for the event</param>
	public delegate void ValidationSetEventHandler(object sender, ValidationSetEventArgs args);
	
	/// <summary>
	/// When was a column or object validated? -  this does not usually appear in any project
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	[System.Flags]
	public enum ValidationStatus
	{
		/// <summary>
		/// Not modified, OK to use as is.
		/// </summary>
		[DisplayTextResourceAttribute("ValidationStatus_Normal")]
		Normal		= 0,
		/// <summary>
		/// Modified, can use but values may/not not match the ICE data expectations.
		/// </summary>
		[DisplayTextResourceAttribute("ValidationStatus_Modified")]
		Modified	= 1,
		/// <summary>
		/// Modified and no longer good, must not be used
		/// </summary>
		[DisplayTextResourceAttribute("ValidationStatus_Invalid")]
		Invalid		= 2
	}

	/// <summary>
	/// The handler that will receive a value change event notification.
	/// </summary>
	/// <param name="sender">the object that triggered the event (NOT an argument)</param>
	/// <param name="args">the value change arguments</param>
	public delegate void ValueChangeEventHandler(object sender, ValueChangeEventArgs args);

	/// <summary>
	/// YNorm Type: YNormalizationType
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum YNormalizationType
	{
		/// <summary>
		/// within each plot data group
		/// </summary>
		[DisplayTextResourceAttribute("YNormalizationType_EachObject")]
		Each = 0,
		/// <summary>
		/// base is max of all the objects of the same type of data in the entire view - overlaid by sample etc but same signal name, etc
		/// </summary>
		[DisplayTextResourceAttribute("YNormalizationType_AllObject")]
		All,
		/// <summary>
		/// no normalization
		/// </summary>
		[DisplayTextResourceAttribute("YNormalizationType_None")]
		None,
	}

	/// <summary>
	/// The YUnitType gives a hint as to whether the data represents a RIC/EIC extraction (Absolute) or vs
	/// a relative measure (Normalized), such as an absorbance value.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum YUnitType
	{
		/// <summary>
		/// Absolute is 0, so it is the default.
		/// </summary>
		[DisplayTextResourceAttribute("YUnitType_Absolute")]
		Absolute,
		[DisplayTextResourceAttribute("YUnitType_Normalized")]
		Normalized,
	}

}
