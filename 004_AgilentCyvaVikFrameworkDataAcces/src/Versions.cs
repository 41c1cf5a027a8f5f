namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
  /// <summary>
  /// This static class defines specific version numbers that the interface expects
  /// a storage provider implementation to satisfy.
  /// </summary>
  public static class Versions
  {
    /// <summary>
    /// Raw data reader plugin version.
    /// </summary>
    public const int RawDataReaderPluginVersion = 0;
  }
}
