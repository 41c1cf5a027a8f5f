namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// Enumeration indicating the Instrument Configuration Item
    /// </summary>
    public enum InstConfigItem
    {
        /// <summary>
        /// Shares the value 16 with IC_MS_EI, so converting 16 back to a name may yield either
        /// member.
        /// </summary>
        IC_MS_OPTIONS_START = 16,

        /// <summary>
        /// No longer used
        /// </summary>
        IC_MS_EI_OFFSET = 0,

        /// <summary>
        /// No longer used
        /// </summary>
        IC_MS_CI_OFFSET = 1,

        /// <summary>
        /// No longer used
        /// </summary>
        IC_MAX_MS_OPTION_ID = 1,
        #region Deprecated

        /// <summary>
        /// No Longer Used
        /// </summary>
        IC_GC_ID = 0,

        /// <summary>
        /// No Longer Used
        /// </summary>
        IC_MS_ID = 1,

        /// <summary>
        /// No Longer Used
        /// </summary>
        IC_ALS_ID = 2,

        /// <summary>
        /// No Longer Used
        /// </summary>
        IC_INLET_GC = 3,

        /// <summary>
        /// No Longer Used
        /// </summary>
        IC_MS_TYPE = 4,

        /// <summary>
        /// No Longer Used
        /// </summary>
        IC_IR_ID = 9,

        /// <summary>
        /// No Longer Used
        /// </summary>
        IC_IR_TYPE = 10,

        /// <summary>
        /// No Longer Used
        /// </summary>
        IC_MS_LCINST = 11,

        /// <summary>
        /// No Longer Used
        /// </summary>
        IC_MS_DCPOL = 12,

        /// <summary>
        /// No Longer Used
        /// </summary>
        IC_ALS_TYPE = 13,

        /// <summary>
        /// No Longer Used
        /// </summary>
        IC_MS_CONNECTION = 14,

        /// <summary>
        /// No Longer Used
        /// </summary>
        IC_INSTR_OFFLINE = 15,

        /// <summary>
        /// No Longer Used
        /// </summary>
        IC_MS_EI = 16,

        /// <summary>
        /// No Longer Used
        /// </summary>
        IC_MS_CI = 17,

        /// <summary>
        /// No Longer Used
        /// </summary>
        IC_HS_TYPE = 23,

        /// <summary>
        /// No Longer Used
        /// </summary>
        IC_HS_IP = 24,

        /// <summary>
        /// No Longer Used
        /// </summary>
        IC_HS_PORT = 25,
        #endregion

        /// <summary>
        /// The network address of the MSD.
        /// </summary>
        IC_MS_NETWORK_ADDRESS = 27,

        /// <summary>
        /// Whether the auxiliary inlet is enabled.
        /// </summary>
        IC_AUXINLET_ENABLED = 29,

        /// <summary>
        /// The application support type.
        /// </summary>
        IC_APPLICATION = 30,

        /// <summary>
        /// The network address of the GC.
        /// </summary>
        IC_GC_NETWORK_ADDRESS = 31,

        /// <summary>
        /// Flags field for the available sources.
        /// </summary>
        IC_AVAILABLE_SOURCES = 32,

        /// <summary>
        /// The detector IRIS setting.
        /// </summary>
        IC_DETECTOR_IRIS = 33,

        /// <summary>
        /// Flags field that indicates if the GC Tower is installed or not
        /// </summary>
        IC_GC_TOWER = 34,

        /// <summary>
        /// Flags field that indicates the ALS controller port
        /// </summary>
        IC_PALALS_IP = 35,

        /// <summary>
        /// Flag field that indicates whether or not the GC Tower lights LED are on
        /// </summary>
        IC_GC_STATUS_PANEL_STATE = 36,

        /// <summary>
        /// Flag field that indicates whether or not the Sampler Tower lights LED are on
        /// </summary>
        IC_INJECTOR_STATUS_PANEL_STATE = 37,

        /// <summary>
        /// The ms sequence path.
        /// </summary>
        IC_SEQUENCE_PATH = 38,

        /// <summary>
        /// The ms sequence file.
        /// </summary>
        IC_SEQUENCE_FILE = 39,

        /// <summary>
        /// No longer used
        /// </summary>
        IC_MAX_ITEM_ID = 40,
    }
}
