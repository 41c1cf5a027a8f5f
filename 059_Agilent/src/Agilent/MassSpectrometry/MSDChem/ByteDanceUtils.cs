/*
 * Converts between .NET strings and the length-prefixed or fixed-width byte fields of a binary
 * format, and reverses the byte order of 16-, 32- and 64-bit values. The Pascal readers take a
 * whole buffer whose first byte is a character count and stop early at a zero character. The
 * writers go the other way: they pad or truncate a string to a fixed field width on a
 * BinaryWriter. The methods keep no state, so they can be called in any order.
 */
using System;
using System.IO;
using System.Text;

namespace Agilent.MassSpectrometry.MSDChem
{
    public class ByteDanceUtils
    {
        /// <summary>
        /// Each data byte becomes the char with the same code, so 0xE9 becomes U+00E9. For
        /// {3,65,66,0} the count is 3, but reading stops at the zero and gives "AB". An empty array
        /// throws on strIn[0].
        /// </summary>
        public static string PascalToCString(byte[] strIn)
        {
            StringBuilder strOut = new StringBuilder();

            int maxcount = strIn[0];
            // With {5,65,66} the count byte says 5, but only two data bytes follow, so maxcount
            // becomes 2 and the result is "AB".
            int count = strIn.Length - 1;

            // truncate pascal string to avoid buffer overruns
            if (maxcount > count)
                maxcount = count;

            for (count = 0; count < maxcount; count++)
            {
                char c;

                c = Convert.ToChar(strIn[count + 1]);
                if (c == 0)
                    break;

                strOut.Append(c);
            }

            return strOut.ToString();
        }

        /// <summary>
        /// Here the count byte counts 16-bit characters. Character i is read from bytes 2i+1 and
        /// 2i+2 in the byte order BitConverter uses on this machine. No clamp is applied, so a
        /// count larger than the buffer holds makes BitConverter throw once a read passes the end.
        /// </summary>
        public static string PascalUToCString(byte[] strIn)
        {
            StringBuilder strOut = new StringBuilder();
            {
                int maxcount = strIn[0];

                for (int count = 0; count < maxcount; count++)
                {
                    char c = Convert.ToChar(BitConverter.ToUInt16(strIn, (count * 2) + 1)); // skip the PascalString count and just read 16bit unicode
                    if (c == 0)
                        break;

                    strOut.Append(c);
                }
            }

            return strOut.ToString();
        }

        /// <summary>
        /// The int promotion sign-extends negative input, but the 0x00FF mask drops those extra
        /// bits. So 0x1234 becomes 0x3412, and -2 (0xFFFE) becomes 0xFEFF, that is -257.
        /// </summary>
        public static Int16 Swab16(Int16 i)
        {
            int lower = (0xFF00) & (i << 8);
            int upper = (0x00FF) & (i >> 8);

            return (Int16)(lower | upper);
        }

        public static UInt16 Swab16(UInt16 u)
        {
            return (UInt16)(((u & 0x00FF) << 8) | (u >> 8));
        }

        /// <summary>
        /// Reverses all four bytes, so 0x12345678 becomes 0x78563412. When b1 is 0x80 or more, b1
        /// &lt;&lt; 24 sets the sign bit, so 0x000000FF becomes -16777216.
        /// </summary>
        public static Int32 Swab32(Int32 s)
        {

            byte b1 = (byte)(s & 255);
            byte b2 = (byte)((s >> 8) & 255);
            byte b3 = (byte)((s >> 16) & 255);
            byte b4 = (byte)((s >> 24) & 255);

            return (Int32)(b1 << 24 | b2 << 16 | b3 << 8 | b4);
        }

        /// <summary>
        /// The shifts build an int that the cast reinterprets, so 0x000000FF becomes 0xFF000000.
        /// </summary>
        public static UInt32 Swab32(UInt32 u)
        {

            byte b1 = (byte)(u & 255);
            byte b2 = (byte)((u >> 8) & 255);
            byte b3 = (byte)((u >> 16) & 255);
            byte b4 = (byte)((u >> 24) & 255);

            return (UInt32)(b1 << 24 | b2 << 16 | b3 << 8 | b4);
        }

