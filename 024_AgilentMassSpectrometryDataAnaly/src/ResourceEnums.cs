using System;
using System.Resources;
using System.Xml.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// The algorithms used to measure sample purity.
	/// </summary>
	[System.FlagsAttribute]
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum SamplePurityAlgorithms
	{
		/// <summary>
		/// Unspecified is 0, meaning no algorithm bit is set; each other member is a distinct bit,
		/// so several algorithms can be combined, e.g. TIC | ADC gives 0x0005.
		/// </summary>
		[DisplayTextResourceAttribute("SamplePurityAlgorithm_Unspecified")]
		Unspecified	= 0,
		[DisplayTextResourceAttribute("SamplePurityAlgorithm_TIC")]
		TIC			= 0x0001,
		[DisplayTextResourceAttribute("SamplePurityAlgorithm_EICByTIC")]
		EICByTIC	= 0x0002,
		[DisplayTextResourceAttribute("SamplePurityAlgorithm_ADC")]
		ADC			= 0x0004,
		[DisplayTextResourceAttribute("SamplePurityAlgorithm_UVSignalA")]
		UVSignalA	= 0x0008,
		[DisplayTextResourceAttribute("SamplePurityAlgorithm_UVSignalB")]
		UVSignalB	= 0x0010,
		[DisplayTextResourceAttribute("SamplePurityAlgorithm_UVSignalC")]
		UVSignalC	= 0x0020,
		[DisplayTextResourceAttribute("SamplePurityAlgorithm_TWC")]
		TWC			= 0x0040,
	}

	/// <summary>
	/// The outcome of a sample purity measurement.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum SamplePurityResult
	{
		/// <summary>
		/// Pass is 0, so a default-initialised result reads as Pass.
		/// </summary>
		[DisplayTextResourceAttribute("SamplePurity_Pass")]
		Pass			= 0,
		[DisplayTextResourceAttribute("SamplePurity_Fail")]
		Fail			= 1,
		[DisplayTextResourceAttribute("SamplePurity_CannotMeasure")]
		CannotMeasure	= 2,
	}

	/// <summary>
	/// The basis on which a scan is selected.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum ScanSelectionBasis
	{
		/// <summary>
		/// Values are pinned, so stored selections keep their meaning if members are reordered.
		/// </summary>
		[DisplayTextResourceAttribute("ScanSelectionBasis_SequenceCoverage")]
		SequenceCoverage	= 0,
		[DisplayTextResourceAttribute("ScanSelectionBasis_BasePeak")]
		BasePeak			= 1,
		[DisplayTextResourceAttribute("ScanSelectionBasis_TotalIonAbundance")]
		TotalIonAbundance	= 2,
		[DisplayTextResourceAttribute("ScanSelectionBasis_FragmentCount")]
		FragmentCount		= 3,
	}

	/// <summary>
	/// These are all the different ways to selectively find and return just
	/// "scans", based on the scan filtering values contained in the ScanRecord.
	/// All might mean all scans, or all ms spectra, or a very specific scan, etc.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	public enum ScanTypeFilter
	{
		/// <summary>
		/// No parameters apply, thus means all scans.
		/// </summary>
		[DisplayTextResourceAttribute("ScanTypeFilter_All")]
		All,
		/// <summary>
		/// Return all regular mass spectra, not celibration spectra.
		/// </summary>
		[DisplayTextResourceAttribute("ScanTypeFilter_AllMSLevels")]
		AllMSLevels,
		/// <summary>
		/// return just spectra at a specific MS level (MSLevel)
		/// </summary>
		[DisplayTextResourceAttribute("ScanTypeFilter_SpecificMSLevel")]
		SpecificMSLevel,
		/// <summary>
		/// return scans at explicit levels.
		/// </summary>
		[DisplayTextResourceAttribute("ScanTypeFilter_Explicit")]
		Explicit
	}

	// score flags (scoring facts)
	/// <summary>
	/// These are the ways molecules or fragments might or might not match the given MS or MS/MS
	/// scan being examined.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	[System.FlagsAttribute]
	public enum SearchCriteria
	{
		/// <summary>
		/// Every member is a distinct bit and none is zero, so a value of 0 matches no named
		/// criterion.
		/// </summary>
		[DisplayTextResourceAttribute("SearchCriteria_CollisionEnergy")]
		CollisionEnergy		= 0x0001,
		[DisplayTextResourceAttribute("SearchCriteria_FragmentationVoltage")]
		FragmentationVoltage = 0x0002,
		[DisplayTextResourceAttribute("SearchCriteria_IonizationMode")]
		IonizationMode		= 0x0004,
		[DisplayTextResourceAttribute("SearchCriteria_Polarity")]
		Polarity			= 0x0008,
		[DisplayTextResourceAttribute("SearchCriteria_ScanType")]
		ScanType			= 0x0010,
		[DisplayTextResourceAttribute("SearchCriteria_InstrumentType")]
		InstrumentType		= 0x0020,
		[DisplayTextResourceAttribute("SearchCriteria_PrecursorIon")]
		PrecursorIon		= 0x0040,
	}

	/// <summary>
	/// The search Methods used with a particular set of search criteria to locate potential
	/// molecule candidates
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
	[System.FlagsAttribute]
	public enum SearchMethod
	{
			/// <summary>
			/// Both is the bitwise OR of Forward and Reverse (0x1 | 0x2 = 0x3), so a mask test for
			/// either direction is also true for Both.
			/// </summary>
			[DisplayTextResourceAttribute("SearchMethod_Unspecified")]
		Unspecified = 0,
		[DisplayTextResourceAttribute("SearchMethod_Forward")]
		Forward		= 0x0001,
		[DisplayTextResourceAttribute("SearchMethod_Reverse")]
		Reverse		= 0x0002,
		[DisplayTextResourceAttribute("SearchMethod_Both")]
		Both		=0x0003,
	}
}
