/******************************************************************************
** Warning!!!  When adding new value to the enumeration, please make sure to
** add corresponding values to the resx file.
*******************************************************************************
** Description: This file defines enums, which also provides a description for
** viewing purposes in the GUI.
*******************************************************************************/

namespace Agilent.MassSpectrometry.DataAnalysis
{
	#region MSApplicationTypes
	/// <summary>
	/// The enums in this file name a resource class here, and each member names a key in it that
	/// supplies its GUI text. A new member needs both the attribute and a matching entry in the
	/// resx file, as the header warns.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum ObservedIonType
	{
		[DisplayTextResourceAttribute("ObservedIonType_FragmentIon")]
		FragmentIon,
		[DisplayTextResourceAttribute("ObservedIonType_MolecularIon")]
		MolecularIon,
		[DisplayTextResourceAttribute("ObservedIonType_Unknown")]
		Unknown,
		[DisplayTextResourceAttribute("ObservedIonType_ConfirmedFragIon_AllIons")]
		ConfirmedFragIon_AllIons,
		[DisplayTextResourceAttribute("ObservedIonType_TargetedFragIon_AllIons")]
		TargetedFragIon_AllIons,
	}

	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum ItemGroup
	{
		[DisplayTextResourceAttribute("ItemGroup_UserChromatogram")]
		UserChromatogram,
		[DisplayTextResourceAttribute("ItemGroup_UserSpectrum")]
		UserSpectrum,
		[DisplayTextResourceAttribute("ItemGroup_Compounds")]
		Compounds,
		[DisplayTextResourceAttribute("ItemGroup_Analyses")]
		Analyses,
		[DisplayTextResourceAttribute("ItemGroup_Temporary")]
		Temporary,
		[DisplayTextResourceAttribute("ItemGroup_BackgroundSpectrum")]
		BackgroundSpectrum,
		[DisplayTextResourceAttribute("ItemGroup_MethodSettings")]
		MethodSettings,
		[DisplayTextResourceAttribute("ItemGroup_ApplicationSettings")]
		ApplicationSettings,
		[DisplayTextResourceAttribute("ItemGroup_ResultSequences")]
		ResultSequences,
		[DisplayTextResourceAttribute("ItemGroup_DifferentialResult")]
		DifferentialResult,
		[DisplayTextResourceAttribute("ItemGroup_DifferentialAnalysis")]
		DifferentialAnalysis,
		/// <summary>
		/// WizardSettings has no display text resource attribute, unlike the other members of
		/// ItemGroup.
		/// </summary>
		WizardSettings,
		[DisplayTextResourceAttribute("ItemGroup_SampleCpdResults")]
		SampleCpdResults,
		[DisplayTextResourceAttribute("ItemGroup_ReferenceCpdResults")]
		ReferenceCpdResults,
		[DisplayTextResourceAttribute("ItemGroup_SpectrumMirrorPlot")]
		SpectrumMirrorPlot,
		[DisplayTextResourceAttribute("ItemGroup_MultiAnalysis")]
		MultiAnalysis,
		[DisplayTextResourceAttribute("ItemGroup_SampleChromatogramMirrorPlot")]
		SampleChromatogramMirrorPlot,
		[DisplayTextResourceAttribute("ItemGroup_CompoundChromatogramMirrorPlot")]
		CompoundChromatogramMirrorPlot,
		[DisplayTextResourceAttribute("ItemGroup_CompoundMSSpectrumMirrorPlot")]
		CompoundMSSpectrumMirrorPlot,
		[DisplayTextResourceAttribute("ItemGroup_CompoundMSMSSpectrumMirrorPlot")]
		CompoundMSMSSpectrumMirrorPlot,
	}
	#endregion

