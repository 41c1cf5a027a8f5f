/*
 * Converts objects of type T to and from XML strings, using one XmlSerializer built for T in the
 * constructor. Null input gives null output in both directions. Deserialize also turns an empty
 * string, or any exception raised while reading, into null instead of throwing.
 */
using System;
using System.Globalization;
using System.IO;
using Agilent.CyvaVik.Framework.Diagnostics;
using System.Xml.Serialization;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Utilities
{
    public class ObjectXmlSerializer<T>
        where T : class
    {
        private readonly XmlSerializer xmlSerializer;

        public ObjectXmlSerializer()
        {
            this.xmlSerializer = new XmlSerializer(typeof(T));
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Caller gets null.")]
        public T Deserialize(string serializedObject)
        {
            try
            {
                if (string.IsNullOrEmpty(serializedObject))
                {
                    return default(T);
                }

                var reader = new StringReader(serializedObject);
                var deserializedObject = (T)this.xmlSerializer.Deserialize(reader);
                return deserializedObject;
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        public string Serialize(T objectToSerialize)
        {
	        if(objectToSerialize == null)
	        {
		        return null;
	        }

            // The invariant culture keeps the written output independent of the current thread's
            // culture.
            var objectWriter = new StringWriter(CultureInfo.InvariantCulture);
            this.xmlSerializer.Serialize(objectWriter, objectToSerialize);
            return objectWriter.ToString();
        }
    }
}
