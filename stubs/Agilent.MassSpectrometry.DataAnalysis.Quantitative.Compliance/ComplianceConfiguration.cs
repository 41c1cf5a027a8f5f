// Stands in for the quantitative compliance assembly's configuration document: logon and lock settings, roles, and the command groups with the roles allowed to run each command.
using System;
using System.Xml.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    [Serializable]
    [XmlRoot("ComplianceConfiguration")]
    public class ComplianceConfiguration
    {
        /// <summary>Path of another configuration file that replaces this one; empty when none.</summary>
        public string Redirect { get; set; }

        public bool LogonRequired { get; set; }

        public bool AlwaysAuditTrail { get; set; }

        public bool LockApplication { get; set; }

        /// <summary>Minutes without input before the application locks.</summary>
        public int LockApplicationInterval { get; set; }

        [XmlArrayItem("Role")]
        public string[] Roles { get; set; }

        [XmlArrayItem("Group")]
        public CommandGroup[] Groups { get; set; }
    }
}
