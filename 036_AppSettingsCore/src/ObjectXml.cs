using System.IO;
using System.Xml.Serialization;
using BrilaTro;

namespace AppSettingsCore
{
    public static class ObjectXml
    {
        /// <summary>
        /// This is an extension method. It is directly called from from object directly.
        /// </summary>
        public static void WriteToXmlFile<T>(this T objectToWrite, string filePath, bool append = false ) where T : new()
        {
            // Serialises under StorageCulture so numbers and dates are written and read in one
            // fixed format regardless of the user's locale.
            using (new StorageCulture())
            {
                var serializer = new XmlSerializer(typeof(T));
                // With append true a second XML document is added to the file, which
                // ReadFromXmlFile then fails on and returns defaults.
                using (var writer = new StreamWriter(filePath, append))
                    serializer.Serialize(writer, objectToWrite);
            }
        }

        public static T ReadFromXmlFile<T>(string filePath) where T : new()
        {
            using (new StorageCulture())
            {
                try
                {
                    TextReader reader;
                    var serializer = new XmlSerializer(typeof(T));
                    using (reader = new StreamReader(filePath))
                    {
                        var result = (T)serializer.Deserialize(reader);
                        reader.Close();
                        return result;
                    }
                }
                catch
                {
                    return new T();
                }
            }
        }
    }
}
