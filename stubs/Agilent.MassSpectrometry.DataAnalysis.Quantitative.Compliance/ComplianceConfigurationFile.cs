// Stands in for the quantitative compliance assembly's configuration file: the ComplianceConfiguration XML read and
// written with XmlSerializer; a missing file gives the default configuration.
using System;
using System.IO;
using System.Xml.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public static class ComplianceConfigurationFile
    {
        /// <summary>ComplianceConfiguration.xml beside this assembly.</summary>
        public static string DefaultFilePath
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(ComplianceConfigurationFile).Assembly.Location), "ComplianceConfiguration.xml"); }
        }

        /// <summary>
        /// Reads the configuration at path. A missing file gives the default when defaultIfMissing is
        /// set, else FileNotFoundException; a file that cannot be parsed gives the default when
        /// defaultIfInvalid is set, else the parse error.
        /// </summary>
        public static ComplianceConfiguration Load(string path, bool defaultIfMissing, bool defaultIfInvalid)
        {
            if (!File.Exists(path))
            {
                if (defaultIfMissing)
                    return CreateDefault();
                throw new FileNotFoundException(path);
            }
            try
            {
                using (var stream = File.OpenRead(path))
                    return (ComplianceConfiguration)new XmlSerializer(typeof(ComplianceConfiguration)).Deserialize(stream);
            }
            catch (InvalidOperationException)
            {
                if (defaultIfInvalid)
                    return CreateDefault();
                throw;
            }
        }

        public static void Save(string path, ComplianceConfiguration config)
        {
            using (var stream = File.Create(path))
                new XmlSerializer(typeof(ComplianceConfiguration)).Serialize(stream, config);
        }

        /// <summary>No logon, no audit trail, no lock, and no command restricted.</summary>
        public static ComplianceConfiguration CreateDefault()
        {
            return new ComplianceConfiguration
            {
                Redirect = string.Empty,
                Roles = new string[0],
                Groups = new CommandGroup[0],
            };
        }

        /// <summary>The local configuration hides no commands.</summary>
        public static string[] GetHiddenCommands()
        {
            return new string[0];
        }
    }
}
