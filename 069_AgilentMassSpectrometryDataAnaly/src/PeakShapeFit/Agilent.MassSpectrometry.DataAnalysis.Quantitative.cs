using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.PeakShapeFit
{
	/// <summary>
	/// Codes are stored in a byte; Unknown sits at 255, the top of that range, well apart from the
	/// other codes.
	/// </summary>
	public enum PeakShapeFitStatus : byte
	{
		Success = 0,
		InvalidFitResults = 1,
		NoConvergence = 2,
		NoModeConvergence = 4,
		Unknown = byte.MaxValue
	}
}
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.NLR
{
	/// <summary>
	/// The array arguments are passed by reference, so an implementation can write results into
	/// dyda for the caller to read after the call.
	/// </summary>
	public delegate double Funcs(double x, double[] a, double[] dyda);
	/// <summary>
	/// ValueDF returns f(x) and sets dfdx in one call. For a Newton step x - f/f', f = x*x - 2 at x
	/// = 1 gives f = -1 and f' = 2, so the next x is 1.5.
	/// </summary>
#if false // repeat of NLR/NewtonRaphson.cs, which is the copy built
	public interface INewtonRaphsonFunc
	{
		double Value(double x);
		double ValueDF(double x, out double dfdx);
	}
#endif
}
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CefFileIO
{
	/// <summary>
	/// Implementations decide the sort order through IComparable, so lists of peaks can be sorted
	/// without a separate comparer.
	/// </summary>
	public interface ICefPeak : IComparable
	{
		double MZ { get; }
		double Intensity { get; }
	}
	public interface ICefSpectrum
	{
		string ScanType { get; set; }
		/// <summary>
		/// These are nullable, so a spectrum can lack an energy or voltage value, and callers must
		/// check HasValue first.
		/// </summary>
		double? CollisionEnergy { get; }
		double? FragmentorVoltage { get; }
		string Type { get; set; }
		double MzOfInterest { get; }
		IonPolarity IonPolarity { get; set; }
		List<ICefPeak> Peaks { get; set; }
	}
	/// <summary>
	/// A fragment peak is also an ICefPeak, so it carries MZ and Intensity besides the optional
	/// scores below.
	/// </summary>
	public interface ICefFragmentIonPeak : ICefPeak, IComparable
	{
		double? CollisionEnergy { get; }
		double? FragmentorVoltage { get; }
		double? CoelutionScore { get; }
		double? LibraryAbundance { get; }
	}
	public interface ICefFragmentIonConfirmation
	{
		IonPolarity IonPolarity { get; set; }
		List<ICefFragmentIonPeak> FragmentIonPeaks { get; set; }
	}
	public interface ICefCompound
	{
		string Name { get; }
		double NeutralMass { get; }
		double RetentionTimeInMinutes { get; }
		/// <summary>
		/// This is a string, not a number, so callers must parse it before doing arithmetic with
		/// it.
		/// </summary>
		string BasePeakAbundance { get; }
		string FeatureFindingAlgorithm { get; }
		string CasNumber { get; }
		string Formula { get; }
		ICefSpectrum GetSpectrum();
		ICefFragmentIonConfirmation GetFragmentIonConfirmation();
	}
	/// <summary>
	/// Compounds are read one at a time through GetNextCompound; dispose the file once reading is
	/// done.
	/// </summary>
	public interface ICefFile : IDisposable
	{
		bool GCQTOF { get; }
		ICefCompound GetNextCompound();
	}
}
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Each DisplayTextResourceAttribute key must exist in this resource set for the member's
	/// display text to be found.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum UncertaintyMode
	{
		[DisplayTextResourceAttribute("UncertaintyMode_Relative")]
		Relative,
		[DisplayTextResourceAttribute("UncertaintyMode_Absolute")]
		Absolute
	}
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum SymmetryCalculationType
	{
		[DisplayTextResourceAttribute("SymmetryCalculationType_UnitedStatesPharmacopoeia")]
		UnitedStatesPharmacopoeia,
		[DisplayTextResourceAttribute("SymmetryCalculationType_JapanesePharmacopoeia")]
		JapanesePharmacopoeia,
		[DisplayTextResourceAttribute("SymmetryCalculationType_EuropeanPharmacopoeia")]
		EuropeanPharmacopoeia
	}
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum StandardMode
	{
		[DisplayTextResourceAttribute("StandardMode_IStd")]
		IStd,
		[DisplayTextResourceAttribute("StandardMode_EStd")]
		EStd
	}
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum SpectrumScanInclusion
	{
		[DisplayTextResourceAttribute("SpectrumScanInclusion_Apex")]
		Apex,
		[DisplayTextResourceAttribute("SpectrumScanInclusion_Average")]
		Average
	}
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum SpectrumExtractionOverride
	{
		[DisplayTextResourceAttribute("SpectrumExtractionOverride_Default")]
		Default,
		[DisplayTextResourceAttribute("SpectrumExtractionOverride_TargetedMSMS")]
		TargetedMSMS,
		[DisplayTextResourceAttribute("SpectrumExtractionOverride_AverageScan")]
		AverageScan,
		[DisplayTextResourceAttribute("SpectrumExtractionOverride_DeconvolutedScan")]
		DeconvolutedScan,
		// Names the Quant MS data access (027) uses.
		None = Default,
		FullScanForMs2 = 4,
		DIAProduct = 5,
	}
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum SampleType
	{
		// No sample type recognised (014 Worklist).
		Unknown = -1,
		[DisplayTextResourceAttribute("SampleType_Sample")]
		Sample,
		[DisplayTextResourceAttribute("SampleType_Blank")]
		Blank,
		[DisplayTextResourceAttribute("SampleType_Calibration")]
		Calibration,
		[DisplayTextResourceAttribute("SampleType_QC")]
		QC,
		[DisplayTextResourceAttribute("SampleType_CC")]
		CC,
		[DisplayTextResourceAttribute("SampleType_Double_Blank")]
		DoubleBlank,
		[DisplayTextResourceAttribute("SampleType_Matrix")]
		Matrix,
		[DisplayTextResourceAttribute("SampleType_Matrix_Dup")]
		MatrixDup,
		[DisplayTextResourceAttribute("SampleType_Matrix_Blank")]
		MatrixBlank,
		[DisplayTextResourceAttribute("SampleType_Tune_Check")]
		TuneCheck,
		[DisplayTextResourceAttribute("SampleType_Response_Check")]
		ResponseCheck
	}
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum ScanType
	{
		[DisplayTextResourceAttribute("ScanType_MRM")]
		MRM,
		[DisplayTextResourceAttribute("ScanType_NeutralLoss")]
		NeutralLoss,
		[DisplayTextResourceAttribute("ScanType_NeutralGain")]
		NeutralGain,
		[DisplayTextResourceAttribute("ScanType_ProductIon")]
		ProductIon,
		[DisplayTextResourceAttribute("ScanType_PrecursorIon")]
		PrecursorIon,
		[DisplayTextResourceAttribute("ScanType_Ms1Scan")]
		Ms1Scan,
		[DisplayTextResourceAttribute("ScanType_Ms2Scan")]
		Ms2Scan,
		[DisplayTextResourceAttribute("ScanType_Ms1SIM")]
		Ms1SIM,
		[DisplayTextResourceAttribute("ScanType_Ms2SIM")]
		Ms2SIM,
		// Names the Quant MS data access (027) uses.
		MS = Ms1Scan,
	}
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum VerifiedIonType
	{
		[DisplayTextResourceAttribute("VerifiedIonType_SANTEAccurateMass")]
		SANTE_AccurateMass,
		[DisplayTextResourceAttribute("VerifiedIonType_SANTEUnitMass")]
		SANTE_UnitMass
	}
	[DisplayTextResourceAssemblyAttribute("Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties.Resources")]
	public enum SmoothingType
	{
		[DisplayTextResourceAttribute("SmoothingType_None")]
		None,
		[DisplayTextResourceAttribute("SmoothingType_Gaussian")]
		Gaussian,
		[DisplayTextResourceAttribute("SmoothingType_SG23")]
		SavitzkyGolay23,
		[DisplayTextResourceAttribute("SmoothingType_SG45")]
		SavitzkyGolay45
	}
}
