/*
 * Supplies fixed audit-trail settings with auditing switched off; every value is set once in the
 * internal constructor and exposed read-only.
 */
#region Using Directives

using System.Collections.Generic;
using Agilent.Chromatography.DataAnalysis.SharedServices;

#endregion

namespace Agilent.Chromatography.DataAnalysis.DefaultServices
{
    public class DefaultAuditTrailSettings : IProjectAuditTrailSettings
    {
        private readonly bool allowAddReasons;

        private readonly bool auditTrailEnabled;

        private readonly PromptType promptType;

        private readonly List<string> reasons;

        internal DefaultAuditTrailSettings()
        {
            allowAddReasons = false;
            auditTrailEnabled = false;
            promptType = PromptType.PromptForReasonOnlyIfNoneSelected;
            // Reasons stays an empty list because the field is readonly and nothing adds to it, so
            // callers get an empty sequence rather than null.
            reasons = new List<string>();
        }

        public bool AllowAddReasons
        {
            get { return allowAddReasons; }
        }

        public bool AuditTrailEnabled
        {
            get { return auditTrailEnabled; }
        }

        public PromptType PromptType
        {
            get { return promptType; }
        }

        public IEnumerable<string> Reasons
        {
            get { return reasons; }
        }
    }
}
