/*
 * Answers file-information queries for one sample's MS scan data held in an MSScanData. The data
 * directory serves as the file name and feeds the separation-technique lookup. Scan-type details
 * come from a ScanFileInfo that is created at construction, dropped by Clear and recreated on the
 * next MSScanFileInformation access. Device and non-MS signal details come from a
 * DevicesXmlReader, which exists only after ReadDevicesAndSignals has run with a non-null data
 * directory. Many of the remaining interface members throw ApplicationException with the
 * Msg_NotImplemented resource text.
 */
using System;
using System.Data;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  public class SampleFileInfo : IBDAFileInformation, ICloneable
  {
    private MSScanData scanData;
    private ScanFileInfo scanFileInfo;

    private DevicesXmlReader _deviceReader;

    internal SampleFileInfo(MSScanData scanData)
    {
      this.scanData = scanData;
      scanFileInfo = new ScanFileInfo();

    }

    /// <summary>
    /// Must run before DeviceReader or IsNonMSDataPresent is used. When the data directory is null,
    /// no reader is created and nothing is read, so DeviceReader returns null.
    /// </summary>
    internal void ReadDevicesAndSignals()
    {
      if (scanData.DataDirectory != null)
      {
        _deviceReader = new DevicesXmlReader( scanData.DataDirectory ) ;
        _deviceReader.Read();
      }
    }

    #region IBDAFileInformation Members

    public System.DateTime AcquisitionTime
    {
      get { throw new ApplicationException(Properties.Resources.Msg_NotImplemented); }
    }

    public string DataFileName
    {
      get
      {
        return scanData.DataDirectory;
      }
    }

    public IBDAMSScanFileInformation MSScanFileInformation
    {
      get
      {
        // Clear sets the field to null, so this lazily builds a new ScanFileInfo and callers never
        // receive null from this property.
        if (scanFileInfo == null)
        {
          scanFileInfo = new ScanFileInfo();
        }
        return scanFileInfo;
      }
    }

    public DevicesXmlReader DeviceReader
    {
      get { return _deviceReader; }
    }

    /// <summary>
    /// Drops only the scan-file information; the scan data and the device reader stay as they are.
    /// </summary>
    public void Clear()
    {
      scanFileInfo = null;
    }

    #endregion

    #region IBDAFileInformation Members

    IBDAFileInformation IBDAFileInformation.Clone()
    {
      return Clone() as IBDAFileInformation;
    }

    public object Clone()
    {
      throw new ApplicationException(Properties.Resources.Msg_NotImplemented);
    }

    #endregion

    public DataTable GetDeviceTable(StoredDataType desiredType)
    {
      throw new ApplicationException(Properties.Resources.Msg_NotImplemented);
    }


    public DataTable GetSignalTable(string deviceNameOrdinalNumber, StoredDataType desiredType)
    {
      throw new ApplicationException(Properties.Resources.Msg_NotImplemented);
    }

    public IRange GetSpectrumXAxisLimit(string deviceNameOrdinalNumber)
    {
      throw new ApplicationException(Properties.Resources.Msg_NotImplemented);
    }

    public bool IsMSDataPresent()
    {
            // Only the low four bits of ScanTypes count as MS data. This goes through the
            // recreating property, so it also works after Clear.
            return ((int)this.MSScanFileInformation.ScanTypes & 0x0f) != 0;
    }

    /// <summary>
    /// Reads from the device reader directly, so ReadDevicesAndSignals must already have created
    /// it.
    /// </summary>
    public bool IsNonMSDataPresent()
    {
      return _deviceReader.NonMsSignalsPresent;
    }

    public bool IsStoredDataTypePresent(string deviceNameOrdinalNumber, StoredDataType desiredType)
    {
      throw new ApplicationException(Properties.Resources.Msg_NotImplemented);
    }

    public string GetDeviceName(DeviceType deviceType)
    {
      throw new ApplicationException(Properties.Resources.Msg_NotImplemented);
    }

    public bool IsUVSpectralDataPresent()
    {
      throw new ApplicationException(Properties.Resources.Msg_NotImplemented);
    }

    public SeparationTechnique SeparationTechnique
    {
      get
      {
        // The lookup runs on DataFileName, which is the scan data's directory.
        return GetSeparationTechnique(DataFileName);
      }
    }

    /// <summary>
    /// The stream provider is not consulted; the result depends only on the file name.
    /// </summary>
    public static SeparationTechnique GetSeparationTechnique(IStreamProvider streamProvider, string dataFileName)
    {
      return GetSeparationTechnique(dataFileName);
    }

    public static SeparationTechnique GetSeparationTechnique(string dataFileName)
    {
      // LC, CE and GC map to their separation techniques, and any other chromatography type gives
      // Unknown.
      switch (ArcherUtil.GetChromatographyType(dataFileName))
      {
        case ChromatographyType.LC:
          return SeparationTechnique.LiquidChromatography;
        case ChromatographyType.CE:
          return SeparationTechnique.CapillaryElectrophoresis;
        case ChromatographyType.GC:
          return SeparationTechnique.GasChromatography;
        default:
          return SeparationTechnique.Unknown;
      }
    }

    public MeasurementType MeasurementType
    {
      get
      {
        throw new ApplicationException(Properties.Resources.Msg_NotImplemented);
      }
    }

    public IRMStatus IRMStatus
    {
      get { throw new ApplicationException(Properties.Resources.Msg_NotImplemented); }
    }

    public bool IsUVSignalPresent(DeviceType devType, string signalName, ref string devName)
    {
      throw new ApplicationException(Properties.Resources.Msg_NotImplemented);
    }

    /// <summary>
    /// Unlike MSScanFileInformation, this returns the raw field, which is null after Clear until
    /// the public property is read again.
    /// </summary>
    internal ScanFileInfo ScanFileInfo
    {
      get { return scanFileInfo; }
    }
  }
}
