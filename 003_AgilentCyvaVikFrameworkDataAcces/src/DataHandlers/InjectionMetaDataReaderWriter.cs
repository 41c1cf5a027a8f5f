using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DataHandlers
{
  /// <summary>
  /// Provides (de)serialization method for the injection metadata items within the ACAML data document.
  /// </summary>
  internal static class InjectionMetaDataReaderWriter
  {
    /// <summary>
    /// One serializer instance is shared by every call, so the serialization assembly for
    /// List&lt;InjectionMetaData&gt; is built only once per process.
    /// </summary>
    private static readonly XmlSerializer InjectionMetaDataSerializer =
      new XmlSerializer(typeof(List<InjectionMetaData>));

    /// <summary>
    /// Checks whether a given ACAML data document has already stored metadata for injections.
    /// </summary>
    internal static bool ContainsMetaData(IDocInfoType docInfo)
    {
      CustomFieldType injectionMetaDataCustomField;
      return ContainsMetaData(docInfo, out injectionMetaDataCustomField);
    }

    /// <summary>
    /// Deserializes the injection metadata items contained in the given ACAML data document.
    /// </summary>
    internal static IEnumerable<IInjectionMetaData> Deserialize(IDocInfoType docInfo)
    {
      List<IInjectionMetaData> injectionMetaDataItems = new List<IInjectionMetaData>();

      CustomFieldType injectionMetaDataCustomField;
      if (!ContainsMetaData(docInfo, out injectionMetaDataCustomField))
      {
        return injectionMetaDataItems;
      }

      // Only the first value of the custom field is read, and it must be an XmlAnyType; any other
      // type gives back an empty list rather than failing.
      var items = injectionMetaDataCustomField.Items[0] as XmlAnyType;
      if (items == null)
      {
        return injectionMetaDataItems;
      }

      // Only the first element of Anys is used, which is the ArrayOfInjectionMetaData element that
      // Serialize stores.
      XmlNode injectionMetaDataXml = items.Anys[0];
      if (injectionMetaDataXml != null)
      {
        // When the string overload fails it gives null, which is read here as no items.
        injectionMetaDataItems = (Deserialize(injectionMetaDataXml.OuterXml) ?? Enumerable.Empty<IInjectionMetaData>()).ToList();
      }

      return injectionMetaDataItems;
    }

    /// <summary>
    /// Deserializes injection metadata items contained in the xml formatted metadata string.
    /// </summary>
    /// <param name="metadata">Xml formatted injection metadata string.</param>
    /// <returns>Deserialized injection metadata items.</returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification="Failure is indicated by return value. No reason to respond to particular failure reason.")]
    internal static IEnumerable<IInjectionMetaData> Deserialize(string metadata)
    {
      // Null or empty input gives null, the same result as a failed parse, so callers cannot tell
      // the two apart.
      if (string.IsNullOrEmpty(metadata))
      {
        return null;
      }

      List<InjectionMetaData> metaDataItems;

      try
      {
        // 28.517: Remove namespace in order to avoid exception while deserialization.
        Regex regex = new Regex(@"<Xml( xmlns=""urn:schemas-agilent-com:acaml[1-2][0-9]"")?>", RegexOptions.IgnoreCase);
        // Removes both the bare opening Xml wrapper tag and one that carries an acaml namespace
        // with a two-digit suffix from 10 to 29. The matching closing tag is removed in the next
        // step.
        string sWithoutNamespace = regex.Replace(metadata, string.Empty);
        StringBuilder metaDataWithoutXmlTags = new StringBuilder(sWithoutNamespace);
        metaDataWithoutXmlTags.Replace("</Xml>", string.Empty);

        // Every obsolete namespace is rewritten to the current one, so metadata written by older
        // document versions still matches the namespace the serializer expects.
        foreach (string obsoleteNamespace in AcamlVersions.ObsoleteNamespaceStrings)
        {
          metaDataWithoutXmlTags.Replace(obsoleteNamespace, AcamlVersions.CurrentNamespaceString);
        }

        using (var stringReader = new StringReader(metaDataWithoutXmlTags.ToString()))
        {
          // Any exception during the rewrite or the parse ends up in the catch below, which logs
          // it and returns null.
          metaDataItems = InjectionMetaDataSerializer.Deserialize(stringReader) as List<InjectionMetaData>;
        }
      }
      catch (System.Exception exception)
      {
        TraceDataAccess.Log.Error("Cannot deserialize metadata from repository.");
        TraceDataAccess.Log.Exception(exception);
        // Intentionally ignore, no further requirement to specify the exact reason why deserialization fails. Just return null as proof that something gone wrong.
        metaDataItems = null;
      }

      return metaDataItems;
    }

    /// <summary>
    /// Serializes the given injection metadata items and stores it within the provided ACAML data document.
    /// </summary>
    internal static void Serialize(IDocInfoType docInfo, IEnumerable<IInjectionMetaData> injectionMetaDataItems)
    {
      if (docInfo.CustomFields == null)
      {
        docInfo.CustomFields = new List<CustomFieldType>();
      }
      else
      {
        // Existing entries are removed first, so the document always holds at most one
        // InjectionMetaDataItems field after the Add below.
        docInfo.CustomFields.RemoveAll(c => c.Name.Equals("InjectionMetaDataItems"));
      }

      using (StringWriter stringWriter = new StringWriter(CultureInfo.InvariantCulture))
      {
        // The cast throws if any item is not the concrete InjectionMetaData type. The empty
        // namespace set keeps the xsi and xsd declarations off the root.
        InjectionMetaDataSerializer.Serialize(stringWriter, injectionMetaDataItems.Cast<InjectionMetaData>().ToList(), new XmlSerializerNamespaces());

        XmlDocument xmlDncType = new XmlDocument();
        xmlDncType.LoadXml(stringWriter.ToString());

        // The root element is stored as the single XmlAnyType entry, which is the shape
        // Deserialize reads back through Items[0] and Anys[0].
        var xmlAnyType = new XmlAnyType { Anys = new List<XmlElement> { xmlDncType.GetElementsByTagName("ArrayOfInjectionMetaData").Item(0) as XmlElement } };

        var customFieldValues = new List<object> { xmlAnyType };
        docInfo.CustomFields.Add(new CustomFieldType { Name = "InjectionMetaDataItems", Items = customFieldValues });
      }
    }

    private static bool ContainsMetaData(IDocInfoType docInfo, out CustomFieldType injectionMetaDataCustomField)
    {
      injectionMetaDataCustomField = null;
      if (docInfo != null && docInfo.CustomFields != null)
      {
        CustomFieldType injectionMetaDataItemsCustomField =
          docInfo.CustomFields.FirstOrDefault(c => c.Name.Equals("InjectionMetaDataItems"));

        // A field that exists but has null or empty Items counts as having no metadata.
        if (injectionMetaDataItemsCustomField != null && injectionMetaDataItemsCustomField.Items != null &&
            injectionMetaDataItemsCustomField.Items.Count > 0)
        {
          injectionMetaDataCustomField = injectionMetaDataItemsCustomField;
          return true;
        }
      }

      return false;
    }
  }
}
