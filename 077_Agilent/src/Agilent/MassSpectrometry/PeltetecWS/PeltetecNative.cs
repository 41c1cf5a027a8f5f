// Stand-in for the native Peltetec file layer that was compiled into this mixed-mode assembly
// (the C++ file I/O, its record structs and the 4000CMth method type library). No native reader
// exists on this platform: the record types are opaque blocks of their native size, memory comes
// from the process heap, and every file call answers "file not readable", so a Peltetec file is
// refused the way the readers report unreadable files (no sections, no acquisition information).
using System;
using System.Runtime.InteropServices;

/// <summary>The native runtime helpers (heap, section reads, string release).</summary>
internal static unsafe class Module1
{
	public static void* malloc(uint size) { return (void*)Marshal.AllocHGlobal((int)Math.Max(size, 1u)); }
	public static void free(void* p) { if (p != null) Marshal.FreeHGlobal((IntPtr)p); }
	public static void nl(void* p) { }
	// No native section is ever opened, so a section is empty and reads nothing.
	public static int SizeofSection(Agilent.MassSpectrometry.PeltetecWS.DIR* aSection) { return 0; }
	public static uint _sread(Agilent.MassSpectrometry.PeltetecWS.DIR* aSection, void* aBuffer, uint aSize) { return 0u; }
	public static void __ExceptionPtrCopy(void* destination, void* source) { }
	public static void __ExceptionPtrDestroy(void* target) { }
}


namespace Agilent.MassSpectrometry.PeltetecWS
{
	internal enum MSRetCode
	{
		MSERR_None = 0,
		MSERR_FileNotReadable = 1,
	}

	internal enum MassDataType
	{
		ms_profile = 0,
		ms_peak = 1,
	}

	[StructLayout(LayoutKind.Sequential, Size = 2570)]
	internal struct DF_ACQINFO_EX { }