    #region QualAnalysisTypes
    /// <summary>
    /// The include options are separate bits, and IncludeEverything is 1 | 2 | 4 = 7. NotSpecified
    /// (0) is the value left when no bit is set.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    [System.Flags]
    public enum RadicalSearchMode
    {
        [DisplayTextResourceAttribute("RadicalSearchMode_NotSpecified")]
        NotSpecified = 0,
        [DisplayTextResourceAttribute("RadicalSearchMode_IncludeNeutrals")]
        IncludeNeutrals = 1,
        [DisplayTextResourceAttribute("RadicalSearchMode_IncludeAnions")]
        IncludeAnions = 2,
        [DisplayTextResourceAttribute("RadicalSearchMode_IncludeCations")]
        IncludeCations = 4,
        /// <summary>
        /// IncludeEverything is all three include bits, so a new include bit must also be added
        /// here for it to stay "everything".
        /// </summary>
        [DisplayTextResourceAttribute("RadicalSearchMode_IncludeEverything")]
        IncludeEverything = (IncludeNeutrals | IncludeAnions | IncludeCations),
    }

	/// <summary>
	/// This enum has no display text resources.
	/// </summary>
	public enum MassErrorCalculation
	{
		Historic,
		Standard,
		Undefined
	}

    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum PeptideAdduct
    {
        [DisplayTextResourceAttribute("PeptideAdduct_Proton")]
        Proton,
        [DisplayTextResourceAttribute("PeptideAdduct_Ammonium")]
        Ammonium,
        [DisplayTextResourceAttribute("PeptideAdduct_Potassium")]
        Potassium,
        [DisplayTextResourceAttribute("PeptideAdduct_Sodium")]
        Sodium,
        [DisplayTextResourceAttribute("PeptideAdduct_ProtonLoss")]
        ProtonLoss,
    }

    /// <summary>
    /// This enum has no display text resources. Its members follow a separate naming style in upper
    /// case.
    /// </summary>
    public enum MFEMode
    {
        NORMAL,
        RECURSIVE_STAGE_1,
        RECURSIVE_STAGE_2
    }
    #endregion

    #region QualCompoundResultTypes
    public enum OverallIDScoreChoice
    {
        IncludeOnlyLibrarySearch,
        IncludeOnlyDBSearch,
        IncludeLibraryAndDBSearch
    }

    public enum MinimumAssignedNoiseOptions
    {
        /// <summary>
        /// This enum has no display text resources.
        /// </summary>
        B07_Default, B08_Default, Custom
    }
    #endregion

    #region QualConstraintTypes
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum MassDefectToleranceType
    {
        [DisplayTextResourceAttribute("MassDefectToleranceType_ConstantSymmetric")]
        ConstantSymmetric,
        [DisplayTextResourceAttribute("MassDefectToleranceType_ConstantAsymmetric")]
        ConstantAsymmetric,
        [DisplayTextResourceAttribute("MassDefectToleranceType_Variable")]
        Variable
    }
    #endregion

    #region QualSearchResultTypes
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum MassType
    {
        [DisplayTextResourceAttribute("MassType_Average")]
        Average,
        [DisplayTextResourceAttribute("MassType_Monoisotopic")]
        Monoisotopic,
        [DisplayTextResourceAttribute("MassType_Lowest")]
        Lowest
    }

    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum Orientation
    {
        [DisplayTextResourceAttribute("Orientation_Rotate_90")]
        Rotate_90,
        [DisplayTextResourceAttribute("Orientation_Rotate")]
        Rotate,
        [DisplayTextResourceAttribute("Orientation_Rotate_90N")]
        Rotate_90N,
        /// <summary>
        /// Unspecified is pinned to 5, which leaves 3 and 4 unnamed. Rotate_90, Rotate and
        /// Rotate_90N keep 0, 1 and 2 by position, so inserting a member before them renumbers
        /// them.
        /// </summary>
        [DisplayTextResourceAttribute("Unspecified")]
        Unspecified = 5,
    }

    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum PointerTip
    {
        [DisplayTextResourceAttribute("PointerTip_None")]
        None,
        [DisplayTextResourceAttribute("PointerTip_Arrow")]
        Arrow,
        [DisplayTextResourceAttribute("PointerTip_FilledTriangle")]
        FilledTriangle,
        [DisplayTextResourceAttribute("PointerTip_NonFillTriangle")]
        NonFillTriangle,
        /// <summary>
        /// Unspecified has no explicit value and takes 4 from its position, unlike
        /// Orientation.Unspecified, which is 5.
        /// </summary>
        [DisplayTextResourceAttribute("Unspecified")]
        Unspecified
    }
    #endregion