        /// <summary>
        /// Reads bytes[0..7] in reverse and reinterprets them with BitConverter, which uses the
        /// machine's byte order. On a little-endian machine this decodes a big-endian double. Bytes
        /// past index 7 are ignored, and a shorter array throws.
        /// </summary>
        public static double SwabDouble(byte[] bytes)
        {
            byte[] bytesReversed = new byte[8];
            bytesReversed[0] = bytes[7];
            bytesReversed[1] = bytes[6];
            bytesReversed[2] = bytes[5];
            bytesReversed[3] = bytes[4];
            bytesReversed[4] = bytes[3];
            bytesReversed[5] = bytes[2];
            bytesReversed[6] = bytes[1];
            bytesReversed[7] = bytes[0];

            return BitConverter.ToDouble(bytesReversed, 0);
        }

        /// <summary>
        /// Four-byte counterpart of SwabDouble; it reads only bytes[0..3].
        /// </summary>
        public static float SwabSingle(byte[] bytes)
        {
            byte[] bytesReversed = new byte[4];
            bytesReversed[0] = bytes[3];
            bytesReversed[1] = bytes[2];
            bytesReversed[2] = bytes[1];
            bytesReversed[3] = bytes[0];

            return BitConverter.ToSingle(bytesReversed, 0);
        }

        /// <summary>
        /// Writes exactly length chars through the writer's own encoding, which is two bytes each
        /// for writers made by DoCreateFileWriter. "AB" with length 5 writes A, B, 0, 0, 0, and
        /// "ABCDEFG" with length 5 writes ABCDE. A negative length throws from Substring.
        /// </summary>
        public static void WriteUnicodeChars(BinaryWriter bw, string str, int length)
        {
            int numZeros = length - str.Length;
            if (0 > numZeros)
                str = str.Substring(0, length);

            int count;
            for (count = 0; count < str.Length; count++)
            {
                char writeChar = str[count];
                bw.Write(writeChar);
            }

            char ZeroText = (char)0;
            for (; count < length; count++)
            {
                bw.Write(ZeroText);
            }
        }

        public static void WriteSingleByteChars(BinaryWriter bw, string str, int length)
        {
            int numZeros = length - str.Length;
            if (0 > numZeros)
                str = str.Substring(0, length);

            int count;
            for (count = 0; count < str.Length; count++)
            {
                // The cast keeps only the low 8 bits, so U+0141 is written as 0x41.
                byte writeChar = (byte)str[count];
                bw.Write(writeChar);
            }

            byte ZeroText = (byte)0;
            for (; count < length; count++)
            {
                bw.Write(ZeroText);
            }
        }

        public static void SetPascalString(string pwcSource, out byte pNumChars, out string pwcDestination)
        {
            // The count wraps for strings longer than 255 chars, so a 300-char string reports 44.
            // The destination receives the same string unchanged.
            pNumChars = (byte)pwcSource.Length;
            pwcDestination = pwcSource;
        }

        // swab 
        public static Double SwabFloat64(Double dFloat64)
        {
            // we have to swab, so we do that by reversing the order of the bytes.
            byte[] bytes= BitConverter.GetBytes(dFloat64);
            // Calling SwabFloat64 twice returns the original value.
            byte[] outBytes = new byte[8];
            outBytes[0] = bytes[7];
            outBytes[1] = bytes[6];
            outBytes[2] = bytes[5];
            outBytes[3] = bytes[4];
            outBytes[4] = bytes[3];
            outBytes[5] = bytes[2];
            outBytes[6] = bytes[1];
            outBytes[7] = bytes[0];

            return BitConverter.ToDouble(outBytes, 0);
        }

    }
}
