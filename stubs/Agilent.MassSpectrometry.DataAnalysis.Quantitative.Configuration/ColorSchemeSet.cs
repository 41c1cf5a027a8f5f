// Stands in for the Quant configuration's grid colour schemes: the schemes of the file that the local setting
// Quant/Grid/ColorSchemesFile names (an XML-serialized ColorSchemeSet), else a plain default scheme and a high-contrast one.
// The active scheme is the user's choice of this session.
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    public class ColorSchemeSet
    {
        private const string Group = "Quant";
        private const string Section = "Grid";

        public ColorScheme[] ColorScheme { get; set; }

        /// <summary>The name of the default scheme.</summary>
        public string Default { get; set; }

        public static ColorSchemeSet Load()
        {
            string file = AppLogicConfiguration.GetLocalValue(Group, Section, "ColorSchemesFile", string.Empty);
            if (file.Length != 0 && File.Exists(file))
            {
                using (var stream = File.OpenRead(file))
                {
                    return (ColorSchemeSet)new XmlSerializer(typeof(ColorSchemeSet)).Deserialize(stream);
                }
            }
            return new ColorSchemeSet
            {
                Default = "Default",
                ColorScheme = new[]
                {
                    new ColorScheme { Name = "Default" },
                    new ColorScheme { Name = "High Contrast", BackColor = "Black", HeaderBackColor = "Navy", HeaderForeColor = "White",
                        CellBackColor = "Black", CellForeColor = "Yellow", BorderColor = "White" },
                },
            };
        }

        public ColorScheme GetDefaultColorScheme()
        {
            return ColorScheme?.FirstOrDefault(c => c.Name == Default);
        }

        /// <summary>The active scheme's name: the user's choice of this session, else the default.</summary>
        internal static string ActiveName
        {
            get { return UIConfiguration.GetUserValue(Group, Section, "ColorScheme", null) ?? Load().Default; }
            set { UIConfiguration.SetUserValue(Group, Section, "ColorScheme", value); }
        }

        /// <summary>A colour (BackColor, HeaderBackColor ...) of the active scheme, or null when it sets none.</summary>
        internal static string GetActiveColor(string setting)
        {
            string name = ActiveName;
            ColorScheme scheme = Load().ColorScheme?.FirstOrDefault(c => c.Name == name);
            string color = scheme == null ? null : (string)typeof(ColorScheme).GetProperty(setting).GetValue(scheme);
            return string.IsNullOrEmpty(color) ? null : color;
        }
    }
}
