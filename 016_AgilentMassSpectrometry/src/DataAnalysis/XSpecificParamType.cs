using System;
using Agilent.MassSpectrometry.DataAnalysis.IMS;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// ======================================================================
  /// <summary>
  /// Holds x-specific parameters such as offset and byte length
  /// </summary>
  /// ======================================================================
  [ProgId("BaseDataWriter.XSpecificParamType")]
  [ComVisible(true)]
  [Guid("77BA1D13-17CF-4087-9B26-BB6746A8FE58")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class XSpecificParamType : Object
  {
    /// <summary>default constructor</summary>
    public XSpecificParamType() { }

    /// <summary>
    /// Defaults of zero for both fields are kept only until assigned, since the ByteCount setter
    /// never accepts zero.
    /// </summary>
    private Int64  m_Offset = 0;
    private int m_ByteCount = 0;

    /// <summary>
    /// Copies the fields directly, so the copy skips the setter checks and may hold the zero
    /// default for ByteCount.
    /// </summary>
    internal XSpecificParamType Clone()
    {
      XSpecificParamType clone = new XSpecificParamType();
      clone.m_Offset = this.m_Offset;
      clone.m_ByteCount = this.m_ByteCount;

      return clone;
    }

    /// <summary>
    /// Copy the contents of the specified XSpecificParamType into
    /// this class. Verify that the values are 
    /// valid before copying them.
    /// </summary>
    /// <param name="value">Value to copy</param>
    /// <exception cref="System.ArgumentException">
    /// value is not valid.
    /// </exception>
    public void CopyFrom(XSpecificParamType value)
    {
      // Goes through the setters, so a negative offset or a non-positive byte count throws
      // ArgumentException. If the offset passes and the byte count fails, the new offset stays
      // assigned.
      this.Offset = value.Offset;
      this.ByteCount = value.ByteCount;
    }

    /// <summary>
    /// Byte offset of the first point value 
    /// that this object represents
    /// </summary>
    public Int64 Offset
    {
      get { return this.m_Offset; }
      set
      {
        // Zero is a valid offset, since the first point may start at byte zero.
        if (value < 0)
          throw new ArgumentException(BaseUtilities.GetResourceString("InvalidOffset", true));
        this.m_Offset = value;
      }
    }

    /// <summary>
    /// Number of bytes for this range of points.
    /// </summary>
    public int ByteCount
    {
      get { return this.m_ByteCount;  }
      set 
      {
        // Zero is rejected as well as negatives, because a range must cover at least one byte.
        if (value <= 0)
          throw new ArgumentException(BaseUtilities.GetResourceString("InvalidByteCount", true));
        this.m_ByteCount = value;
      }
    }
  }
}
