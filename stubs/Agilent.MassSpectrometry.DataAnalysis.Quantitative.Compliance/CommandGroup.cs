// Stands in for the quantitative compliance assembly's command group: a named list of commands in the configuration.
using System;
using System.Xml.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    [Serializable]
    public class CommandGroup
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlArrayItem("Command")]
        public Command[] Commands { get; set; }
    }
}
