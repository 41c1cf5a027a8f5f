/*
 * Exposes three read-only application settings through one shared instance, Default. Each property
 * looks up its value by name in the base settings store, which uses the attribute default when the
 * configuration file gives no value.
 */
namespace Agilent.MassSpectrometry.MSDChem.Properties {
    // The library's settings: status colours and the audit-trail report templates.
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// Synchronized wraps the single instance so that concurrent reads through Default are
        /// thread-safe.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Application-scoped, so it has only a getter and cannot be changed or saved at run time;
        /// its default is False.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseLucidStatusColors {
            get {
                return ((bool)(this["UseLucidStatusColors"]));
            }
        }

        /// <summary>
        /// The default is a bare file name with no folder, so the caller must supply the folder.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AuditTrailLogDetailed.rdlc")]
        public string AuditTrailLogDetailedReportTemplatePath {
            get {
                return ((string)(this["AuditTrailLogDetailedReportTemplatePath"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AuditTrailLogSummary.rdlc")]
        public string AuditTrailLogSummaryReportTemplatePath {
            get {
                return ((string)(this["AuditTrailLogSummaryReportTemplatePath"]));
            }
        }
    }
}
