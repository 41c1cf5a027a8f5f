namespace Agilent.MassSpectrometry.MSDChem
{
  using System;
  using System.IO;
  using System.Xml;
  using Agilent.MassSpectrometry.MSDChem.Properties;

  public class VersionInfo
  {
    public string App = String.Empty;
    public string Product = String.Empty;
    public string Release = String.Empty;
    public string BuildNumber = String.Empty;
    public string BuildDate = String.Empty;
    public string Copyright = String.Empty;
    public string Version = String.Empty;

    public VersionInfo(string App, string Product)
    {
      this.App = App;
      this.Product = Product;
    }

    public void BuildVersionString(string exePath)
    {
      XmlDocument xmlVersion;

      try
      {
        string versionFile = Path.Combine(exePath, "versioncommand.xml");
        xmlVersion = new XmlDocument();
        xmlVersion.Load(versionFile);
      }
      catch
      {
        // Any failure to find or parse the file leaves Version as the missing-file resource text
        // and the other fields unchanged.
        Version = Resources.ERR_MISSING_FILE;
        return;
      }

      try
      {
        string xPathApp = String.Format(
            ".//versionedapps/versioncommand[@app='{0}']",
            App
            );
        string xPathproduct = String.Format(
            "product[@name='{0}']",
            Product
            );
        XmlNode nodeProduct = xmlVersion
            .SelectSingleNode(xPathApp)
            .SelectSingleNode(xPathproduct);
        Product = nodeProduct.Attributes.GetNamedItem("name").Value;
        Release = nodeProduct.SelectSingleNode("release").InnerText;
        Copyright = nodeProduct.SelectSingleNode("copyright").InnerText;
        XmlAttributeCollection collectionAtt = nodeProduct.SelectSingleNode("build").Attributes;
        BuildNumber = collectionAtt.GetNamedItem("number").Value;
        BuildDate = collectionAtt.GetNamedItem("date").Value;
      }
      catch
      {
        // A missing node throws above and gives the invalid-version text; fields filled before the
        // failing node keep their new values.
        Version = Resources.ERR_INVALID_VERSION;
        return;
      }

      // Parts are separated by two spaces, and release and build are joined by a dot, e.g. release
      // "3" and build "12" give "3.12".
      Version = String.Format(
          "{0}  {1}.{2}  {3}  {4}",
          Product,
          Release,
          BuildNumber,
          BuildDate,
          Copyright
          );

    }
  }
}
