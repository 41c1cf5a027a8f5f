namespace Agilent.MassSpectrometry.MSDChem
{
  using System.IO;
  using System.Security;
  using System.Xml;
  using System.Xml.XPath;
  using System.Globalization;

  /// <summary>
  /// Static helper that edits STE configuration files.
  /// </summary>
  public class STEConfigUtil
  {
    //Make class non-instantiable
    private STEConfigUtil()
    {
    }

    /// <summary>
    /// Write the given Keyword value to the STEConfig file's add with key="Keyword"
    /// </summary>
    /// <param name="configFile">The full name of the STE file, includes the path</param>
    /// <param name="value">The value for Keyword (same as runslot name) that the STEConfig file will use
    /// to create files and folders.</param>
    public static void WriteKeywords(string configFile, string value)
    {
      XmlDocument xmldoc = new XmlDocument();

      // The file is opened for reading only to check it exists, and the document loads the file
      // again by its path.
      using (FileStream fs = new FileStream(configFile, FileMode.Open, FileAccess.Read))
      {
        xmldoc.Load(configFile);
      }

      // The value is XML-escaped so that quotes and angle brackets keep the element well formed.
      string add = string.Format(CultureInfo.InvariantCulture, "<add key=\"Keyword\" value=\"{0}\"/>", SecurityElement.Escape(value));

      //Is there a key for Keyword already?
      XPathNavigator keywordNav = xmldoc.CreateNavigator().SelectSingleNode("/configuration/SystemSettings/add[@key='Keyword']");
      if (keywordNav != null)
      {
        keywordNav.ReplaceSelf(add);
      }
      else
      {
        keywordNav = xmldoc.CreateNavigator().SelectSingleNode("/configuration/SystemSettings");
        // If there is no SystemSettings section, the file is saved back unchanged.
        if (keywordNav != null)
        {
          keywordNav.AppendChild(add);
        }
      }

      xmldoc.Save(configFile);
    }
  }
}