	[StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct DF_SAMPLEPREPINFO { }

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct ACQ_tag { }

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct DIR { }

	internal struct EXPERIMENT
	{
		public int version;
		public int nsegs;
		public int ionization_mode;
	}

	internal struct ION_SCHEME
	{
		public double c1_mass;
		public double A3fixme;
		public double A6fixme;
		public double neutral_mass;
		public int polarity;
	}

	internal struct AUTOMETH
	{
		public double amA1, amA2, amAbsThreshold, amCSThreshold, amCentroidThres, amGain, amHardGain,
			amHiThreshold, amLoThreshold, amMass, amOffset, amRegional, amRegionalThres, amSelector;
	}

	internal struct MS_SCAN_METHOD
	{
		public AUTOMETH autometh;
	}

	internal struct SCAN_DESCRIPTION
	{
		public MS_SCAN_METHOD ms_scan_method;
		public double mFocPositive;
		public double mFocNegative;
	}

	internal static unsafe class NativeModule
	{
		public static int SizeofSection(DIR* aSection) { return Module1.SizeofSection(aSection); }
		public static void* malloc(uint size) { return Module1.malloc(size); }
		public static uint _sread(DIR* aSection, void* aBuffer, uint aSize) { return Module1._sread(aSection, aBuffer, aSize); }
		public static void free(void* p) { Module1.free(p); }
	}

	/// <summary>The native method-section directory: no section opens here.</summary>
	internal static unsafe class PeltetecSection
	{
		public static DIR* OpenMethod(sbyte* aFileName, int aModuleType, int aModuleAddress) { return null; }
		public static void CloseSection(DIR* aSection) { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct MAXSATURNFILEMETHOD { }

	internal partial class PeltetecFile
	{
		public PeltetecFile(string aFileName)
		{
			mMarshalContext = new msclr.interop.marshal_context();
			// No native section directory: the file lists no sections.
			mSectionNames = null;
		}

		public virtual string[] GetSectionNames()
		{
			return mSectionNames ?? new string[0];
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetModuleInfoFromSectionName(string aSectionName, int* oModuleType, int* oModuleAddress)
		{
			return false;
		}

		internal static unsafe void* @new(uint size)
		{
			return (void*)Marshal.AllocHGlobal((int)size);
		}

		internal static unsafe void delete(void* p, uint size)
		{
			Marshal.FreeHGlobal((IntPtr)p);
		}

		internal static unsafe MSRetCode MS_GetAcquInfoEx(ACQ_tag* aHandle, DF_ACQINFO_EX* aInfo)
		{
			return MSRetCode.MSERR_FileNotReadable;
		}

		internal static unsafe int MS_CloseAcquSection(ACQ_tag* aHandle)
		{
			return (int)MSRetCode.MSERR_None;
		}
	}
}

namespace Agilent.MassSpectrometry.PeltetecWS
{
	internal partial class CyleNo
	{
		// The acquisition section is opened by the native layer; none opens here.
		private bool OpenAcquisitionSection() { return false; }
		private bool LoadTimeSegments() { return false; }
		private void LoadSectionMSResults() { }
		private void LoadSamplePrep() { }
		private void LoadRecalcLog() { }
		private static string GetInstrumentModuleType(ushort aModuleType) { return ""; }

		public virtual IPeltetecSpectrum GetSpectrumByIndex1Based(int spectrumIndexOneBased)
		{
			if (spectrumIndexOneBased < 1 || spectrumIndexOneBased > mNumberOfSpectra)
				throw new ArgumentOutOfRangeException("spectrumIndexOneBased");
			// The scan records are read by the native layer, which gives no spectra here.
			return null;
		}
	}
}

namespace Agilent.MassSpectrometry.PeltetecWS
{
	/// <summary>Picks the method reader from the revision stored in the method section.</summary>
	internal static class PeltetecMethodFactory
	{
		public static unsafe PeltetecMethod GetMethod(sbyte* aFileName, int aModuleType, int aModuleAddress)
		{
			// The revision is read from the native method section, which does not open here.
			return PeltetecMethod240Factory.GetMethod(aFileName, aModuleType, aModuleAddress);
		}
	}

	internal partial class PeltetecMethod240Factory
	{
		private static unsafe int GetRevisionNumber(sbyte* aFileName, int aModuleType, int aModuleAddress)
		{
			DIR* dir = PeltetecSection.OpenMethod(aFileName, aModuleType, aModuleAddress);
			if (dir == null)
				return 0;
			PeltetecSection.CloseSection(dir);
			return 0;
		}
	}

	/// <summary>A Peltetec method (.MTH) file: its compound table and internal standards.</summary>
	internal class PeltetecMethodFile : PeltetecFile, IPeltetecMethodFile
	{
		public PeltetecMethodFile(string aFileName) : base(aFileName) { }

		// The compound records are read by the native layer; an unreadable file has none.
		public IPeltetecPeakRecord[] GetCompoundTable() { return new IPeltetecPeakRecord[0]; }
		public IPeltetecPeakRecord[] GetISTDs() { return new IPeltetecPeakRecord[0]; }
		public PeltetecNoiseType NoiseType { get { return PeltetecNoiseType.Unspecified; } }
		public PeltetecUncertainty Uncertainty { get { return PeltetecUncertainty.Unspecified; } }
		public string InstrumentType { get { return ""; } }
		public void Dispose() { }
	}
}

namespace Agilent.MassSpectrometry.PeltetecWS.MS4000
{
	internal enum MSIonType
	{
		EI, CI, EI_Pos, CI_Pos, EI_Neg, CI_Neg, DCI, NCI, ESI, APCI, APPI, NanoSpray, MALDI, PB,
		ES_P, ES_N, ES_P_PB, ES_N_PB, ES_N_APCI, ES_P_APPCI, ES_N_APPCI, MCC_P, MCC_N,
	}

	internal enum MSScanType
	{
		Normal, Scan, SIM, uSIM, MSMS, MS_MS, MSMS_MSMS, MS_n, FIXMS, CHARGE, AllIons, DDScan,
		HR_SIM, HR_Scan, NLScan, ProductScan,
	}

	internal enum MSPolarity
	{
		Polarity_Pos, Polarity_Neg,
	}

	internal struct CMth
	{
		public int VersionPlus100Format;
		public int NumberOfSegments;
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct __MIDL___MIDL_itf__4000CMth_0000_0101 { }

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct __MIDL___MIDL_itf__4000CMth_0000_0103 { }
}
