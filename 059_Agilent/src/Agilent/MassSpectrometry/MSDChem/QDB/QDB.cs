namespace Agilent.MassSpectrometry.MSDChem.QDB
{
  using System;
  using System.IO;
  using System.Linq;
  using System.Text;

  public class QDB
  {
    internal static void WriteCStringW(BinaryWriter bw, string stringToWrite)
    {
      // writes a string up to 65535 characters long, is a lot like a pascal string
      // two bytes FEFF as marker
      // one byte FF to start the length code
      // one byte of length, or a byte FF followed by two bytes of length
      // then the characters of the string
      UInt16 two_bytes = 0xFEFF;
      bw.Write(two_bytes);
      // A null string is written as length 0.
      int length = (null==stringToWrite) ? 0 : stringToWrite.Length;

      bw.Write((byte)0xFF);

      // Lengths of 65536 or more write no length bytes, but all the characters are still written,
      // and the result cannot be read back.
      if (0xFF > length)
      {
        bw.Write((byte)(length));
      }
      else if (0x10000 > length)
      {
        bw.Write((byte)0xFF);
        // BinaryWriter writes little-endian, which matches the low-byte-first decoding in
        // ReadCStringW.
        bw.Write((UInt16)(length));
      }

      // writes bytes as Unicode
      for (int i=0; i < length; ++i)
      {
        bw.Write(stringToWrite[i]);
      }
    }

    internal static string ReadCStringW(BinaryReader br)
    {
      br.ReadUInt16(); //0xFEFF;
      int length = (0);
      StringBuilder sBuilder = new StringBuilder();
      byte lengthByte = 0;
      short lengthCount = 0;
      // Counts leading 0xFF bytes: one means a single length byte follows; two means a 2-byte
      // little-endian length follows. The loop stops after two markers, or on the first byte that
      // is not 0xFF, in which case that byte is the single length byte.
      while (2 > lengthCount && 0xFF == (lengthByte = br.ReadByte()))
      {
        ++lengthCount;
      }
      if (1 == lengthCount)
      {
        length = ((int)lengthByte);
      }
      else if (2 == lengthCount)
      {
        // For example, length bytes 0x2C then 0x01 give 44 + 256*1 = 300 characters.
        length = ((int)br.ReadByte()) + (256 * (int)br.ReadByte());
      }
      for (int i = 0; i < length; ++i)
      {
        // ReadChar decodes using the reader's encoding, which Load sets to Unicode so each
        // character takes 2 bytes, matching the writer.
        sBuilder.Append(br.ReadChar());
      }

      return sBuilder.ToString();
    }

    /// <summary>
    /// chromatogram To/From
    /// </summary>
    internal static Int16 QUANT_DB_3_7_VERSION_CODE = 3;
    /// <summary>
    /// handle version 3.75 onward
    /// </summary>
    internal static Int16 QUANT_DB_3_75_VERSION_CODE = 4;
    /// <summary>
    /// handle version recalc forward 4.0
    /// </summary>
    internal static Int16 QUANT_DB_4_VERSION_CODE = 5;
    /// <summary>
    /// now version 6.0 or whatever forward of Inca, ITMS, QQQ
    /// </summary>
    internal static Int16 QUANT_DB_2009_VERSION_CODE = 2009;

    // Int param file record length
    internal static short QUANT_INT_PARAM_FILE_LENGTH = 12;

    // maximum length of user-defined results strings
    internal static short QUANT_USER_STRING_MAX = 20;

    /// <summary>
    /// current 
    /// </summary>
    internal static short QDB_CURRENT_VERSION_NUMBER = QDB.QUANT_DB_2009_VERSION_CODE;
  }
}
