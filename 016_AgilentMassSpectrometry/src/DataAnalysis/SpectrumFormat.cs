/*
 * Wraps a single spectrum-format object that holds a format ID, storage mode, X sampling type,
 * compression scheme and an ordered list of point-value formats, and exposes them as COM-visible
 * properties. Callers set these properties, add point-value formats with AddElement, and call
 * Validate before using the MsSpectrumFmt view. All state lives in m_fmt, so every property reads
 * and writes straight through to it.
 */
using System;
using System.Runtime.InteropServices;
using Agilent.MassSpectrometry.DataAnalysis.IMS;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// =========================================================================
  /// <summary>
  /// A class to configure the mass spectral storage format
  /// </summary>
  /// =========================================================================
  [ProgId("BaseDataWriter.SpectrumFormat")]
  [ComVisible(true)]
  [Guid("450E2C7C-1079-41a2-A776-F7B41898C263")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class SpectrumFormat
  {
    private IMsSpectrumFmtInternal m_fmt;

    /// <summary>default constructor</summary>
    public SpectrumFormat()
    {
      m_fmt = new MsSpecFmt();
      // The ID starts at 1 so a new format passes the ID greater than zero check in Validate.
      m_fmt.ID = 1;
    }

    /// <summary>
    /// ID of this format.
    /// </summary>
    public int FormatId
    {
      get
      {
        return this.m_fmt.ID;
      }
      set
      {
        // Unless overflow checking is on, the cast truncates, so 32768 becomes -32768 and Validate
        // then rejects it.
        this.m_fmt.ID = (Int16)value;
      }
    }

    /// <summary>
    /// Storage mode of the mass spectra.
    /// </summary>
    public MSStorageMode MSStorageMode
    {
      get
      {
        return this.m_fmt.MsStorageMode;
      }
      set
      {
        m_fmt.MsStorageMode = value;
      }
    }

    /// <summary>
    /// Type of values stored in the X data 
    /// </summary>
    public XSamplingType XSamplingType
    {
      get
      {
        return this.m_fmt.XSamplingType;
      }
      set 
      {
        m_fmt.XSamplingType = value;
      }
    }

    /// <summary>
    /// Describes the compression scheme used for the point series.
    /// </summary>
    public CompressionScheme CompressionScheme
    {
      get
      {
        return this.m_fmt.CompressionScheme;
      }
      set
      {
        // Only the six listed schemes are stored; any other value throws with the value's name as
        // the message.
        switch (value)
        {
          case CompressionScheme.None :
          case CompressionScheme.ZlibMinSpeed :
          case CompressionScheme.ZlibMemOptimized :
          case CompressionScheme.ZlibMidSpeed :
          case CompressionScheme.ZlibMaxSpeed:
          case CompressionScheme.Delta:
            m_fmt.CompressionScheme = value;
            break;
          default:
            throw new NotSupportedException(value.ToString());
        }
      }
    }

    /// <summary>
    /// Add an additional data point value to the format
    /// </summary>
    public void AddElement(PointValueFormat value)
    {
      IMsValueFmt msValueFormat = value.MsValueFmt;
      ((IMsValueFmtInternal)msValueFormat).ID = (short)(((IMsSpectrumFmt)m_fmt).NumValuesPerPoint + 1);
      m_fmt.AddValueFmt(msValueFormat);
    }

    internal int NumOfValuesPerPoint
    {
      get { return ((IMsSpectrumFmt)this.m_fmt).NumValuesPerPoint; }
    }

    internal PointValueFormat GetElement(int key)
    {
      IMsSpectrumFmt msSpecFmt = this.m_fmt as IMsSpectrumFmt;
      // The cast to short selects the short overload of PointValueFmt, while GetElementForIndex
      // passes an int and uses the int overload.
      return new PointValueFormat(msSpecFmt.PointValueFmt((short)key));
    }

    internal PointValueFormat GetElementForIndex(int index)
    {
      IMsSpectrumFmt msSpecFmt = this.m_fmt as IMsSpectrumFmt;
      return new PointValueFormat(msSpecFmt.PointValueFmt(index));
    }

    internal void Clear()
    {
      m_fmt.ClearPointFormats();
    }

    internal void Validate()
    {
      XSamplingType xType = this.m_fmt.XSamplingType;

      // The checks run in a fixed order and throw on the first failure: X sampling type, then
      // storage mode, then ID.
      if (xType == XSamplingType.None)
      {
        throw new NotSupportedException(BaseUtilities.GetResourceString("UnsupportedXSamplingType", true));
      }

      if (this.m_fmt.MsStorageMode == MSStorageMode.Unspecified)
      {
        throw new NotSupportedException(BaseUtilities.GetResourceString("UnspecifiedMSStorageMode", true));
      }

      if (this.m_fmt.ID <= 0)
      {
        throw new NotSupportedException(BaseUtilities.GetResourceString("InvalidSpectrumFormatID", true));
      }

      // A CompressedZlib X sampling type is also rejected, and the message is formatted with the
      // offending type.
      if (xType == XSamplingType.None || xType == XSamplingType.CompressedZlib)
      {
        StringBuilder msg = new StringBuilder();
        msg.AppendFormat(BaseUtilities.GetResourceString("UnsupportedXSamplingType", true), xType);
        throw new NotSupportedException(msg.ToString());
      }
    }

    internal IMsSpectrumFmt MsSpectrumFmt
    {
       get
       {
         // The 'as' cast yields null if the wrapped object does not implement IMsSpectrumFmt.
         return this.m_fmt as IMsSpectrumFmt;
       }
    }
  }
}
