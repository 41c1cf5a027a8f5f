// Stands in for the quantitative compliance assembly's command entry: the roles allowed to run one command and whether it needs user validation or a reason.
using System;
using System.Xml.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    [Serializable]
    public class Command
    {
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>Roles allowed to run the command; null hides it.</summary>
        [XmlArrayItem("Role")]
        public string[] Roles { get; set; }

        [XmlAttribute]
        public bool RequireUserValidation { get; set; }

        [XmlAttribute]
        public bool RequireReason { get; set; }
    }
}