    #region CommonPeak
    /// <summary>
    /// Accepted, Inspect and Rejected are single bits that can be combined for filtering. All is 1
    /// | 2 | 4 = 7, so it must be updated whenever a status bit is added.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    [System.Flags]
    public enum PeakStatus
    {
        [DisplayTextResourceAttribute("PeakStatus_Unspecified")]
        Unspecified = 0,
        [DisplayTextResourceAttribute("PeakStatus_Accepted")]
        Accepted = 1,
        [DisplayTextResourceAttribute("PeakStatus_Inspect")]
        Inspect = 2,
        [DisplayTextResourceAttribute("PeakStatus_Rejected")]
        Rejected = 4,
        /// <summary>
        /// All is 7 and covers exactly the three statuses above.
        /// </summary>
        [DisplayTextResourceAttribute("PeakStatus_All")]
        All = (Accepted | Inspect | Rejected),
    }
    #endregion

    #region CommonInstrumentTypes
    public enum PolynomialWeighting
    {
        /// <summary>
        /// NoWeighting is pinned to 0, and the rest follow in order from 1 to 6.
        /// </summary>
        NoWeighting = 0,
        Mass,
        InverseMass,
        InverseMassSquared,
        Time,
        InverseTime,
        InverseTimeSquared,
    }
    #endregion

    #region AnnotatedSpectrumPlot
    /// <summary>
    /// These are bits and may be combined, for example Arrow | Bold = 0x05. None (0) shows no
    /// highlight.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    [System.Flags]
    public enum PeakHighlightAnnotations
    {
        [DisplayTextResourceAttribute("PeakHighlightAnnotations_None")]
        None = 0x00,
        [DisplayTextResourceAttribute("PeakHighlightAnnotations_Arrow")]
        Arrow = 0x01,
        [DisplayTextResourceAttribute("PeakHighlightAnnotations_Lines")]
        Lines = 0x02,
        [DisplayTextResourceAttribute("PeakHighlightAnnotations_Bold")]
        Bold = 0x04,
    }

    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ItemsToAnnotate
    {
        [DisplayTextResourceAttribute("ItemsToAnnotate_None")]
        None,
        [DisplayTextResourceAttribute("ItemsToAnnotate_All")]
        All,
        [DisplayTextResourceAttribute("ItemsToAnnotate_Best")]
        Best,
        [DisplayTextResourceAttribute("ItemsToAnnotate_Highlighted")]
        Highlighted,
        [DisplayTextResourceAttribute("ItemsToAnnotate_HighlightedElseBest")]
        HighlightedElseBest
    }
    #endregion

    #region MassHunterSoftware
    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum MassHunterTargetDataType
    {
        /// <summary>
        /// Unspecified is pinned to 0, so it is also the default value of the type.
        /// </summary>
        [DisplayTextResourceAttribute("MassHunterTargetDataType_Unspecified")]
        Unspecified = 0,
        [DisplayTextResourceAttribute("MassHunterTargetDataType_SmallMolecules")]
        SmallMolecules,
        [DisplayTextResourceAttribute("MassHunterTargetDataType_Infusion")]
        Infusion,
        [DisplayTextResourceAttribute("MassHunterTargetDataType_Proteins")]
        Proteins
    }

    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum MassHunterMassFilterOptions
    {
        /// <summary>
        /// The resource keys use the prefix MassHunterMassFilter_, not the enum name.
        /// </summary>
        [DisplayTextResourceAttribute("MassHunterMassFilter_Unspecified")]
        Unspecified = 0,
        [DisplayTextResourceAttribute("MassHunterMassFilter_Include")]
        Include,
        [DisplayTextResourceAttribute("MassHunterMassFilter_IncludeForce")]
        IncludeForce,
        [DisplayTextResourceAttribute("MassHunterMassFilter_Exclude")]
        Exclude
    }

