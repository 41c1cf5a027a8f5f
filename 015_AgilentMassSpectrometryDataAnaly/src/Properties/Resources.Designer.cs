// Strongly typed access to Resources.resx (the message texts of AutoDataTranslator).
using System.Globalization;
using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis.Properties
{
    internal class Resources
    {
        static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Agilent.MassSpectrometry.DataAnalysis.AutoDataTranslator.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string InvalidDataFile => ResourceManager.GetString("InvalidDataFile", Culture);
        internal static string InvalidDirectory => ResourceManager.GetString("InvalidDirectory", Culture);
    }
}
