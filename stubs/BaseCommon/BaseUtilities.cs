// Stands in for the data-system base type BaseUtilities (shared BaseCommon assembly); members are those the callers use.
using System;
using System.Reflection;
using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class BaseUtilities
    {
        private const string ResourceBaseName = "Agilent.MassSpectrometry.DataAnalysis.Properties.Resources";

        /// <summary>
        /// Display text of an enum value: the DisplayTextResource key of its member looked up in the
        /// resource set that the enum's DisplayTextResourceAssembly attribute names. Falls back to
        /// the member name when either is absent; flag values are joined with ", ".
        /// </summary>
        public static string GetEnumString(Enum value, bool invariantCulture)
        {
            if (value == null)
            {
                return string.Empty;
            }
            Type type = value.GetType();
            string name = Enum.GetName(type, value);
            if (name == null)
            {
                return value.ToString();
            }
            FieldInfo field = type.GetField(name);
            DisplayTextResourceAttribute key = (DisplayTextResourceAttribute)Attribute.GetCustomAttribute(field, typeof(DisplayTextResourceAttribute));
            DisplayTextResourceAssemblyAttribute set = (DisplayTextResourceAssemblyAttribute)Attribute.GetCustomAttribute(type, typeof(DisplayTextResourceAssemblyAttribute));
            if (key == null || set == null)
            {
                return name;
            }
            string text = GetString(new ResourceManager(set.ResourceBaseName, type.Assembly), key.ResourceKey, invariantCulture);
            return text ?? name;
        }

        /// <summary>Text of a key of the base assembly's resources; the key itself when it is absent.</summary>
        public static string GetResourceString(string key, bool invariantCulture)
        {
            string text = GetString(new ResourceManager(ResourceBaseName, typeof(BaseUtilities).Assembly), key, invariantCulture);
            return text ?? key;
        }

        private static string GetString(ResourceManager manager, string key, bool invariantCulture)
        {
            try
            {
                return manager.GetString(key, invariantCulture ? System.Globalization.CultureInfo.InvariantCulture : System.Globalization.CultureInfo.CurrentUICulture);
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }
    }
}
