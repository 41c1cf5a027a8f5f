/*
 * Holds column-value overrides grouped by matrix type and converts them to and from XML text with
 * XmlSerializer; the public fields and the XmlArray attributes set the element names. Add and
 * Remove build a new array instead of changing the one passed in, so callers must keep the
 * returned array.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  public class MatrixTypeOverrides
  {
    public MatrixTypeOverrideItem[] MatrixTypeOverrideItems;

    public static string XmlSerializeToString(MatrixTypeOverrides objectInstance)
    {
      // The runtime type of the instance is serialized, while XmlDeserializeFromString always
      // reads MatrixTypeOverrides.
      XmlSerializer serializer = new XmlSerializer(objectInstance.GetType());
      StringBuilder sb = new StringBuilder();

      using (TextWriter writer = new StringWriter(sb))
      {
        serializer.Serialize(writer, objectInstance);
      }

      return sb.ToString();
    }

    public static MatrixTypeOverrides XmlDeserializeFromString(string objectData)
    {
      XmlSerializer serializer = new XmlSerializer(typeof(MatrixTypeOverrides));
      MatrixTypeOverrides result;

      using (TextReader reader = new StringReader(objectData))
      {
        result = (MatrixTypeOverrides)serializer.Deserialize(reader);
      }

      return result;
    }

    /// <summary>
    /// Adds a MatrixTypeOverrideItem to an arrray
    /// </summary>
    /// <param name="array"></param>
    /// <param name="newValue"></param>
    /// <returns></returns>
    public static MatrixTypeOverrideItem[] Add(MatrixTypeOverrideItem[] array,
      MatrixTypeOverrideItem newValue)
    {
      List<MatrixTypeOverrideItem> list = new List<MatrixTypeOverrideItem>();
      // A null array throws here; a null newValue returns an unchanged copy.
      for (int index = 0; index < array.Length; index++)
      {
        list.Add(array[index]);
      }
      if (newValue != null)
      {
        list.Add(newValue);
      }
      return list.ToArray();
    }

    /// <summary>
    /// Removes a MatrixTypeOverrideItem from an array
    /// </summary>
    /// <param name="array"></param>
    /// <param name="valueToRemove"></param>
    /// <returns></returns>
    public static MatrixTypeOverrideItem[] Remove(MatrixTypeOverrideItem[] array,
      MatrixTypeOverrideItem valueToRemove)
    {
      List<MatrixTypeOverrideItem> list = new List<MatrixTypeOverrideItem>();
      for (int index = 0; index < array.Length; index++)
      {
        list.Add(array[index]);
      }
      if (valueToRemove != null)
      {
        // MatrixTypeOverrideItem does not override Equals, so List.Remove matches only the same
        // instance and drops just its first occurrence; no match returns a copy of the input.
        list.Remove(valueToRemove);
      }
      return list.ToArray();
    }
  }

  public class MatrixTypeOverrideItem
  {
    public string MatrixType;

    [XmlArray("ColumnValuePairs")]
    [XmlArrayItem("OverridenColumnValuePair")]
    public OverridenColumnValuePair[] ColumnValuePairs;
  }

  public class OverridenColumnValuePair
  {
    /// <summary>
    /// The lowercase field names are used as the XML element names exactly as written.
    /// </summary>
    public string columnName;
    public double value;
  }
}