    [DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum QualWorkflows
    {
        [DisplayTextResourceAttribute("QualWorkflows_Unspecified")]
        Unspecified = 0,
        [DisplayTextResourceAttribute("QualWorkflows_TargetScreening")]
        TargetScreening,
        [DisplayTextResourceAttribute("QualWorkflows_UnknownIdentification")]
        UnknownIdentification,
        [DisplayTextResourceAttribute("QualWorkflows_SamplePurity")]
        SamplePurity,
        [DisplayTextResourceAttribute("QualWorkflows_Custom")]
        Custom,
        [DisplayTextResourceAttribute("QualWorkflows_Interactive")]
        Interactive
    }
    #endregion

	#region AccessControl
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum NoiseType
    {
        [DisplayTextResourceAttribute("NoiseType_PeakToPeak")]
        PeakToPeak,
        [DisplayTextResourceAttribute("NoiseType_PeakToPeakDrift")]
        PeakToPeakDrift,
        [DisplayTextResourceAttribute("NoiseType_ASTM")]
        ASTM,
        [DisplayTextResourceAttribute("NoiseType_RMS")]
        RMS,
        [DisplayTextResourceAttribute("NoiseType_AutoRMS")]
        AutoRMS,
    }
	#endregion

	#region DataAnalysisDotnetItemsDTO
	/// <summary>
	/// This enum has no display text resources. Members take their numbers from position.
	/// </summary>
	public enum ItemType
	{
		Analysis,
		Category,
		Chromatogram,
		Spectrum,
		Compound,
		Setting,
		Sequence,
		DifferentialCompound,
		DifferentialAnalysis,
		Wizard,
		MirrorPlot,
		MirrorPlotTop,
		MirrorPlotBottom,
		MirrorPlotDifference,
		SequenceCoverage,
		PeptideRelQuantResults,
	}

	/// <summary>
	/// ItemOrder states where one item lies relative to another: Before, After or Same.
	/// </summary>
	public enum ItemOrder
	{
		Before,
		After,
		Same
	}
	#endregion

	#region DataAnalysisGraphicsDTO
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum LimitType
	{
		[DisplayTextResourceAttribute("LimitType_NoLimit")]
		NoLimit,
		[DisplayTextResourceAttribute("LimitType_Inclusive")]
		Inclusive,
		[DisplayTextResourceAttribute("LimitType_Exclusive")]
		Exclusive,
		ABSOLUTE = Inclusive,
	}

	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum LossGainType
	{
		[DisplayTextResourceAttribute("LossGainType_BuildingBlock")]
		BuildingBlock,
		[DisplayTextResourceAttribute("LossGainType_Formula")]
		Formula,
		[DisplayTextResourceAttribute("LossGainType_DeltaMass")]
		DeltaMass,
	}

	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum MolecularFormulaSource
	{
		[DisplayTextResourceAttribute("MolecularFormulaSource_Unspecified")]
		Unspecified,
		[DisplayTextResourceAttribute("MolecularFormulaSource_TargetFormula")]
		TargetFormula,
		[DisplayTextResourceAttribute("MolecularFormulaSource_MolecularFormulaGeneration")]
		MolecularFormulaGeneration,
		[DisplayTextResourceAttribute("MolecularFormulaSource_CpdDatabaseSearch")]
		CpdDatabaseSearch,
	}

	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum MzOperatingRange
	{
		[DisplayTextResourceAttribute("MzOperatingRange_None")]
		None,
		[DisplayTextResourceAttribute("MzOperatingRange_SpecificRange")]
		SpecificRange,
		[DisplayTextResourceAttribute("MzOperatingRange_ChromatogramRange")]
		ChromatogramRange,
	}

	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum MouseTool
	{
		[DisplayTextResourceAttribute("MouseTool_RangeSelection")]
		RangeSelection,
		[DisplayTextResourceAttribute("MouseTool_PeakSelection")]
		PeakSelection,
		[DisplayTextResourceAttribute("MouseTool_ManualIntegration")]
		ManualIntegration,
		[DisplayTextResourceAttribute("MouseTool_WalkSpectrum")]
		WalkSpectrum,
		[DisplayTextResourceAttribute("MouseTool_Annotation")]
		Annotation,
		[DisplayTextResourceAttribute("MouseTool_DeltaMassCaliper")]
		DeltaMassCaliper,
		[DisplayTextResourceAttribute("MouseTool_ManualPeakChange")]
		ManualPeakChange,
		[DisplayTextResourceAttribute("MouseTool_Pin")]
		Pin,
	}

	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum NormalizationModes
	{
		[DisplayTextResourceAttribute("NormalizationModes_None")]
		None,
		[DisplayTextResourceAttribute("NormalizationModes_Each")]
		Each,
		[DisplayTextResourceAttribute("NormalizationModes_All")]
		All,
	}

	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum LibrarySearchType
	{
		/// <summary>
		/// Numbering starts at 1, so UnitMass = 1, AccurateMass = 2 and Both = 3.
		/// default(LibrarySearchType) is 0, which matches no named member here.
		/// </summary>
		[DisplayTextResourceAttribute("LibrarySearchType_UnitMass")]
		UnitMass = 1,
		[DisplayTextResourceAttribute("LibrarySearchType_AccurateMass")]
		AccurateMass,
		[DisplayTextResourceAttribute("LibrarySearchType_Both")]
		Both
	}

	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum MultipleLibrarySearchType
	{
		[DisplayTextResourceAttribute("MultipleLibrarySearchType_All")]
		All,
		[DisplayTextResourceAttribute("MultipleLibrarySearchType_StopWhenFound")]
		StopWhenFound
	}

	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum Pharmacopoeia
	{
		/// <summary>
		/// Unspecified (0) has no display text resource attribute, while None (1) has one.
		/// </summary>
		Unspecified,
		[DisplayTextResourceAttribute("Pharmacopoeia_None")]
		None,
		[DisplayTextResourceAttribute("Pharmacopoeia_USP")]
		USP,
		[DisplayTextResourceAttribute("Pharmacopoeia_BP")]
		BP,
		[DisplayTextResourceAttribute("Pharmacopoeia_DAB")]
		DAB,
		[DisplayTextResourceAttribute("Pharmacopoeia_EP")]
		EP,
		[DisplayTextResourceAttribute("Pharmacopoeia_JP")]
		JP,
		// Names the Quant peak utilities (069) use for the same pharmacopoeias, and two more methods.
		UnitedStatesPharmacopoeia = USP,
		BritishPharmacopoeia = BP,
		GermanDIN = DAB,
		EuropeanPharmacopoeia = EP,
		JapanMOH = JP,
		EPFR,
		MicromolarUS
	}

	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum RTMatchPenalty
	{
		[DisplayTextResourceAttribute("RTMatchPenalty_Gaussian")]
		Gaussian,
		[DisplayTextResourceAttribute("RTMatchPenalty_Trapezoidal")]
		Trapezoidal
	}

	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum NitrogenRule
	{
		[DisplayTextResourceAttribute("NitrogenRule_None")]
		None,
		[DisplayTextResourceAttribute("NitrogenRule_OddElectron")]
		OddElectron,
		[DisplayTextResourceAttribute("NitrogenRule_EvenElectron")]
		EvenElectron
	}

	/// <summary>
	/// This pairs an item id with the new boolean state for that item. Its default value is id 0
	/// with state false.
	/// </summary>
	public struct ItemStateChange
	{
		public int itemId;
		public bool newState;
	}
	#endregion

	#region LinePreference
	/// <summary>
	/// Color, Pattern and Weight are bits. PatternWeight is 0x2 | 0x4 = 6 and ColorPatternWeight is
	/// 0x1 | 6 = 7, so both are combinations of the bits rather than new ones.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	[System.Flags]
	public enum LinePreference
	{
		[DisplayTextResourceAttribute("LinePreference_None")]
		None = 0x00,
		[DisplayTextResourceAttribute("LinePreference_Color")]
		Color = 0x01,
		[DisplayTextResourceAttribute("LinePreference_Pattern")]
		Pattern = 0x02,
		[DisplayTextResourceAttribute("LinePreference_Weight")]
		Weight = 0x04,
		[DisplayTextResourceAttribute("LinePreference_PatternWeight")]
		PatternWeight = Pattern | Weight,
		[DisplayTextResourceAttribute("LinePreference_ColorPatternWeight")]
		ColorPatternWeight = Color | PatternWeight,
	}
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum LinePattern
	{
		[DisplayTextResourceAttribute("LinePattern_Solid")]
		Solid,
		[DisplayTextResourceAttribute("LinePattern_Dash")]
		Dash,
		[DisplayTextResourceAttribute("LinePattern_Dot")]
		Dot,
		[DisplayTextResourceAttribute("LinePattern_DashDot")]
		DashDot,
		[DisplayTextResourceAttribute("LinePattern_DashDotDot")]
		DashDotDot,
	}
	#endregion

	#region MassSpecSoftwareTypes
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum PeakWidthOption
	{
		/// <summary>
		/// The resource keys use the prefix PeakWidthFilter_, not the enum name.
		/// </summary>
		[DisplayTextResourceAttribute("PeakWidthFilter_Unspecified")]
		Unspecified = 0,
		[DisplayTextResourceAttribute("PeakWidthFilter_TheoreticalWidth")]
		TheoreticalWidth,
		[DisplayTextResourceAttribute("PeakWidthFilter_Uncertainty")]
		Uncertainty,
		[DisplayTextResourceAttribute("PeakWidthFilter_HalfTheoreticalWidth")]
		HalfTheoreticalWidth,
	}

	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum MassFilterType
	{
		[DisplayTextResourceAttribute("MassFilterType_FragmentMass")]
		FragmentMass,
		[DisplayTextResourceAttribute("MassFilterType_NeutralLoss")]
		NeutralLoss,
	}

	/// <summary>
	/// These are independent bits from 0x1 to 0x40, so several filters can be active together.
	/// Unspecified (0) means none is active.
	/// </summary>
	[System.Flags]
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum PeakFilterType
	{
		[DisplayTextResourceAttribute("PeakFilterType_Unspecified")]
		Unspecified = 0,
		[DisplayTextResourceAttribute("PeakFilterType_MaximumCount")]
		MaximumCount = 0x1,
		[DisplayTextResourceAttribute("PeakFilterType_DisplayThreshold")]
		DisplayThreshold = 0x2,
		[DisplayTextResourceAttribute("PeakFilterType_SignalToNoiseThreshold")]
		SignalToNoiseThreshold = 0x4,
		[DisplayTextResourceAttribute("PeakFilterType_PeakHeightAbsThreshold")]
		PeakHeightAbsThreshold = 0x8,
		[DisplayTextResourceAttribute("PeakFilterType_PeakHeightPctThreshold")]
		PeakHeightPctThreshold = 0x10,
		[DisplayTextResourceAttribute("PeakFilterType_PeakAreaAbsThreshold")]
		PeakAreaAbsThreshold = 0x20,
		[DisplayTextResourceAttribute("PeakFilterType_PeakAreaPctThreshold")]
		PeakAreaPctThreshold = 0x40,
		// Names the data-analysis module uses for the area thresholds.
		Absolute = PeakAreaAbsThreshold, Relative = PeakAreaPctThreshold, PFTArea = PeakAreaAbsThreshold,
		PEAK_AREA_ABSTHRESH = PeakAreaAbsThreshold, PEAK_AREA_PCTTHRESH = PeakAreaPctThreshold,
	}

	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum PlotAutoscaleMode
	{
		/// <summary>
		/// X is pinned to 0, so default(PlotAutoscaleMode) is X.
		/// </summary>
		[DisplayTextResourceAttribute("PlotAutoscaleMode_X")]
		X = 0,
		[DisplayTextResourceAttribute("PlotAutoscaleMode_Y")]
		Y,
		[DisplayTextResourceAttribute("PlotAutoscaleMode_XY")]
		XY,
	}

	/// <summary>
	/// These are independent bits, so one peak can carry several flags, for example Solvent |
	/// Manual = 0x44.
	/// </summary>
	[System.Flags]
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum PeakFlags
	{
		[DisplayTextResourceAttribute("PeakFlags_NoFlags")]
		NoFlags = 0,
		[DisplayTextResourceAttribute("PeakFlags_Anomaly")]
		Anomaly = 0x1,
		[DisplayTextResourceAttribute("PeakFlags_Normal")]
		Normal = 0x2,
		[DisplayTextResourceAttribute("PeakFlags_Solvent")]
		Solvent = 0x4,
		[DisplayTextResourceAttribute("PeakFlags_TangentSkim")]
		TangentSkim = 0x8,
		[DisplayTextResourceAttribute("PeakFlags_AreaSum")]
		AreaSum = 0x10,
		[DisplayTextResourceAttribute("PeakFlags_Negative")]
		Negative = 0x20,
		[DisplayTextResourceAttribute("PeakFlags_Manual")]
		Manual = 0x40,
	}

	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum PeakLocationType
	{
		/// <summary>
		/// Top and Centroid are given fixed values 0 and 1.
		/// </summary>
		[DisplayTextResourceAttribute("PeakLocationType_Top")]
		Top = 0,
		[DisplayTextResourceAttribute("PeakLocationType_Centroid")]
		Centroid = 1,
		// Names the data-analysis module uses.
		PLTApex = Top, MSD_PEAK_APEX = Top, MSD_APEX_RETTIME = Centroid,
	}

	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum PeakSpectrumDataType
	{
		/// <summary>
		/// The values are fixed, from 0 to 3, and Unspecified is also the default value.
		/// </summary>
		[DisplayTextResourceAttribute("PeakSpectrumDataType_Unspecified")]
		Unspecified = 0,
		[DisplayTextResourceAttribute("PeakSpectrumDataType_MS")]
		MS = 1,
		[DisplayTextResourceAttribute("PeakSpectrumDataType_MSMS")]
		MSMS = 2,
		[DisplayTextResourceAttribute("PeakSpectrumDataType_UV")]
		UV = 3,
	}

	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum RTPenalty
	{
		[DisplayTextResourceAttribute("RTPenalty_Multiplicative")]
		Multiplicative,
		[DisplayTextResourceAttribute("RTPenalty_Additive")]
		Additive,
	}

	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum PeakFillStyle
	{
		[DisplayTextResourceAttribute("PeakFillStyle_None")]
		None = 0,
		[DisplayTextResourceAttribute("PeakFillStyle_Translucent")]
		Translucent,
		[DisplayTextResourceAttribute("PeakFillStyle_Solid")]
		Solid,
	}

	/// <summary>
	/// Each problem is its own bit, so one peak can carry several problems at once. NoProblem (0)
	/// means no bit is set, and HasFlag(NoProblem) is true for every value.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	[System.Flags]
	public enum PeakErrorFlags
	{
		[DisplayTextResourceAttribute("PeakErrorFlags_NoProblem")]
		NoProblem = 0x00,
		[DisplayTextResourceAttribute("PeakErrorFlags_HeightProblem")]
		HeightProblem = 0x01,
		[DisplayTextResourceAttribute("PeakErrorFlags_AreaProblem")]
		AreaProblem = 0x02,
		[DisplayTextResourceAttribute("PeakErrorFlags_WidthProblem")]
		WidthProblem = 0x04,
		[DisplayTextResourceAttribute("PeakErrorFlags_SymmetryProblem")]
		SymmetryProblem = 0x08,
		[DisplayTextResourceAttribute("PeakErrorFlags_MergeProblem")]
		MergeProblem = 0x10,
		[DisplayTextResourceAttribute("PeakErrorFlags_InterferenceProblem")]
		InterferenceProblem = 0x20,
		[DisplayTextResourceAttribute("PeakErrorFlags_Spiky")]
		Spiky = 0x40,
		[DisplayTextResourceAttribute("PeakErrorFlags_ThresholdedDataProblem")]
		ThresholdedDataProblem = 0x80,
		/// <summary>
		/// SeriousProblem is 0x400 (1024). Bits 0x100 and 0x200 are not assigned in this enum, so a
		/// new flag must not reuse any of the values listed here.
		/// </summary>
		[DisplayTextResourceAttribute("PeakErrorFlags_SeriousProblem")]
		SeriousProblem = 0x400,
		// The integrator adapters' (021) names for the integration errors.
		NoError = NoProblem,
		BaselineProblem = 0x800,
		NotFound = 0x1000,
		IgnoredMinimums = 0x2000,
		PredictionError = 0x4000,
		OverlappingPeaks = 0x8000,
		PostProcessFiltered = 0x10000,
		OutsideBaseline = 0x20000,
		Unintegrated = 0x40000,
		StartEqualsEnd = 0x80000,
		NotIntegrated = 0x100000,
		BaselineOverlap = 0x200000,
		HasSaturation = 0x400000,
	}

	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum MassSpectraXUnitType
	{
		[DisplayTextResourceAttribute("MassSpectraXUnitType_MbyZ")]
		MbyZ,
		[DisplayTextResourceAttribute("MassSpectraXUnitType_FlightTime")]
		FlightTime,
	}

	/// <summary>
	/// Composite members overlap here. Header (0x3) is Schema | Key, PeakTable (0x7) is Schema |
	/// Key | Peaks, and All is 0x7 | 0x4 | 0x8 = 0xF. A test such as (value &amp; Header) == Header
	/// is therefore true for PeakTable and All as well. Only Peaks and Spikes are single bits a
	/// caller can set on their own.
	/// </summary>
	[System.Flags]
	public enum PeakListXmlContents
	{
		Unspecified = 0x0,
		Schema = 0x1,
		Key = 0x2,
		/// <summary>
		/// Header equals Schema | Key (0x1 | 0x2 = 0x3), so it is not a separate bit.
		/// </summary>
		Header = 0x3,
		Peaks = 0x4,
		Spikes = 0x8,
		/// <summary>
		/// PeakTable equals Schema | Key | Peaks (0x7), so it already includes Header.
		/// </summary>
		PeakTable = 0x7,
		/// <summary>
		/// Spikes is the only bit outside PeakTable, which makes All 0xF.
		/// </summary>
		All = PeakTable | Peaks | Spikes,
	}
	#endregion

	#region ParameterControls
	/// <summary>
	/// The Serializable attribute covers only this struct. Serializing it also requires the objects
	/// behind both IParameterSet fields to be serializable.
	/// </summary>
	[System.Serializable]
	public struct PSetReferences
	{
		/// <summary>
		/// CurrentPSet holds the set being edited, kept next to OriginalPSet so the two can be
		/// compared or the original restored.
		/// </summary>
		public IParameterSet CurrentPSet;
		public IParameterSet OriginalPSet;
	}

	/// <summary>
	/// Members take their numbers from position, so inserting one renumbers every member after it.
	/// </summary>
	public enum ParamControlButtons
	{
		Run,
		Save,
		Reset,
		Default,
		Edit,
		New,
		Update,
		Import,
		Export,
		Cut,
		Copy,
		Paste,
		Highlight,
		PauseMainHelp,
		ResumeMainHelp,
	}

	/// <summary>
	/// Raised by parameter controls when one of the ParamControlButtons is pressed. The event args
	/// carry the details.
	/// </summary>
	public delegate void ParamControlButtonPressEventHandler(object sender, ParamControlButtonPressEventArgs e);

	/// <summary>
	/// This handler uses plain EventArgs, so no data arrives with the event itself.
	/// </summary>
	public delegate void ParamControlPartialDataEventHandler(object sender, System.EventArgs e);

	/// <summary>
	/// This handler receives ParameterChangedEventArgs describing the change.
	/// </summary>
	public delegate void ParameterChangedEventHandler(object sender, ParameterChangedEventArgs args);
	#endregion
}
