using System;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Microsoft.VisualBasic.Devices;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Data access configuration settings
	/// </summary>
	public class DataAccessConfig
	{
		#region Constants
		private const string GroupName = "AppLogic";
		private const string SectionName = "DataAccess";
		// Default settings values (declared as named constants purely to aid clarity).
		private const bool DEFAULT_USE_OLD_DATA_ACCESS = true;
		private const bool DEFAULT_USE_FEATURE_DATA_ACCESS = false;
		private const bool DEFAULT_ENABLE_FEATURE_CACHE = true;
		private const bool DEFAULT_USE_INDEXED_DATA_ACCESS = true;
		private const bool DEFAULT_USE_MRM_DATA_ACCESS = true;
		private const bool DEFAULT_USE_COMPOUND_NAMES_IN_MRM_DATA_ACCESS = true;
		private const bool DEFAULT_USE_COMPOUND_NAMES_FOR_SPECTRUM_EXTRACTION = false;
		private const bool DEFAULT_FILL_GAPS_WITH_ZEROS = true;
		private const bool DEFAULT_USE_HIGH_RESOLUTION_KEYS = true;
		private const bool DEFAULT_ENABLE_OPTIMIZED_BATCH_ANALYSIS = false;
		private const bool DEFAULT_ENABLE_MULTI_THREADED_BATCH_ANALYSIS = false;
		private const bool DEFAULT_USE_PROFILE_DATA = false;
		private const bool DEFAULT_ENABLE_BASELINE_EXTENSION = false;
		private const bool DEFAULT_USE_MAXIMUM_ABUNDANCE_FEATURE_ONLY = false;
		private const bool DEFAULT_USE_SMALL3DPEAKS = false;
		private const double DEFAULT_DATA_ACCESS_MULTIPLIER = 1e6;
		/// <summary>
		/// This constant is the default cap of 8 GB, equal to 8 × 1024³ bytes. The configured or
		/// default cap is later clamped to the RAM left after the OS reserve.
		/// </summary>
		private const long DEFAULT_MAX_QUANT_MEMORY_BYTES = 8589934592; // 8 GB.
		/// <summary>
		/// This many bytes are treated as reserved for the OS and are subtracted from physical
		/// memory before the memory cap is applied.
		/// </summary>
		private const long RAM_REQUIRED_FOR_OS = 4294967296; //4GB
		/// <summary>
		/// A value of zero means "not yet computed". TotalAvailableApplicationRAM fills this field
		/// on first use and then reuses it.
		/// </summary>
		private static long s_totalAvailableRAM;
		/// <summary>Names of configuration settings</summary>
		class SettingName
		{
			public const string UseOldDataAccess = "UseOldDataAccess";
			public const string UseFeatureDataAccess = "UseFeatureDataAccess";
			public const string EnableFeatureCache = "EnableFeatureCache";
			public const string UseIndexedDataAccess = "UseIndexedDataAccess";
			public const string UseMRMDataAccess = "UseMRMDataAccess";
			public const string UseCompoundNamesInMRMDataAccess = "UseCompoundNamesInMRMDataAccess";
			public const string UseCompoundNamesForSpectrumExtraction = "UseCompoundNamesForSpectrumExtraction";
			public const string FillGapsWithZeros = "FillGapsWithZeros";
			public const string UseHighResolutionKeys = "UseHighResolutionKeys";
			public const string EnableOptimizedBatchAnalysis = "EnableOptimizedBatchAnalysis";
			public const string EnableMultiThreadedAnalysis = "EnableMultiThreadedAnalysis";
			public const string UseProfileData = "UseProfileData";
			public const string EnableBaselineExtension = "EnableBaselineExtension";
			public const string UseMaximumAbundanceFeatureOnly = "UseMaximumAbundanceFeatureOnly";
			public const string UseSmall3dPeaks = "UseSmall3dPeaks";
			public const string DataAccessMultiplier = "DataAccessMultiplier";
			public const string MaxQuantMemoryBytes = "MaxQuantMemoryBytes";
		}

		#endregion
		/// <summary>
		/// All of these static initializers run once, in textual order, when the type is first
		/// touched. The settings are therefore fixed for the whole process, and a change to the
		/// configuration needs a restart to take effect.
		/// </summary>
		private static bool s_UseIndexedDataAccess = AppLogicConfiguration.GetLocalValue(
			GroupName, SectionName, SettingName.UseIndexedDataAccess, DEFAULT_USE_INDEXED_DATA_ACCESS);
		private static bool s_MRMDataAccess = AppLogicConfiguration.GetLocalValue(
			GroupName, SectionName, SettingName.UseMRMDataAccess, DEFAULT_USE_MRM_DATA_ACCESS);
		private static bool s_UseCompoundNamesInMRMDataAccess = AppLogicConfiguration.GetLocalValue(
			GroupName, SectionName, SettingName.UseCompoundNamesInMRMDataAccess, DEFAULT_USE_COMPOUND_NAMES_IN_MRM_DATA_ACCESS);
		private static bool s_UseCompoundNamesForSpectrumExtraction = AppLogicConfiguration.GetLocalValue(
			GroupName, SectionName, SettingName.UseCompoundNamesForSpectrumExtraction, DEFAULT_USE_COMPOUND_NAMES_FOR_SPECTRUM_EXTRACTION);
		private static bool s_FillGapsWithZeros = AppLogicConfiguration.GetLocalValue(
			GroupName, SectionName, SettingName.FillGapsWithZeros, DEFAULT_FILL_GAPS_WITH_ZEROS);
		private static bool s_UseHighResolutionKeys = AppLogicConfiguration.GetLocalValue(
			GroupName, SectionName, SettingName.UseHighResolutionKeys, DEFAULT_USE_HIGH_RESOLUTION_KEYS);
		private static bool s_UseFeatureDataAccess = AppLogicConfiguration.GetLocalValue(
			GroupName, SectionName, SettingName.UseFeatureDataAccess, DEFAULT_USE_FEATURE_DATA_ACCESS);
		private static bool s_EnableFeatureCache = AppLogicConfiguration.GetLocalValue(
			GroupName, SectionName, SettingName.EnableFeatureCache, DEFAULT_ENABLE_FEATURE_CACHE);
		private static bool s_UseOldDataAccess = AppLogicConfiguration.GetLocalValue(
			GroupName, SectionName, SettingName.UseOldDataAccess, DEFAULT_USE_OLD_DATA_ACCESS);
		private static bool s_UseProfileData = AppLogicConfiguration.GetLocalValue(
			GroupName, SectionName, SettingName.UseProfileData, DEFAULT_USE_PROFILE_DATA);
        private static bool s_EnableBaselineExtension = AppLogicConfiguration.GetLocalValue(
            GroupName, SectionName, SettingName.EnableBaselineExtension, DEFAULT_ENABLE_BASELINE_EXTENSION);
		private static bool s_UseMaximumAbundanceFeatureOnly = AppLogicConfiguration.GetLocalValue(
			GroupName, SectionName, SettingName.UseMaximumAbundanceFeatureOnly, DEFAULT_USE_MAXIMUM_ABUNDANCE_FEATURE_ONLY);
		private static bool s_UseSmall3dPeaks = AppLogicConfiguration.GetLocalValue(
            GroupName, SectionName, SettingName.UseSmall3dPeaks, DEFAULT_USE_SMALL3DPEAKS);
		private static double s_DataAccessMultiplier = AppLogicConfiguration.GetLocalValue(
			GroupName, SectionName, SettingName.DataAccessMultiplier, DEFAULT_DATA_ACCESS_MULTIPLIER);
		/// <summary>
		/// The configured cap cannot exceed physical RAM minus the 4 GB reserve. On a 16 GB machine
		/// that gives min(12 GB, 8 GB) = 8 GB; on an 8 GB machine it gives min(4 GB, 8 GB) = 4 GB.
		/// This initializer calls the property, which reads s_totalAvailableRAM. That field has no
		/// initializer, so it is already zero when this line runs.
		/// </summary>
		private static long s_MaxQuantMemoryBytes = Math.Min(TotalAvailableApplicationRAM, AppLogicConfiguration.GetLocalValue(
			GroupName, SectionName, SettingName.MaxQuantMemoryBytes, DEFAULT_MAX_QUANT_MEMORY_BYTES));
		private static bool s_OptimizedBatchAnalysis = AppLogicConfiguration.GetLocalValue(
			GroupName, SectionName, SettingName.EnableOptimizedBatchAnalysis, DEFAULT_ENABLE_OPTIMIZED_BATCH_ANALYSIS);
        private static bool s_MultiThreadedAnalysis = AppLogicConfiguration.GetLocalValue(
            GroupName, SectionName, SettingName.EnableMultiThreadedAnalysis, DEFAULT_ENABLE_MULTI_THREADED_BATCH_ANALYSIS);
        /// <summary>
        /// Whether to use indexed data access (interpolation of unmeasured points in EICs)
        /// </summary>
        public static bool UseIndexedDataAccess
        {
            get { return DataAccessConfig.s_UseIndexedDataAccess; }
        }
		/// <summary>
		/// Whether to use MRM data access (targeted peak positions over a range)
		/// </summary>
		public static bool UseMRMDataAccess
		{
			get { return DataAccessConfig.s_MRMDataAccess; }
		}
		/// <summary>
		/// Whether to use compound names (instead of ms formula + rt time) for MRM data access
		/// </summary>
		public static bool UseCompoundNamesInMRMDataAccess
		{
			get { return DataAccessConfig.s_UseCompoundNamesInMRMDataAccess; }
		}
		/// <summary>
		/// Whether to use compound names (instead of mass) for spectrum extraction
		/// </summary>
		public static bool UseCompoundNamesForSpectrumExtraction
		{
			get { return DataAccessConfig.s_UseCompoundNamesForSpectrumExtraction; }
		}
		/// <summary>
		/// Whether to fill unmeasured points with zeros
		/// </summary>
		public static bool FillGapsWithZeros
		{
			get { return DataAccessConfig.s_FillGapsWithZeros; }
		}
		/// <summary>
		/// Whether to use high resolution keys
		/// </summary>
		public static bool UseHighResolutionKeys
		{
			get { return DataAccessConfig.s_UseHighResolutionKeys; }
		}
		/// <summary>
		/// Whether to use feature data access.
		/// </summary>
		public static bool UseFeatureDataAccess
		{
			get { return DataAccessConfig.s_UseFeatureDataAccess; }
		}
		/// <summary>
		/// Whether to enable the feature cache.
		/// </summary>
		public static bool EnableFeatureCache
		{
			get { return DataAccessConfig.s_EnableFeatureCache; }
		}
		/// <summary>
		/// Whether to use old data access.
		/// </summary>
		public static bool UseOldDataAccess
		{
			get { return DataAccessConfig.s_UseOldDataAccess; }
		}
		/// <summary>
		/// Whether to use profile mode in data acess.
		/// </summary>
		public static bool UseProfileData
		{
			get { return DataAccessConfig.s_UseProfileData; }
		}
		/// <summary>
		/// Whether to use baseline extension for data access algorithms.
		/// </summary>
		public static bool EnableBaselineExtension
		{
			get { return DataAccessConfig.s_EnableBaselineExtension; }
		}
		/// <summary>
		/// Whether to use only maximum abundance feature for data access.
		/// </summary>
		public static bool UseMaximumAbundanceFeatureOnly
		{
			get { return DataAccessConfig.s_UseMaximumAbundanceFeatureOnly; }
		}
		/// <summary>
		/// Whether to use only small 3d peaks in data access.
		/// </summary>
		/// <remarks>
		/// Small3d peaks results in a faster peak detection algorithm that works better for
		/// short narrow chromatographic peaks.
		/// </remarks>
		public static bool UseSmall3dPeaks
		{
			get { return DataAccessConfig.s_UseSmall3dPeaks; }
		}
		/// <summary>
		/// Data acess multiplier.
		/// </summary>
		public static double DataAccessMultiplier
		{
			get { return DataAccessConfig.s_DataAccessMultiplier; }
		}
		/// <summary>
		/// Maximum number of bytes for Quant to use.
		/// </summary>
		public static long MaxQuantMemoryBytes
		{
			get { return DataAccessConfig.s_MaxQuantMemoryBytes; }
		}

		/// <summary>
		/// Whether to use optimized batch analysis.
		/// </summary>
		public static bool EnableOptimizedBatchAnalysis
		{
			get { return s_OptimizedBatchAnalysis; }
		}
        public static bool EnableMultiThreadedAnalysis
        {
            get { return s_MultiThreadedAnalysis; }
        }
		/// <summary>
		/// This is physical memory minus the OS reserve, or all physical memory when it does not
		/// exceed the reserve. It is computed once and cached in
		/// s_totalAvailableRAM.
		/// </summary>
		public static long TotalAvailableApplicationRAM
		{
			get    
			{
				if ( s_totalAvailableRAM == 0)
				{
					// ComputerInfo comes from Microsoft.VisualBasic.Devices. Its
					// TotalPhysicalMemory is an unsigned byte count, so it is cast to long before
					// the subtraction.
					ComputerInfo mycomp = new ComputerInfo();
					// subtract out RAM_REQUIRED_FOR_OS when physical memory exceeds it
					long physicalRAM = (long)mycomp.TotalPhysicalMemory;
					s_totalAvailableRAM = physicalRAM > RAM_REQUIRED_FOR_OS ? physicalRAM - RAM_REQUIRED_FOR_OS : physicalRAM;
				}
				return s_totalAvailableRAM ;

			}
		}
    }
}
