using System;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Describes one value of each point of a spectrum format (for example the x or the y value):
  /// its meaning, scale factor, binary type and storage scheme. SpectrumFormat.AddElement numbers
  /// the elements from 1 in the order they are added.
  /// </summary>
  [ProgId("BaseDataWriter.PointValueFormat")]
  [ComVisible(true)]
  [Guid("6A0F6C1E-3B0D-4C55-9E1B-2D5C7B0A4F21")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class PointValueFormat
  {
    private IMsValueFmtInternal m_fmt;

    public PointValueFormat()
    {
      m_fmt = new MsValueFmt();
      m_fmt.ScaleFactor = 1.0;
    }

    internal PointValueFormat(IMsValueFmt fmt)
    {
      m_fmt = (IMsValueFmtInternal)fmt;
    }

    public int PointValueID
    {
      get { return ((IMsValueFmt)m_fmt).ID; }
      set { m_fmt.ID = (short)value; }
    }

    public DataValueType Type
    {
      get { return ((IMsValueFmt)m_fmt).ValueType; }
      set { m_fmt.ValueType = value; }
    }

    public double ScaleFactor
    {
      get { return ((IMsValueFmt)m_fmt).ScaleFactor; }
      set { m_fmt.ScaleFactor = value; }
    }

    public DataFileValueDataType DataType
    {
      get { return ((IMsValueFmt)m_fmt).DataType; }
      set { m_fmt.DataType = value; }
    }

    public PointValueStorageScheme StorageScheme
    {
      get { return ((IMsValueFmt)m_fmt).StorageScheme; }
      set { m_fmt.StorageScheme = value; }
    }

    internal IMsValueFmt MsValueFmt
    {
      get { return (IMsValueFmt)m_fmt; }
    }
  }
}
