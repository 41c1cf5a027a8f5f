namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Text;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
	    
	/// <summary>
    /// Holds the supported strings for the application configuration key system and the setters/getters
    /// for those keys. This class also holds known application constants, such as names, for the sake of
    /// comparing them with other values known to be true at configuration time
    /// </summary>
    public static class AppFeatureConfig
    {
        #region Application-level keys
        // These are the values of the strings of the Products-specific keys
        /// <summary>CyvaVik Chromatography Data System product name.</summary>
        public const string CyvaVik_DA = "agilent.cyvavik.dataanalysis";
        /// <summary>CyvaVik Chromatography Data System Processing Server product name.</summary>
        public const string CyvaVik_ProcessingServer = "agilent.chromatography.dataanalysis.processing.processingserver";
        /// <summary>CyvaVik Chromatography Data System AcquisitionUI product name.</summary>
        public const string CyvaVik_AcqUI = "agilent.cyvavik.acquisitionclient";
        /// <summary>CyvaVik Chromatography Data System Instrument Server product name.</summary>
        public const string CyvaVik_InstrumentServer = "acquisitionserver";
        /// <summary>Bioconfirm application name.</summary>
        public const string BioconfirmAssembly = "agtbioconfirm";
        /// <summary>Agilent CyvaVik CDS Data Analysis application name.</summary>
        public const string SequenceManagerAssembly = "agtsequencemanager";
        /// <summary>Mass Profiler application name.</summary>
        public const string ProfinderAssembly = "agtprofinder";
        /// <summary>Qualitative Analysis Level 1 application name.</summary>
        public const string QualAssembly = "agtqual";
        /// <summary>Database Search application name.</summary>
        public const string IDBrowserAssembly = "agtidbrowser";
        /// <summary>Qualitative Navigator application name.</summary>
        public const string AutomationAssembly = "qualautomation";
        /// <summary>Personal Compound Database and Library application name.</summary>
        public const string PCDLAssembly = "pcdl";
        /// <summary>NULL-connected expression.</summary>
        private const string m_lcKeyNull = "null";
        #endregion  // Application-level keys

        #region Key_Strings
        // - - - - - Application-level feature configuration keys - - - - -//
        // 1. They are the combination of positive and negative keys.
        // 2. The negative key is '!' followed by the positive key.
        // ----------------------------------------------------------------------- //

        /// <summary>Core Advanced Features.</summary>
        public const string Key_AdvancedFeatures        = "CoreAdvancedFeatures";
        /// <summary>Whether Target application is CyvaVik CDS.</summary>
        public const string Key_CyvaVikApp              = "CyvaVikApp";
        /// <summary>Bioconfirm Application.</summary>
        public const string Key_BioConfirmApp           = "BioConfirmApp";
        /// <summary>Mass Profiler Application</summary>
        public const string Key_ProfinderApp            = "ProfinderApp";
        /// <summary>Qualitative Analysis Level 1 Application.</summary>
        public const string Key_QualApp                 = "QualApp";
        /// <summary>Database Search Application.</summary>
        public const string Key_IDBrowserApp            = "IDBrowserApp";
        /// <summary>Personal Compound Database and Library Application.</summary>
        public const string Key_PCDLApp                 = "PCDLApp";
        /// <summary>Qualitative Navigator Application.</summary>
        public const string Key_QualAutomation          = "QualAutomation";
        /// <summary>TripleQuad Navigation Application.</summary>
        public const string Key_NavigationMode          = "NavigationMode";
        /// <summary>Ion Mobility.</summary>
        public const string Key_IonMobility             = "IonMobility";
        /// <summary>Fragmentation analysis and compound identification module.</summary>
        public const string Key_PRISM                   = "PRISM";
        /// <summary>TargetedMSMS.</summary>
        public const string Key_TargetedMSMS            = "TargetedMSMS";
        /// <summary>AutoMSMS.</summary>
        public const string Key_AutoMSMS                = "AutoMSMS";
        /// <summary>ScanData.</summary>
        public const string Key_ScanData                = "ScanData";
        /// <summary>ProductIonData.</summary>
        public const string Key_ProductIonData          = "ProductIonData";
        /// <summary>MRMScanData.</summary>
        public const string Key_MRMScanData             = "MRMScanData";
        /// <summary>Compliant</summary>
        public const string Key_Compliant               = "Compliant";
        /// <summary>Sequence Manager</summary>
        public const string Key_SequenceManagerApp      = "SequenceManagerApp";
        /// <summary>Method Viewer Acquisition Mode</summary>
        public const string Key_MethodViewerMode        = "MethodViewerMode";
        /// <summary>DAR Mode</summary>
        public const string Key_DAR                     = "DAR";

        // Same as above, but with NOT NOT NOT...
        /// <summary>Not Core Advanced Features.</summary>
        public const string Key_Not_AdvancedFeatures        = "!CoreAdvancedFeatures";
        /// <summary>Whether Target application is not CyvaVik CDS.</summary>
        public const string Key_Not_CyvaVikApp              = "!CyvaVikApp";
        /// <summary>Not Bioconfirm Application.</summary>
        public const string Key_Not_BioConfirmApp           = "!BioConfirmApp";
        /// <summary>Not Mass Profiler Application</summary>
        public const string Key_Not_ProfinderApp            = "!ProfinderApp";
        /// <summary>Not Qualitative Analysis Level 1 Application.</summary>
        public const string Key_Not_QualApp                 = "!QualApp";
        /// <summary>Not Database Search Application.</summary>
        public const string Key_Not_IDBrowserApp            = "!IDBrowserApp";
        /// <summary>Not Personal Compound Database and Library Application.</summary>
        public const string Key_Not_PCDLApp                 = "!PCDLApp";
        /// <summary>Not Qualitative Navigator Application.</summary>
        public const string Key_Not_QualAutomation          = "!QualAutomation";
        /// <summary>Not TripleQuad Navigation Application.</summary>
        public const string Key_Not_NavigationMode          = "!NavigationMode";
        /// <summary>Not Ion Mobility.</summary>
        public const string Key_Not_IonMobility             = "!IonMobility";
        /// <summary>Not PRISM.</summary>
        public const string Key_Not_PRISM                   = "!PRISM";
        /// <summary>Not TargetedMSMS.</summary>
        public const string Key_Not_TargetedMSMS            = "!TargetedMSMS";
        /// <summary>Not AutoMSMS.</summary>
        public const string Key_Not_AutoMSMS                = "!AutoMSMS";
        /// <summary>Not ScanData.</summary>
        public const string Key_Not_ScanData                = "!ScanData";
        /// <summary>Not ProductIonData.</summary>
        public const string Key_Not_ProductIonData          = "!ProductIonData";
        /// <summary>Not MRMScanData.</summary>
        public const string Key_Not_MRMScanData             = "!MRMScanData";
        /// <summary>Not Compliant</summary>
        public const string Key_Not_Compliant               = "!Compliant";
        /// <summary>Not Sequence Manager</summary>
        public const string Key_Not_SequenceManagerApp      = "!SequenceManagerApp";
        /// <summary>Not Method Viewer Acquisition Mode</summary>
        public const string Key_Not_MethodViewerMode        = "!MethodViewerMode";
        /// <summary>Not DAR</summary>
        public const string Key_Not_DAR                     = "!DAR";

        // Core keys and their negated counterparts
        /// <summary>Null</summary>
        public static readonly string Key_Null                  = "Null";
        /// <summary>Debug build.</summary>
        public static readonly string Key_Debug                 = "Debug";
        /// <summary>Incomplete Feature.</summary>
        public static readonly string Key_Incomplete            = "Incomplete";
        /// <summary>MS Level 1.</summary>
        public static readonly string Key_MsLevel1              = "MsLevel1";
        /// <summary>MsLevel 2.</summary>
        public static readonly string Key_MsLevel2              = "MsLevel2";
        /// <summary>MS Level 3.</summary>
        public static readonly string Key_MsLevel3              = "MsLevel3";
        /// <summary>Unit Mass Resolution.</summary>
        public static readonly string Key_UnitMass              = "UnitMass";
        /// <summary>Accurate Mass Resolution.</summary>
        public static readonly string Key_AccurateMass          = "AccurateMass";
        /// <summary>LcMsMassCalRules.</summary>
        public static readonly string Key_LcMsMassCalRules	    = "LcMsMassCalRules";
        /// <summary>Spectra produced with soft ionization.</summary>
        public static readonly string Key_SoftIonization        = "SoftIonize";
        /// <summary>Spectra produced with hard ionization.</summary>
        public static readonly string Key_HardIonization        = "HardIonize";
        /// <summary>Spectral intensity can exceed the range of the data acquisition system.</summary>
        public static readonly string Key_AbundanceSaturates    = "AbundanceSaturates";
        /// <summary>Spectra separated with GC chromatography.</summary>
        public static readonly string Key_GcSep                 = "GcSep";
        /// <summary>Spectra separated with LC chromatography.</summary>
        public static readonly string Key_LcSep                 = "LcSep";
        /// <summary>Spectra separated with other chromatography.</summary>
        public static readonly string Key_OtherSep              = "OtherSep";
        /// <summary>Spectra not separated with any chromatography.</summary>
        public static readonly string Key_NoSep                 = "NoSep";
        /// <summary>Data contains  Uv Data.</summary>
        public static readonly string Key_UvData   		        = "UvData";
        /// <summary>Data contains  ADC signal Data like LSD.</summary>
        public static readonly string Key_AdcData   		    = "AdcData";
        /// <summary>GC Accurate Mass.</summary>
        public static readonly string Key_GcAccurateMass        = "GcAccurateMass";
        /// <summary>New MFE mass defect filter.</summary>
        public static readonly string Key_NewMfeMassDefectFilter = "NewMfeMassDefectFilter";
        /// <summary>Plot title add History Detail.</summary>
        public static readonly string Key_PlotTitleHistoryDetail = "PlotTitleHistoryDetail";
        /// <summary>Whether show the change icon in UI.</summary>
        public static readonly string Key_ShowChangeIconInUI    = "ShowChangeIconInUI";
        /// <summary>Whether show the warning icon in UI.</summary>
        public static readonly string Key_ShowWarningIconInUI   = "ShowWarningIconInUI";
        /// <summary>Whether show the error icon in UI.</summary>
        public static readonly string Key_ShowErrorIconInUI     = "ShowErrorIconInUI";
        /// <summary>All Ions.</summary>
        public static readonly string Key_AllIons               = "AllIons";

        /// <summary>Not Debug.</summary>
        public static readonly string Key_Not_Debug                 = "!Debug";
        /// <summary>Not Incomplete.</summary>
        public static readonly string Key_Not_Incomplete            = "!Incomplete";
        /// <summary>Not MsLevel1.</summary>
        public static readonly string Key_Not_MS1                   = "!MsLevel1";
        /// <summary>Not MsLevel2.</summary>
        public static readonly string Key_Not_MS2                   = "!MsLevel2";
        /// <summary>Not MsLevel3.</summary>
        public static readonly string Key_Not_MS3                   = "!MsLevel3";
        /// <summary>Not UnitMass.</summary>
        public static readonly string Key_Not_UnitMass              = "!UnitMass";
        /// <summary>Not AccurateMass.</summary>
        public static readonly string Key_Not_AccurateMass          = "!AccurateMass";
        /// <summary>Not LcMsMassCalRules.</summary>
        public static readonly string Key_Not_LcMsMassCalRules	    = "!LcMsMassCalRules";
        /// <summary>Not SoftIonization.</summary>
        public static readonly string Key_Not_SoftIonization        = "!SoftIonize";
        /// <summary>Not HardIonization.</summary>
        public static readonly string Key_Not_HardIonization        = "!HardIonize";
        /// <summary>Not AbundanceSaturates.</summary>
        public static readonly string Key_Not_AbundanceSaturates    = "!AbundanceSaturates";
        /// <summary>Not GC.</summary>
        public static readonly string Key_Not_GC                    = "!GcSep";
        /// <summary>Not LC.</summary>
        public static readonly string Key_Not_LC                    = "!LcSep";
        /// <summary>Not OtherChromatography.</summary>
        public static readonly string Key_Not_OtherChromatography   = "!OtherSep";
        /// <summary>Not NoChromatography.</summary>
        public static readonly string Key_Not_NoChromatography      = "!NoSep";
        /// <summary>Not AdcData.</summary>
        public static readonly string Key_Not_AdcData               = "!AdcData";
        /// <summary>Not UV Data.</summary>
        public static readonly string Key_Not_UvData                = "!UvData";
        /// <summary>Not GC Accurate Mass.</summary>
        public static readonly string Key_Not_GcAccurateMass        = "!GcAccurateMass";
        /// <summary>Not New MFE mass defect filter.</summary>
        public static readonly string Key_Not_NewMfeMassDefectFilter = "!NewMfeMassDefectFilter";
        /// <summary>Plot title not add History Detail.</summary>
        public static readonly string Key_Not_PlotTitleHistoryDetail = "!PlotTitleHistoryDetail";
        /// <summary>Whether not show the change icon in UI.</summary>
        public static readonly string Key_Not_ShowChangeIconInUI  = "!ShowChangeIconInUI";
        /// <summary>Whether not show the warning icon in UI.</summary>
        public static readonly string Key_Not_ShowWarningIconInUI = "!ShowWarningIconInUI";
        /// <summary>Whether not show the error icon in UI.</summary>
        public static readonly string Key_Not_ShowErrorIconInUI = "!ShowErrorIconInUI";
        /// <summary>Not all Ions.</summary>
        public static readonly string Key_Not_AllIons               = "!AllIons";

        #endregion  // Key_Strings

        #region Member variables
        /// <summary>The registry of available key strings.</summary>
        private static ConfigKeyRegistry m_registry = null;
        /// <summary>The initialization delegate.</summary>
        private static AppFeatureConfigInitializeDelegate m_initDelegate = null;
        /// <summary>The change event delegate.</summary>
        private static AppFeatureConfigChangeDelegate m_changeDelegate = null;

        // shortcut variables to speed up access to the constant AppFeatureConfigKeys
        private static bool? m_IsBioConfirm = null;
        private static bool? m_IsProfinder = null;
        private static bool? m_IsCyvaVik   = null;
        private static bool? m_IsQual      = null;
        private static bool? m_IsIdBrowser = null;
        private static bool? m_IsPCDLManager = null;
        private static bool? m_IsQualAutomation = null;
        private static bool? m_IsSequenceManager = null;
        private static bool? m_IsMethodViewerMode = null;
        #endregion

        /// <summary>Gets the appplication feature configuration manager object.</summary>
        public static IAppFeatureConfig Configuration
        {
            get
            {
                if(m_registry == null)
                {
                    m_registry = new ConfigKeyRegistry();
                }
                return m_registry;
            }
        }

        /// <summary>
        /// Recreates the configuration registry.
        /// </summary>
        public static void Clear()
        {
            m_registry = new ConfigKeyRegistry();
        }

        /// <summary>Initialization delegate.</summary>
        public static AppFeatureConfigInitializeDelegate AppInitializeDelegate
        {
            get
            {
                return m_initDelegate;
            }
            set
            {
                m_initDelegate = value;
            }
        }

        /// <summary>Change event delegate.</summary>
        public static AppFeatureConfigChangeDelegate AppChangeDelegate
        {
            get
            {
                return m_changeDelegate;
            }
            set
            {
                m_changeDelegate = value;
            }
        }

        #region configuration support function
        /// <summary>
        /// Returns whether Bioconfirm application is configured.
        /// </summary>
        public static bool IsBioconfirm()
        {
            if (m_IsBioConfirm == null)
            {
                m_IsBioConfirm = Configuration.IsApplicable(Key_BioConfirmApp);
            }
            return (bool) m_IsBioConfirm;
        }
        
        /// <summary>
        /// Returns whether Agilent CyvaVik CDS Data Analysis application is configured.
        /// </summary>
        public static bool IsSequenceManager()
        {
            if (m_IsSequenceManager == null)
            {
                m_IsSequenceManager = Configuration.IsApplicable(Key_SequenceManagerApp);
            }
            return (bool)m_IsSequenceManager;
        }

       /// <summary>
        /// Returns true if Method Viewer application is configured.
        /// </summary>
        public static bool IsMethodViewerMode()
        {
            if (m_IsMethodViewerMode == null)
            {
                m_IsMethodViewerMode = Configuration.IsApplicable(Key_MethodViewerMode);
            }
            return (bool)m_IsMethodViewerMode;
        }

        /// <summary>
        /// Returns whether Mass Profiler application is configured.
        /// </summary>
        public static bool IsProfinder()
        {
            if (m_IsProfinder == null)
            {
                m_IsProfinder = Configuration.IsApplicable(Key_ProfinderApp);
            }
            return (bool) m_IsProfinder;
        }

        /// <summary>
        /// Returns whether CyvaVik Chromatography Data System application is configured.
        /// </summary>
        public static bool IsCyvaVik()
        {
            if (m_IsCyvaVik == null)
            {
                m_IsCyvaVik = Configuration.IsApplicable(Key_CyvaVikApp);
            }
            return (bool) m_IsCyvaVik;
        }

        /// <summary>
        /// Returns whether Qualitative Analysis Level 1 application is configured.
        /// </summary>
        public static bool IsQual()
        {
            if (m_IsQual == null)
            {
                m_IsQual = Configuration.IsApplicable(AppFeatureConfig.Key_QualApp);
            }
            return (bool) m_IsQual;
        }

        /// <summary>
        /// Returns whether Datanase Search application is configured.
        /// </summary>
        public static bool IsIDBrowser()
        {
            if (m_IsIdBrowser == null)
            {
                m_IsIdBrowser = Configuration.IsApplicable(AppFeatureConfig.Key_IDBrowserApp);
            }
            return (bool)m_IsIdBrowser;
        }
        
        /// <summary>
        /// Returns whether Personal Compound Database and Library application is configured.
        /// </summary>
        public static bool IsPCDLManager()
        {
            if (m_IsPCDLManager == null)
            {
                m_IsPCDLManager = Configuration.IsApplicable(AppFeatureConfig.Key_PCDLApp);
            }
            return (bool)m_IsPCDLManager;
        }

        /// <summary>
        /// Returns whether Qualitative Navigator application is configured.
        /// </summary>
        public static bool IsQualAutomation()
        {
            if (m_IsQualAutomation == null)
            {
                m_IsQualAutomation = Configuration.IsApplicable(AppFeatureConfig.Key_QualAutomation);
            }
            return (bool)m_IsQualAutomation;
        }

        /// <summary>
        /// Returns whether Triple Quad Nagivation mode is configured.
        /// </summary>
        public static bool IsNavigationMode()
        {
            return Configuration.IsApplicable(Key_NavigationMode);
        }

        /// <summary>
        /// Returns true if PRISM Key is enabled
        /// </summary>
        public static bool IsPRISMEnabled()
        {
            return Configuration.IsApplicable(Key_PRISM);
        }

        /// <summary>
        /// Returns true iff the feature is config to show only Compliant events
        /// </summary>
        public static bool IsCompliant()
        {
            return Configuration.IsApplicable(Key_Compliant);
        }

        /// <summary>
        /// Returns true iff the feature is config to use DAR
        /// </summary>
        public static bool IsDAREnabled()
        {
            return Configuration.IsApplicable(Key_DAR);
        }
        #endregion // Configuration support functions


        #region Registry partner class
        /// <summary>The Registry of available key strings.</summary>
        private class ConfigKeyRegistry : IAppFeatureConfig
        {
            /// <summary>The bitlength of the computed identifiers.</summary>
            private const int m_bitArrayLength = 256;
            /// <summary>The power of 2 to use as the next core key bit number.</summary>
            private int m_nextCorePwr2;
            /// <summary>The power of 2 to use as the next application key bit number.</summary>
            private int m_nextAppPwr2;
            /// <summary>The mapping of positive key strings to bit index locations.</summary>
            private Dictionary<string, int> m_posBitIdxMap;
            /// <summary>The mapping of negative key strings to bit index locations.</summary>
            private Dictionary<string, int> m_negBitIdxMap;
            /// <summary>Tracks which "OR" keys are specified by the each "Or" key.</summary>
            private Dictionary<string, BitArray> m_posOrKeyCodeMap;
            /// <summary>Tracks which "NOT OR" keys are specified by the each "Not Or" key.</summary>
            private Dictionary<string, BitArray> m_negOrKeyCodeMap;
            /// <summary>Keeps track of the current configuration.</summary>
            private BitArray m_keyStates;
            /// <summary>Tracks the last time a configuration state changed.</summary>
            private DateTime m_lastModificationTime;
            /// <summary>The minimum supported power of 2.</summary>
            private readonly int m_minPwr2 = 1;
            /// <summary>The maximum supported power of 2.</summary>
            private readonly int m_maxPwr2 = 253;

#region Constructor code
            /// <summary>Constructor code which instantiates and initializes all known key strings.</summary>
            public ConfigKeyRegistry()
            {
                // The state array has 256 bits but only indices m_minPwr2..m_maxPwr2 + 1 (1..254)
                // are used; bit 0 is never assigned, so a key code with no bits set names no key.
                m_keyStates             = new BitArray(m_bitArrayLength, false);
                m_nextCorePwr2          = m_minPwr2;
                // Core keys grow upward from bit 1 and custom keys grow downward from bit 253, two
                // bits per pair, until the two regions meet.
                m_nextAppPwr2           = m_maxPwr2;
                m_posBitIdxMap          = new Dictionary<string, int>();
                m_negBitIdxMap          = new Dictionary<string, int>();
                m_posOrKeyCodeMap       = new Dictionary<string, BitArray>();
                m_negOrKeyCodeMap       = new Dictionary<string, BitArray>();

                // add the Core pairs in order
                AddCoreKeyPair(Key_Debug, Key_Not_Debug);
                AddCoreKeyPair(Key_Incomplete, Key_Not_Incomplete);
                AddCoreKeyPair(Key_MsLevel1, Key_Not_MS1);
                AddCoreKeyPair(Key_MsLevel2, Key_Not_MS2);
                AddCoreKeyPair(Key_MsLevel3, Key_Not_MS3);
                AddCoreKeyPair(Key_UnitMass, Key_Not_UnitMass);
                AddCoreKeyPair(Key_AccurateMass, Key_Not_AccurateMass);
                AddCoreKeyPair(Key_LcMsMassCalRules, Key_Not_LcMsMassCalRules);
                AddCoreKeyPair(Key_SoftIonization, Key_Not_SoftIonization);
                AddCoreKeyPair(Key_HardIonization, Key_Not_HardIonization);
                AddCoreKeyPair(Key_AbundanceSaturates, Key_Not_AbundanceSaturates);
                AddCoreKeyPair(Key_GcSep, Key_Not_GC);
                AddCoreKeyPair(Key_LcSep, Key_Not_LC);
                AddCoreKeyPair(Key_OtherSep, Key_Not_OtherChromatography);
                AddCoreKeyPair(Key_NoSep, Key_Not_NoChromatography);
                AddCoreKeyPair(Key_AdcData, Key_Not_AdcData);
                AddCoreKeyPair(Key_GcAccurateMass, Key_Not_GcAccurateMass);
                AddCoreKeyPair(Key_UvData, Key_Not_UvData);
                AddCoreKeyPair(Key_NewMfeMassDefectFilter, Key_Not_NewMfeMassDefectFilter);
                AddCoreKeyPair(Key_PlotTitleHistoryDetail, Key_Not_PlotTitleHistoryDetail);
                AddCoreKeyPair(Key_ShowChangeIconInUI, Key_Not_ShowChangeIconInUI);
                AddCoreKeyPair(Key_ShowErrorIconInUI, Key_Not_ShowErrorIconInUI);
                AddCoreKeyPair(Key_ShowWarningIconInUI, Key_Not_ShowWarningIconInUI);

                // Add Application-level Keys
                AddCoreKeyPair(Key_AdvancedFeatures, Key_Not_AdvancedFeatures);
                AddCoreKeyPair(Key_CyvaVikApp,       Key_Not_CyvaVikApp);
                AddCoreKeyPair(Key_BioConfirmApp,    Key_Not_BioConfirmApp);
                AddCoreKeyPair(Key_SequenceManagerApp, Key_Not_SequenceManagerApp);
                AddCoreKeyPair(Key_ProfinderApp,     Key_Not_ProfinderApp);
                AddCoreKeyPair(Key_QualApp,          Key_Not_QualApp);
                AddCoreKeyPair(Key_IDBrowserApp,     Key_Not_IDBrowserApp);
                AddCoreKeyPair(Key_PCDLApp,          Key_Not_PCDLApp);
                AddCoreKeyPair(Key_QualAutomation,   Key_Not_QualAutomation);
                AddCoreKeyPair(Key_AllIons,          Key_Not_AllIons);
                AddCoreKeyPair(Key_NavigationMode,   Key_Not_NavigationMode);
                AddCoreKeyPair(Key_IonMobility,      Key_Not_IonMobility);
                AddCoreKeyPair(Key_PRISM,            Key_Not_PRISM);
                AddCoreKeyPair(Key_TargetedMSMS,     Key_Not_TargetedMSMS);
                AddCoreKeyPair(Key_AutoMSMS,         Key_Not_AutoMSMS);
                AddCoreKeyPair(Key_ScanData,         Key_Not_ScanData);
                AddCoreKeyPair(Key_Compliant,        Key_Not_Compliant);
                AddCoreKeyPair(Key_MethodViewerMode, Key_Not_MethodViewerMode);
                AddCoreKeyPair(Key_ProductIonData,   Key_Not_ProductIonData);
                AddCoreKeyPair(Key_MRMScanData,      Key_Not_MRMScanData);
                AddCoreKeyPair(Key_DAR,              Key_Not_DAR);

                // Turn off Gc chromatography (Default is On).
                int gcSeperation =  m_posBitIdxMap[Key_GcSep.ToLower()];
                SetState(gcSeperation, false);

                m_lastModificationTime = DateTime.Now;
                // This runs after all pairs are registered because it sets application keys by
                // name. It first turns every application key off and then turns on only the one
                // that matches the entry assembly.
                CheckEntryAssembly();

                // Default to NOT compliant and NOT MethodViewerMode.
                ((IAppFeatureConfig)this).SetKeyState(Key_Compliant, false);
                ((IAppFeatureConfig)this).SetKeyState(Key_MethodViewerMode, false);
            }
#endregion

            /// <summary>Returns a boolean value indicating if a specified key string is supported</summary>
            bool IAppFeatureConfig.Contains(string keyString)
            {
                bool supportsString = false;

                // If the keyString is non-empty, continue.
                if (null != keyString && String.Empty != keyString)
                {
                    // Key strings are compared case insensitively.
                    supportsString = true;
                    // Every map holds lowercase keys, so "QualApp" and "qualapp" are the same key.
                    string lcKeyStr = keyString.ToLower(CultureInfo.InvariantCulture);
                    if (this.KeyStringIsComposite(lcKeyStr))
                    {
                        List<string> allTokens;
                        // This call is made only for its token list, and the result of the
                        // evaluation is thrown away. Evaluation still happens, so an expression
                        // the evaluator cannot handle throws here rather than returning false.
                        this.ParseAndEvaluate(lcKeyStr, out allTokens);

                        // determine if each key in the boolean expression
                        // is supported keyString.
                        foreach (string keystring in allTokens)
                        {
                            // A null token is skipped here rather than treated as undefined.
                            if (null != keystring && !this.KeyIsDefined(keystring))
                            {
                                supportsString = false;
                                break;
                            }
                        }
                    }
                    else // keystring has a single defined token
                    {
                        supportsString = this.KeyIsDefined(lcKeyStr);
                    }
                }
                return supportsString;
            }

            /// <summary>Returns a list of all the supported/defined key strings.</summary>
            List<string> IAppFeatureConfig.SupportedKeyStrings
            {
                get
                {
                    List<string> list = new List<string>();
                    // Only positive key names are returned; the "!" forms are left out even though
                    // they are defined too.
                    foreach (KeyValuePair<string, int> kvp in m_posBitIdxMap)
                    {
                        list.Add(kvp.Key);
                    }
                    return list;
                }
            }

            /// <summary>Adds a new "AND" key pair with the specified key strings.</summary>
            IAppFeatureConfigKeyCode IAppFeatureConfig.AddKey(string keyString, bool initialState)
            {
                // check to make sure a valid string was set
                if (null == keyString || String.Empty == keyString)
                {
                    throw new ArgumentException(BaseUtilities.GetResourceString("AppFeatureConfig_NotUseEmptyStr", true));
                }

                // lowercase the input string
                string lcKeyStr = keyString.ToLower(CultureInfo.InvariantCulture);

                // throws an exception if the keystring has invalide characters
                ValidateKeyString(lcKeyStr);

                // throw exception if key string already exists
                if (KeyIsDefined(lcKeyStr))
                {
                    // "AddKey(...) threw an ArgumentException: The key string '{0}' already exists..."
                    string s = string.Format(
                        CultureInfo.InvariantCulture,
                        BaseUtilities.GetResourceString("AppFeatureConfig_KeyAlreadyExist", true),
                        keyString);
                    throw new ArgumentException(s);
                }

                // add the positive and negative pair of key strings
                int posKeyIdx = AddAppKeyPair(lcKeyStr);

                // set the initial state
                SetState(posKeyIdx, initialState);

                // compute the key code
                BitArray keyBits = new BitArray(m_bitArrayLength, false);
                // The returned code marks only the positive bit of the new pair.
                keyBits[posKeyIdx] = true;

                // get the new configuration creation instant
                m_lastModificationTime = DateTime.Now;

                // return the key code
                return new AppFeatureConfigKeyCode(keyBits);
            }

            /// <summary>Adds a new "OR" key when any of the specified key strings are true.</summary>
            IAppFeatureConfigKeyCode IAppFeatureConfig.AddOrKey(string keyString, string[] singleKeys)
            {
                // check to make sure a valid string was passed in
                if (null == keyString || String.Empty == keyString)
                {
                    throw new ArgumentException(BaseUtilities.GetResourceString("AppFeatureConfig_NotUseEmptyStr", true));
                }

                // lowercase the input string
                string lcKeyStr = keyString.ToLower(CultureInfo.InvariantCulture);

                // validate the input string
                ValidateKeyString(lcKeyStr);

                // throw exception if key string already exists
                if (KeyIsDefined(lcKeyStr))
                {
                    // "AddKey(...) threw an ArgumentException: The key string '{0}' already exists..."
                    string s = string.Format(
                        CultureInfo.InvariantCulture,
                        BaseUtilities.GetResourceString("AppFeatureConfig_KeyAlreadyExist", true),
                        keyString);
                    throw new ArgumentException(s);
                }

                // must have at least two or-ed key strings
                if (singleKeys == null || singleKeys.Length < 2)
                {
                    // "Attempted to make an OR-key '{0}' but did not provide at least two single key strings."
                    string s = string.Format(
                        CultureInfo.InvariantCulture,
                        BaseUtilities.GetResourceString("AppFeatureConfig_CreateORKey", true),
                        keyString);
                    throw new ArgumentException(s);
                }

                // create the OR code bit array
                BitArray orCode = new BitArray(m_bitArrayLength, false);
                BitArray notOrCode = new BitArray(m_bitArrayLength, false);

                for (int i = 0; i < singleKeys.Length; i++)
                {
                    string singleKeyLcStr = singleKeys[i].ToLower(CultureInfo.InvariantCulture);

                    // Members must be simple keys. Composite expressions, unknown names and other
                    // OR-keys are all rejected, so OR-keys never nest.
                    bool keyIsSingle = KeyIsSimple(singleKeyLcStr);
                    bool keyIsPos = keyIsSingle && KeyIsPositive(singleKeyLcStr);
                    bool keyIsNeg = keyIsSingle && KeyIsNegative(singleKeyLcStr);

                    if (!keyIsPos && !keyIsNeg)
                    {
                        // Error: {0} is not a valid key to define an OR-Key...
                        string s = string.Format(
                            CultureInfo.InvariantCulture,
                            BaseUtilities.GetResourceString("AppFeatureConfig_CanNotCreateORKey", true),
                            singleKeyLcStr);
                        throw new ArgumentException(s);
                    }

                    int posKeyIdx = 0, negKeyIdx = 0;
                    if (keyIsPos)
                    {
                        posKeyIdx = m_posBitIdxMap[singleKeyLcStr];
                        // The partner bit of each member comes from the pair layout: positive + 1
                        // is its negation. For example, if "debug" sits at bit 1, then "!debug"
                        // sits at bit 2.
                        negKeyIdx = posKeyIdx + 1;
                    }
                    else
                    {
                        negKeyIdx = m_negBitIdxMap[singleKeyLcStr];
                        posKeyIdx = negKeyIdx - 1;
                    }
                    // The positive OR-key later asks whether any member's positive bit is on, and
                    // its negation asks whether all members' negative bits are on, which follows
                    // De Morgan's law. For a negated member such as "!x", the roles of the two
                    // bits are swapped, so the result reflects "!x".
                    orCode[keyIsPos ? posKeyIdx : negKeyIdx] = true;
                    notOrCode[keyIsPos ? negKeyIdx : posKeyIdx] = true;
                }

                // add the positive and negative pair of key strings
                int posKeyStrAddress = AddAppKeyPair(lcKeyStr);
                // add to the lookup dictionaries, creating not-or lc key string
                string posOrKeyStr = lcKeyStr;
                // The negated name must be built with the same resource format as AddAppKeyPair
                // uses, or the lookup in m_negOrKeyCodeMap will not line up with m_negBitIdxMap.
                string negOrKeyStr = string.Format(CultureInfo.InvariantCulture,
                    BaseUtilities.GetResourceString("AppFeatureConfig_Not", true),
                    posOrKeyStr);
                m_posOrKeyCodeMap.Add(posOrKeyStr, orCode);
                m_negOrKeyCodeMap.Add(negOrKeyStr, notOrCode);

                // compute bits dictated by this new key string
                BitArray keyCodeBits = new BitArray(m_bitArrayLength, false);
                // An OR-key's own pair bits are never given a state by SetState. It is evaluated
                // through its member maps instead, while the returned code marks its positive bit.
                keyCodeBits[posKeyStrAddress] = true;

                // get the new configuration creation instant
                m_lastModificationTime = DateTime.Now;

                // return the key code
                return new AppFeatureConfigKeyCode(keyCodeBits);
            }

            /// <summary>Sets the state of one of the recognized Keys to be true or false.</summary>
            void IAppFeatureConfig.SetKeyState(string keyString, bool newState)
            {
                // check to make sure a valid string was passed in
                if (null == keyString || String.Empty == keyString)
                {
                    throw new ArgumentException(BaseUtilities.GetResourceString("AppFeatureConfig_NotUseEmptyStr", true));
                }

                // lowercase it
                string lcKeyStr = keyString.ToLower(CultureInfo.InvariantCulture);

                // handle different key types
                if (KeyStringIsComposite(lcKeyStr))
                {
                    // Cannot change the state of a composite key...
                    string s = string.Format(
                        CultureInfo.InvariantCulture,
                        BaseUtilities.GetResourceString("AppFeatureConfig_NoStateForComposition", true),
                        keyString);
                    throw new ArgumentException(s);
                }
                else if (!KeyIsSimple(lcKeyStr))     // Simple keys have per-key state
                {
                    // {0} is not a 'simple' key -- you can't set its state directly...
                    string s = string.Format(
                        CultureInfo.InvariantCulture,
                        BaseUtilities.GetResourceString("AppFeatureConfig_NoStateForOrKey", true),
                        keyString);
                    throw new ArgumentException(s);
                }
                else if (lcKeyStr != m_lcKeyNull) // Ignore trying to set the NULL key
                {
                    if (KeyIsPositive(lcKeyStr))
                    {
                        int posKeyIdx = m_posBitIdxMap[lcKeyStr];
                        SetState(posKeyIdx, newState);
                    }
                    else
                    {
                        int negKeyIdx = m_negBitIdxMap[lcKeyStr];
                        int posKeyIdx = negKeyIdx - 1;
                        SetState(posKeyIdx, !newState);
                    }
                }

                // get the new configuration creation instant
                m_lastModificationTime = DateTime.Now;
            }

            /// <summary>Evaluates the specified key configuration string, throwing
            /// an exception if the string is not well formed/parseable.</summary>
            bool IAppFeatureConfig.IsApplicable(string keyString)
            {
                // An empty string, a null string or "null" means "no condition", so it always
                // counts as applicable.
                if (keyString == null || keyString == string.Empty || keyString.ToLower(CultureInfo.InvariantCulture) == m_lcKeyNull)
                {
                    return true;
                }
                string lcKeyStr = keyString.ToLower(CultureInfo.InvariantCulture);

                List<string> tokens;
                bool keyApplicable = this.ParseAndEvaluate(lcKeyStr, out tokens);
                return keyApplicable;
            }

            /// <summary>Evaluates the keys, using a postfix notation evaluator.</summary>
            private bool ParseAndEvaluate(string keyString, out List<string> tokens)
            {
                tokens = new List<string>();
                ExpressionEvaluator postFixEvaluator = new ExpressionEvaluator();
                // The expression is converted to postfix order. Each token that is a defined key
                // is bound to its current boolean value, and the evaluator then combines those
                // values.
                List<ExpressionEvaluator.AtomicExpression> postFixEquation = postFixEvaluator.Postfix(keyString);
                Dictionary<string, object> variables = new Dictionary<string, object>();

                for (int i = 0; i < postFixEquation.Count; i++)
                {
                    string token = postFixEquation[i].Value;
                    // The recursive Contains call sees single tokens, which have no '&', so it
                    // never re-enters this parser. Tokens that are not defined keys get no
                    // variable, and how they are treated is up to the evaluator.
                    if (((IAppFeatureConfig)this).Contains(token))
                    {
                        // must be converted to ExpressionEvaluator.Token so the postfix evaluation will yield a boolean
                        variables.Add(token, this.IsApplicable(new List<string>(new string[] { token })));
                    }
                    tokens.Add(token);
                }

                object result = postFixEvaluator.Evaluate(postFixEquation, variables);

                // Convert.ToBoolean throws if the evaluator returns something that cannot be read
                // as a boolean.
                bool keyApplicable = Convert.ToBoolean(result);
                return keyApplicable;
            }

            /// <summary>Evaluates the specified key code, throwing an exception if the key
            /// string is not well formed/parseable.</summary>
            bool IAppFeatureConfig.IsApplicable(IAppFeatureConfigKeyCode code)
            {
                // Every key whose bit is set in the code must hold, because the code's keys are
                // combined with AND.
                List<string> keyStrs = ParseKeyCode(code);
                return IsApplicable(keyStrs);
            }

            /// <summary>Returns a key string representation of the specified key code</summary>
            string IAppFeatureConfig.KeyString(IAppFeatureConfigKeyCode code)
            {
                List<string> strCodes = ParseKeyCode(code);
                // Sorting gives the same string whatever order the dictionaries return, and the
                // parts are joined as "a & b & c".
                strCodes.Sort();

                StringBuilder keyStr = new StringBuilder();
                if (strCodes.Count > 0)
                {
                    keyStr.Append(strCodes[0]);
                }
                for (int i = 1; i < strCodes.Count; i++)
                {
                    keyStr.AppendFormat(" & {0}", strCodes[i]);
                }
                return keyStr.ToString();
            }

            /// <summary>Returns a unique key code computed from a specified input string.</summary>
            IAppFeatureConfigKeyCode IAppFeatureConfig.KeyCode(string keyString)
            {
                // create a key code
                BitArray keyCode = new BitArray(m_bitArrayLength, false);

                // if non-empty string, compute string parts
                if (null != keyString && keyString.Length > 0)
                {
                    string lcString = keyString.ToLower(CultureInfo.InvariantCulture);

                    // handle empty input
                    if (lcString == m_lcKeyNull)
                    {
                        // The "null" expression maps to an all-clear code. Like an empty or null
                        // input, it ends up naming no keys.
                        return new AppFeatureConfigKeyCode(keyCode);    // empty
                    }

                    // first parse the entire string into the individual parts
                    List<string> allTokens;
                    this.ParseAndEvaluate(lcString, out allTokens);

                    // For each part, figure out if its positive or negative
                    for (int i = 0; i < allTokens.Count; i++)
                    {
                        string part = allTokens[i];

                        // skip unknown tokens
                        if (part == null || part == m_lcKeyNull || !KeyIsDefined(part))
                        {
                            continue;
                        }

                        // compute the key-expression string's respective bit value
                        if (m_posBitIdxMap.ContainsKey(part))
                        {
                            keyCode[m_posBitIdxMap[part]] = true;
                        }
                        else if (m_negBitIdxMap.ContainsKey(part))
                        {
                            keyCode[m_negBitIdxMap[part]] = true;
                        }
                        else
                        {
                            // this should never happen since they were all checked in parse
                            string s = string.Format(CultureInfo.InvariantCulture, BaseUtilities.GetResourceString("AppFeatureConfig_Not", true), part);
                            throw new ArgumentException(s);
                        }
                    }
                }

                // return a new key code with the computed bit value
                return new AppFeatureConfigKeyCode(keyCode);
            }

            System.DateTime IAppFeatureConfig.LastModificationTime
            {
                get
                {
                    return m_lastModificationTime;
                }
            }


            /// <summary>Determines if the current assembly is a Agilent application,
            /// adjusting the key state appropriately.</summary>
            private void CheckEntryAssembly()
            {
                ((IAppFeatureConfig)this).SetKeyState(Key_CyvaVikApp, false);
                ((IAppFeatureConfig)this).SetKeyState(Key_BioConfirmApp, false);
                ((IAppFeatureConfig)this).SetKeyState(Key_SequenceManagerApp, false);
                ((IAppFeatureConfig)this).SetKeyState(Key_ProfinderApp, false);
                ((IAppFeatureConfig)this).SetKeyState(Key_QualApp, false);
                ((IAppFeatureConfig)this).SetKeyState(Key_IDBrowserApp, false);
                ((IAppFeatureConfig)this).SetKeyState(Key_PCDLApp, false);
                ((IAppFeatureConfig)this).SetKeyState(Key_QualAutomation, false);

                Assembly entryAssembly = System.Reflection.Assembly.GetEntryAssembly();
                // GetEntryAssembly returns null in some hosts, such as unmanaged callers. In that
                // case every application key stays off.
                if (entryAssembly == null) return;

                // The names are compared in lowercase, and the case labels are all lowercase
                // constants.
                string appName = entryAssembly.GetName().Name.ToLowerInvariant();

                switch (appName)
                {
                    case CyvaVik_DA:
                    case CyvaVik_ProcessingServer:
                    case CyvaVik_AcqUI:
                    case CyvaVik_InstrumentServer:
                        ((IAppFeatureConfig)this).SetKeyState(Key_CyvaVikApp, true);
                        break;
                    case BioconfirmAssembly:
                        ((IAppFeatureConfig)this).SetKeyState(Key_BioConfirmApp, true);
                        break;
                    case SequenceManagerAssembly:
                        ((IAppFeatureConfig)this).SetKeyState(Key_SequenceManagerApp, true);
                        break;
                    case ProfinderAssembly:
                        ((IAppFeatureConfig)this).SetKeyState(Key_ProfinderApp, true);
                        break;
                    case QualAssembly:
                        ((IAppFeatureConfig)this).SetKeyState(Key_QualApp, true);
                        break;
                    case IDBrowserAssembly:
                        ((IAppFeatureConfig)this).SetKeyState(Key_IDBrowserApp, true);
                        break;
                    case PCDLAssembly:
                        ((IAppFeatureConfig)this).SetKeyState(Key_PCDLApp, true);
                        break;
                    case AutomationAssembly:
                        // The automation host sets either the BioConfirm key or the Qual key,
                        // depending on whether deconvolution is installed, and in both cases also
                        // sets the QualAutomation key.
                        if (CoreUtilities.IsDeconvolutionInstalled())
                        {
                            ((IAppFeatureConfig)this).SetKeyState(Key_BioConfirmApp, true);
                        }
                        else
                        {
                            ((IAppFeatureConfig)this).SetKeyState(Key_QualApp, true);
                        }
                        ((IAppFeatureConfig)this).SetKeyState(Key_QualAutomation, true);
                        break;
                }
            }

            /// <summary>Returns a list of string keys that compose the specified key code</summary>
            private List<string> ParseKeyCode(IAppFeatureConfigKeyCode iKeyCode)
            {
                // cast to the real key code class to strip out Interface code
                AppFeatureConfigKeyCode keyCode = iKeyCode as AppFeatureConfigKeyCode;

                List<string> keyStrs = new List<string>();
                if (null != keyCode)
                {
                    // determine all the positive keys that are represented
                    // in the bitwise Key Code
                    foreach (KeyValuePair<string, int> kvp in m_posBitIdxMap)
                    {
                        if (keyCode.FlagState(kvp.Value))
                        {
                            keyStrs.Add(kvp.Key);
                        }
                    }
                    // determine all the negative keys that are represented
                    // in the bitwise Key Code
                    foreach (KeyValuePair<string, int> kvp in m_negBitIdxMap)
                    {
                        if (keyCode.FlagState(kvp.Value))
                        {
                            keyStrs.Add(kvp.Key);
                        }
                    }
                }
                return keyStrs;
            }

            /// <summary>Checks to make sure no whitespace or invalid string characters exist.</summary>
            private void ValidateKeyString(string keyString)
            {
                if (null == keyString || String.Empty == keyString)
                {
                    string s = BaseUtilities.GetResourceString("AppFeatureConfig_KeyNullOrEmpty", true);
                    throw new ArgumentException(s, "keyString");
                }

                // we've already restricted the input string to lower case.
                // Just check and throw any errors.
                char[] lcCharAry = { '!', '&', ' ', '\t', '\n' };
                int indexFound = keyString.IndexOfAny(lcCharAry);
                if (indexFound >= 0)
                {
                    string s = String.Format(
                        CultureInfo.InvariantCulture,
                        "The string '{0}' is not valid for use as a key string. Key strings must not contain '!', '&', whitespace or newline characters.",
                        keyString);
                    throw new ArgumentException(s);
                }
            }

            /// <summary>Sets the state of the specified positive key parts.</summary>
            private void SetState(int posKeyIdx, bool state)
            {
                // Both bits of a pair are written together, so a key and its negation always hold
                // opposite states. The index must be the positive (lower) bit of the pair.
                m_keyStates[posKeyIdx] = state;
                m_keyStates[posKeyIdx + 1] = !state;
            }

            /// <summary>Adds one additional key pair in the Core region.</summary>
            private int AddCoreKeyPair(string posKey, string negKey)
            {
                string lcPosKeyName = posKey.ToLower(CultureInfo.InvariantCulture);
                string lcNegKeyName = negKey.ToLower(CultureInfo.InvariantCulture);

                // may throw exception
                ValidateKeyString(lcPosKeyName);

                // make sure the Not-ed key colides with what we expect
                string testNegString = string.Format(
                    CultureInfo.InvariantCulture,
                    BaseUtilities.GetResourceString("AppFeatureConfig_Not", true),
                    lcPosKeyName);
                if (lcNegKeyName != testNegString)
                    throw new ArgumentException();

                // make sure there is room in the core
                if (m_nextAppPwr2 != m_maxPwr2 || m_nextCorePwr2 > m_nextAppPwr2)
                    throw new InvalidOperationException();

                // get the bit addresses 
                int posKeyStrAddress = m_nextCorePwr2;
                m_posBitIdxMap.Add(lcPosKeyName, posKeyStrAddress);
                int negKeyStrAddress = posKeyStrAddress + 1;
                m_negBitIdxMap.Add(lcNegKeyName, negKeyStrAddress);

                // increment the next bit address
                m_nextCorePwr2 += 2;

                // set its initial default state
                SetState(posKeyStrAddress, true);

                return posKeyStrAddress;
            }

            /// <summary>Adds one additional key pair to the Application region.</summary>
            private int AddAppKeyPair(string posKey)
            {
                string lcPosKeyName = posKey.ToLower(CultureInfo.InvariantCulture);

                // validate the passed in string
                ValidateKeyString(lcPosKeyName);

                // check that there is more space left for the key string
                if (m_nextAppPwr2 < m_nextCorePwr2)
                {
                    string s = string.Format(CultureInfo.InvariantCulture,
                        BaseUtilities.GetResourceString("AppFeatureConfig_NoRoomForAppKeys", true), m_nextCorePwr2.ToString(CultureInfo.InvariantCulture), m_nextAppPwr2);
                    throw new InvalidOperationException(s);
                }

                // create the negative version of the key string
                string lcNegKeyName = string.Format(CultureInfo.InvariantCulture,
                    BaseUtilities.GetResourceString("AppFeatureConfig_Not", true), lcPosKeyName);

                // get the bit addresses
                int posKeyStrAddress = m_nextAppPwr2;
                // Dictionary.Add throws on a duplicate name. AddKey and AddOrKey check for
                // duplicates first, so this only matters for other callers.
                m_posBitIdxMap.Add(lcPosKeyName, posKeyStrAddress);
                int negKeyStrAddress = posKeyStrAddress + 1;
                m_negBitIdxMap.Add(lcNegKeyName, negKeyStrAddress);
                m_nextAppPwr2 -= 2;
                return posKeyStrAddress;
            }

            /// <summary>Returns a boolean value indicating if the key string is defined internally.</summary>
            private bool KeyIsDefined(string keyStr)
            {
                // Assumes a Case insensitive string comparison
                if (keyStr == null)
                {
                    return false;
                }
                // "null" counts as defined everywhere, even though neither map contains it.
                if (keyStr == m_lcKeyNull)
                {
                    return true;
                }

                // fast hashed lookup
                return m_posBitIdxMap.ContainsKey(keyStr) || m_negBitIdxMap.ContainsKey(keyStr);
            }

            /// <summary>Returns a boolean value indicating if the key string is internally defined, positive version.</summary>
            private bool KeyIsPositive(string keyStr)
            {
                // fast hashed lookup
                if (keyStr == null)
                {
                    return false;
                }
                return m_posBitIdxMap.ContainsKey(keyStr);
            }

            /// <summary>Returns a boolean value indicating if the key string is internally defined, negative version.</summary>
            private bool KeyIsNegative(string keyStr)
            {
                // fast hashed lookup
                if (keyStr == null)
                {
                    return false;
                }
                return m_negBitIdxMap.ContainsKey(keyStr);
            }

            /// <summary>Returns a boolean value indicating if the key string is internally defined and is an or-key.</summary>
            private bool KeyIsOrKey(string keyStr)
            {
                return KeyIsDefined(keyStr) && (m_posOrKeyCodeMap.ContainsKey(keyStr) || m_negOrKeyCodeMap.ContainsKey(keyStr));
            }

            /// <summary>Returns a boolean value indicating if the key string is an internally defined "simple" key.</summary>
            private bool KeyIsSimple(string keyStr)
            {
                return KeyIsDefined(keyStr) && (!m_posOrKeyCodeMap.ContainsKey(keyStr) && !m_negOrKeyCodeMap.ContainsKey(keyStr));
            }

            /// <summary>Returns a boolean value indicating if the key string is a composite key string.</summary>
            private bool KeyStringIsComposite(string keyString)
            {
                // assumes that the passed in string has already been normalized to lower case.
                char[] lcAndChar = { '&' };
                if (keyString != null && keyString.Length > 0 && keyString.IndexOfAny(lcAndChar) >= 0)
                    return true;
                return false;
            }

            /// <summary>Returns a boolean value indicating if all of the state bits
            /// indicated in the KeyBits bit array are all true in the m_keyStates bit
            /// array.</summary>
            private bool AllStateBitsAreTrue(BitArray keyBits)
            {
                bool retVal = true;
                // Bits 1 to 254 are scanned, which covers every index AddCoreKeyPair and
                // AddAppKeyPair can assign, including a negative bit at 254.
                for (int i = m_minPwr2; i <= m_maxPwr2 + 1; i++)
                {
                    if (keyBits[i] && !m_keyStates[i])
                    {
                        retVal = false;
                        break;
                    }
                }
                return retVal;
            }

            /// <summary>Returns a boolean value indicating if any of the state bits
            /// indicated in the KeyBits bit array are true in the m_keyStates bit
            /// array.</summary>
            private bool AnyStateBitIsTrue(BitArray keyBits)
            {
                bool retVal = false;
                for (int i = m_minPwr2; i <= m_maxPwr2 + 1; i++)
                {
                    if (keyBits[i] && m_keyStates[i])
                    {
                        retVal = true;
                        break;
                    }
                }
                return retVal;
            }

            /// <summary>Tests to make sure that all specified key strings are valid
            /// and returns whether all of them are applicable.</summary>
            private bool IsApplicable(List<string> keyStrs)
            {
                // An empty list gives true, so an empty key code is always applicable.
                bool isApplicable = true;

                for (int i = 0; i < keyStrs.Count; i++)
                {
                    string lcKeyStr = keyStrs[i];

                    if (!KeyIsDefined(lcKeyStr))
                    {
                        // Error: The string '{0}' is not an existing key string...
                        string s = string.Format(
                            CultureInfo.InvariantCulture,
                            BaseUtilities.GetResourceString("AppFeatureConfig_KeyNotExist", true),
                            lcKeyStr);
                        // An undefined key throws rather than evaluating to false.
                        throw new ArgumentOutOfRangeException(s);
                    }

                    bool keyApplicable = true;
                    // This comparison ignores case, unlike the other lookups, so "Null" in any
                    // case is skipped and counts as true.
                    if (!String.Equals(lcKeyStr, Key_Null, StringComparison.OrdinalIgnoreCase))
                    {
                        // The key is not Null

                        // handle singles first
                        if (this.KeyIsSimple(lcKeyStr))
                        {
                            int idx = 0;
                            if (this.KeyIsPositive(lcKeyStr))
                            {
                                idx = m_posBitIdxMap[lcKeyStr];
                            }
                            else
                            {
                                idx = m_negBitIdxMap[lcKeyStr];
                            }
                            keyApplicable = m_keyStates[idx];
                        }
                        else
                        {
                            // or-keys: positive ones need any bit set, negative ones need all bits set
                            if (this.KeyIsPositive(lcKeyStr)) // this works because no single key can start with '!'
                            {
                                BitArray posBits = m_posOrKeyCodeMap[lcKeyStr];
                                keyApplicable = this.AnyStateBitIsTrue(posBits);
                            }
                            else
                            {
                                BitArray negBits = m_negOrKeyCodeMap[lcKeyStr];
                                keyApplicable = this.AllStateBitsAreTrue(negBits);
                            }
                        }
                    }
                    // The results are combined with AND, and there is no early exit, so later keys
                    // are still checked and can still throw.
                    isApplicable &= keyApplicable;
                }
                return isApplicable;
            }
        } // class ConfigKeyRegistry
        #endregion // Registry partner class
    }
}
