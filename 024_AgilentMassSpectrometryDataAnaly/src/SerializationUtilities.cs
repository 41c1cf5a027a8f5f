/*
 * Static helpers that write values into a SerializationInfo and read them back. ReadVersion tries
 * three key prefixes in turn for an "m_version" entry and returns, through pfx, the prefix that
 * worked, so the caller can read its other members with the same prefix. Dictionaries are stored
 * as parallel arrays: generic ones as a key array and a value array, the attribute dictionary as
 * eight packed uint words, and the units dictionary as one byte array of four column blocks. Each
 * Deserialize method reads the member names and layout its Serialize counterpart writes, and the
 * attribute and units readers fall back to reading a whole stored Dictionary when the packed form
 * can't be read.
 */
using Agilent.MassSpectrometry.DataAnalysis.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class SerializationUtilities
    {
        /// <summary>
        /// Reads a version number from a serialization record
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="className">name of the underlying class</param>
        /// <param name="pfx">prefix string (.net version dependant)</param>
        /// <returns>version number</returns>
        public static Int32 ReadVersion(SerializationInfo info, string className, out string pfx)
        {
            // The -1 is never returned: each failed lookup either moves on to the next prefix or
            // ends in the throw below.
            Int32 version = -1;
            // V2.0 prefix
            pfx = className + "+";
            // Prefixes are tried in this order: className plus "+", then className plus "`1+",
            // then no prefix; for className "Foo" and a stored "Foo+m_version", pfx comes back as
            // "Foo+".
            try
            {
                version = info.GetInt32(pfx + "m_version");
            }
            catch
            {
                // V3.0 prefix
                pfx = className + "`1+";
                try
                {
                    version = info.GetInt32(pfx + "m_version");
                }
                catch
                {
                    // V3.5 prefix
                    pfx = string.Empty;
                    try
                    {
                        version = info.GetInt32(pfx + "m_version");
                    }
                    catch
                    {
                        // Reached only when all three prefixed lookups have failed; the message
                        // names className.
                        throw new SerializationException(
                            // Couldn't determine version number for {0}
                            string.Format(CultureInfo.CurrentUICulture, Resources.Cant_Find_Version_For_Deserialization, className));
                    }
                }
            }
            return version;
        }

        public static void SerializeDictionary<K, V>(SerializationInfo info, string memberName, Dictionary<K, V> dictionary)
        {
            // memberName is the base of both stored names, so an empty or null one is rejected
            // before anything is written.
            if (memberName == null || memberName.Length == 0)
            {
                // Parameter can't be null or empty
                throw new ArgumentException(Resources.Name_Parameter_Cannot_Be_Null_Or_Empty);
            }

            K[] keys = null;
            V[] values = null;
            // A null dictionary is written as two null arrays, and DeserializeDictionary then
            // returns null rather than an empty dictionary. For the same unchanged Dictionary,
            // Keys and Values enumerate in the same entry order, so keys[i] pairs with values[i].
            if (dictionary != null)
            {
                keys = new K[dictionary.Count];
                dictionary.Keys.CopyTo(keys, 0);
                values = new V[dictionary.Count];
                dictionary.Values.CopyTo(values, 0);
            }
            // The stored names are memberName with "Key" and "Value" appended, e.g. "m_map" gives
            // "m_mapKey" and "m_mapValue".
            info.AddValue(memberName + "Key", keys);
            info.AddValue(memberName + "Value", values);
        }

        public static Dictionary<K, V> DeserializeDictionary<K, V>(SerializationInfo info, string memberName)
        {
            Dictionary<K, V> dictionary = null;
            K[] keys = null;
            V[] values = null;
            try
            {
                keys = (K[])info.GetValue(memberName + "Key", typeof(K[]));
                values = (V[])info.GetValue(memberName + "Value", typeof(V[]));
                if (keys != null && values != null)
                {
                    dictionary = new Dictionary<K, V>();
                    // Any failure here, such as a duplicate key from Add or a values array shorter
                    // than keys, is caught below and rethrown as a SerializationException that
                    // names memberName and keeps the original as the inner exception.
                    for (int i = 0; i < keys.Length; i++)
                    {
                        dictionary.Add(keys[i], values[i]);
                    }
                }
            }
            catch (Exception e)
            {
                // Problem with deserializing dictionary: {0}
                throw new SerializationException(string.Format(CultureInfo.CurrentUICulture, Resources.Error_Deserializing_Dictionary, memberName), e);
            }
            return dictionary;
        }

        public static void SerializeHasValuesDictionary(SerializationInfo info, string memberName, Dictionary<ResultAttribute, bool> dictionary)
        {
            if (memberName == null || memberName.Length == 0)
            {
                // Parameter can't be null or empty
                throw new ArgumentException(Resources.Name_Parameter_Cannot_Be_Null_Or_Empty);
            }
            // Four 32-bit words give 128 bit positions, one per ResultAttribute value from 0 to
            // 127; hasAttr marks which attributes are keys and hasValue marks which of them map to
            // true.
            uint[] hasAttr = new uint[4];
            uint[] hasValue = new uint[4];
            for (int i = 0; i < 4; i++)
            {
                hasAttr[i] = 0;
                hasValue[i] = 0;
            }
            foreach (var kvp in dictionary)
            {
                // Example: attribute value 37 gives word 1, bit 5, mask 0x20. A value of 128 or
                // more would index past word 3 and throw IndexOutOfRangeException.
                int attr = (int)kvp.Key;
                int word = attr / 32;
                int indx = attr % 32;
                uint mask = ((uint)1) << indx;
                hasAttr[word] |= mask;
                if (kvp.Value)
                {
                    hasValue[word] |= mask;
                }
            }

            // serialization can handle uint[], but not uint extents
            uint[] values = new uint[8];
            // hasAttr words go to slots 0 to 3 and hasValue words to slots 4 to 7, the layout
            // DeserializeHasValuesDictionary reads back.
            for (int i = 0; i < 4; i++)
            {
                values[i] = hasAttr[i];
                values[i + 4] = hasValue[i];
            }

            info.AddValue(memberName, values);
        }

        public static Dictionary<ResultAttribute, bool> DeserializeHasValuesDictionary(SerializationInfo info, string memberName)
        {
            Dictionary<ResultAttribute, bool> dictionary = null;

            // If the stored member is not a uint[] of at least eight words, the cast or an index
            // fails and the catch reads the member as a whole Dictionary instead.
            try
            {
                dictionary = new Dictionary<ResultAttribute, bool>();

                // serialization for uint[] is handled, not so for uint[4]
                uint[] values = (uint[])info.GetValue(memberName, typeof(uint[]));
                uint[] hasAttr = new uint[4];
                uint[] hasValue = new uint[4];
                for (int i = 0; i < 4; i++)
                {
                    hasAttr[i] = values[i];
                    hasValue[i] = values[i + 4];
                }

                // All 128 positions are scanned and only attributes whose presence bit is set are
                // added, so an attribute stored with false still comes back as a key with false.
                for (int attr = 0; attr < 128; attr++)
                {
                    int word = attr / 32;
                    int indx = attr % 32;
                    uint mask = ((uint)1) << indx;

                    if ((hasAttr[word] & mask) > 0)
                    {
                        ResultAttribute attribute = (ResultAttribute)attr;
                        bool attributeHasValue = ((hasValue[word] & mask) != 0);
                        dictionary.Add(attribute, attributeHasValue);
                    }
                }
            }
            catch
            {
                // Old serialized dictionaries saved a Dictionary<ResultAttribute, bool>
                dictionary = (Dictionary<ResultAttribute, bool>)info.GetValue(memberName, typeof(Dictionary<ResultAttribute, bool>));
            }

            return dictionary;
        }

        public static void SerializeUnitsDictionary(SerializationInfo info, string memberName, Dictionary<DataValueType, IUnitsAndPrecision> dictionary)
        {
            int size = dictionary.Count;
            byte[] dataValueTypes = new byte[size];
            byte[] dataUnits = new byte[size];
            byte[] precisionTypes = new byte[size];
            byte[] precisionDigits = new byte[size];
            int indx = 0;
            // Only the value is stored; on reading, the key is rebuilt from each value's own
            // DataValueType, so an entry whose key differs from its value's DataValueType comes
            // back under the value's type.
            foreach (var kvp in dictionary)
            {
                // ignoring the key to the dictionary, which is redundant
                IUnitsAndPrecision unitsAndPrecision = kvp.Value;
                long digits = unitsAndPrecision.PrecisionDigits;
                // Precision digits above 255 are clamped to 255 so they fit one byte; the reader
                // gets 255 back.
                if (digits > 255) digits = 255; // cap to range of byte
                precisionDigits[indx] = (byte)digits;
                dataUnits[indx] = (byte)unitsAndPrecision.DataUnit;
                dataValueTypes[indx] = (byte)unitsAndPrecision.DataValueType;
                precisionTypes[indx++] = (byte)unitsAndPrecision.PrecisionType;
            }
            // Column-block layout: with size 3, bytes 0 to 2 hold DataValueType, 3 to 5 DataUnit,
            // 6 to 8 PrecisionType, 9 to 11 digits, so entry i sits at i, i+size, i+2*size and
            // i+3*size.
            byte[] values = new byte[4 * size];
            for (int i = 0; i < size; i++)
            {
                values[i + 0 * size] = dataValueTypes[i];
                values[i + 1 * size] = dataUnits[i];
                values[i + 2 * size] = precisionTypes[i];
                values[i + 3 * size] = precisionDigits[i];
            }
            info.AddValue(memberName, values);
        }

        public static Dictionary<DataValueType, IUnitsAndPrecision> DeserializeUnitsDictionary(SerializationInfo info, string memberName)
        {
            Dictionary<DataValueType, IUnitsAndPrecision> dictionary = null;
            // Only a SerializationException or InvalidCastException leads to the fallback that
            // reads the older whole-dictionary form. Other exceptions propagate.
            try
            {
                byte[] values = null;
                values = (byte[])info.GetValue(memberName, typeof(byte[]));
                // For a 12-byte array size is 3 and entry 1 reads bytes 1, 4, 7 and 10; trailing
                // bytes past a multiple of four are not read.
                int size = values.Length / 4;
                int leftoverSize = values.Length % 4;
                dictionary = new Dictionary<DataValueType, IUnitsAndPrecision>();
                for (int i = 0; i < size; i++)
                {
                    DataValueType dataValueType = (DataValueType)values[i + 0 * size];
                    DataUnit dataUnit = (DataUnit)values[i + 1 * size];
                    DisplayPrecisionType displayPrecisionType = (DisplayPrecisionType)values[i + 2 * size];
                    int digits = (int)values[i + 3 * size];

                    IUnitsAndPrecision unitsAndPrecision = new UnitsAndPrecision(dataValueType, dataUnit, displayPrecisionType, digits);
                    dictionary.Add(dataValueType, unitsAndPrecision);
                }
            }
            catch (InvalidCastException)
            {
                // Old serialized dictionaries saved a Dictionary<DataValueType, IUnitsAndPrecision>
                dictionary = (Dictionary<DataValueType, IUnitsAndPrecision>)info.GetValue(memberName, typeof(Dictionary<DataValueType, IUnitsAndPrecision>));
            }
            catch (SerializationException)
            {
                // Old serialized dictionaries saved a Dictionary<DataValueType, IUnitsAndPrecision>
                dictionary = (Dictionary<DataValueType, IUnitsAndPrecision>)info.GetValue(memberName, typeof(Dictionary<DataValueType, IUnitsAndPrecision>));
            }
            return dictionary;
        }
    }
}
