/*
 * Counterpart of BinReader for writing: characters go out as UTF-16, little-endian values go
 * straight through BinaryWriter, and big-endian values are written by reversing the BitConverter
 * bytes first.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.CyvaVik.RawData
{
    public class BinWriter:BinaryWriter
    {
         public BinWriter(Stream stream)
            : base(stream, Encoding.Unicode)
        {

        }

       
        public void WriteBigEndianInt16(Int16 value)
        {
            byte[] toWrite = BitConverter.GetBytes(value);
            Array.Reverse(toWrite);
            Write(toWrite);
        }
        public void WriteLittleEndianInt16(Int16 value)
        {
            Write(value);
        }

        public void WriteBigEndianInt32(Int32 value)
        {
            byte[] toWrite = BitConverter.GetBytes(value);
            Array.Reverse(toWrite);
            Write(toWrite);
        }
        public void WriteLittleEndianInt32(Int32 value)
        {
            Write(value);
        }

        public void WriteLittleEndianDouble(Double value)
        {
            Write(value);
        }
        public void WriteBigEndianDouble(Double value)
        {
            byte[] toWrite = BitConverter.GetBytes(value);
            Array.Reverse(toWrite);
            Write(toWrite);
        }

        public void WriteBigEndianFloat(float value)
        {
            byte[] toWrite = BitConverter.GetBytes(value);
            Array.Reverse(toWrite);
            Write(toWrite);
        }
        /// <summary>
        /// Writes len zero bytes to pad fixed layouts, such as the 240-byte gap in the standard
        /// header.
        /// </summary>
        public void WriteFiller(int len)
        {
            byte[]fil = new byte[len];
            Array.Clear(fil, 0, len);
            Write(fil);
        }
        /// <summary>
        /// Writes the fixed-width field that ReadString expects: one length byte, the text cut to
        /// lenOfField chars, then zero chars up to lenOfField, always 1 + 2*lenOfField bytes.
        /// Example: "abc" with lenOfField 10 writes 3, six text bytes and 14 zero bytes; null is
        /// written as an empty field.
        /// </summary>
        public void WriteString(string value, byte lenOfField)
        {
            string tostring = value ?? String.Empty;
            if (tostring.Length > lenOfField)
                tostring = tostring.Remove(lenOfField);
            Write(Convert.ToByte(tostring.Length));
            
            if (tostring.Length > 0)
            {
                char[] chars = tostring.ToCharArray(0, tostring.Length);
                Write(chars);
            }
            if (tostring.Length < lenOfField)
            {
                char[] chars = new Char[lenOfField - tostring.Length];
                Write(chars);
            }
        }
    }
}
