/*
 * Extends BinaryReader with explicit byte-order reads and uses UTF-16 little-endian for
 * characters, so each char read takes two bytes. Big-endian integers are swapped with
 * IPAddress.NetworkToHostOrder, and big-endian floats and doubles by reversing their bytes. The
 * little-endian methods pass straight through BinaryReader, which already reads little-endian.
 * ReadString and SkipChars together consume fixed-width string fields.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Net;
using Agilent.CyvaVik.RawData;

namespace Agilent.CyvaVik.RawData
{
    public class BinReader : BinaryReader
    {
        public BinReader(Stream stream)
            : base(stream, Encoding.Unicode)
        {
        }

        /// <summary>
        /// On a little-endian host NetworkToHostOrder swaps the two bytes; on a big-endian host the
        /// value read already has the right order.
        /// </summary>
        public Int16 ReadBigEndianInt16()
        {
            Int16 val = base.ReadInt16();

            if (BitConverter.IsLittleEndian)
            {
                return IPAddress.NetworkToHostOrder(val);
            }
            else
            {
                return val;
            }
        }

        public Int16 ReadLittleEndianInt16()
        {
            Int16 val = base.ReadInt16();

            return val;
        }

        public Int32 ReadBigEndianInt32()
        {
            Int32 val = base.ReadInt32();

            if (BitConverter.IsLittleEndian)
            {
                return IPAddress.NetworkToHostOrder(val);
            }
            else
            {
                return val;
            }
        }

        public Int32 ReadLittleEndianInt32()
        {
            Int32 val = base.ReadInt32();

            return val;
        }

        public double ReadLittleEndianDouble()
        {
            double val = base.ReadDouble();
            return val;
        }

        /// <summary>
        /// Reads every value with one ReadBytes call of 8 bytes per point; values must hold at
        /// least numberOfDataPoints entries.
        /// </summary>
        public void ReadLittleEndianDoubles(double[] values, int numberOfDataPoints)
        {
            var source = base.ReadBytes(numberOfDataPoints * 8);

            for (int i = 0; i < numberOfDataPoints; i++)
                values[i] = BitConverter.ToDouble(source, i * 8);
        }

        /// <summary>
        /// Same as above, but each decoded value is multiplied by scalingFactor; for example, a
        /// stored 2.0 with factor 0.5 gives 1.0.
        /// </summary>
        public void ReadLittleEndianDoubles(double[] values, int numberOfDataPoints, double scalingFactor)
        {
            var source = base.ReadBytes(numberOfDataPoints * 8);

            for (int i = 0; i < numberOfDataPoints; i++)
                values[i] = BitConverter.ToDouble(source, i * 8) * scalingFactor;
        }

        /// <summary>
        /// Expects x and y interleaved as pairs of doubles: point i has x at byte 16*i and y at
        /// 16*i+8, so point 1 reads x from 16 and y from 24.
        /// </summary>
        public void ReadLittleEndianDoubles(double[] xvalues, double[] yvalues, int numberOfDataPoints)
        {          
            var source = base.ReadBytes(numberOfDataPoints * 8 * 2);

            for (int i = 0; i < numberOfDataPoints; i++)
            {
                xvalues[i] = BitConverter.ToDouble(source, 2 * i * 8);
                yvalues[i] = BitConverter.ToDouble(source, (2 * i + 1) * 8);
            }           
       }

        /// <summary>
        /// Reverses the 8 bytes before BitConverter decodes them in host order.
        /// </summary>
        public double ReadBigEndianDouble()
        {
            byte[] val = base.ReadBytes(8);

            Array.Reverse(val);
            return BitConverter.ToDouble(val, 0);
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "float", Justification = "a float is a float")]
        public float ReadBigEndianFloat()
        {
            byte[] val = base.ReadBytes(4);

            Array.Reverse(val);
            return BitConverter.ToSingle(val, 0);
        }

        /// <summary>
        /// Reads a field made of one count byte plus length UTF-16 chars. With length 40 and count
        /// 5, it reads 5 chars (10 bytes) and then skips 70 bytes, ending 81 bytes after the start.
        /// A count above length is logged, length*2 bytes are skipped and String.Empty is returned,
        /// so the stream still ends up past the whole field.
        /// </summary>
        public String ReadString(int length)
        {
            byte count = base.ReadByte();
            if (count > length)
            {
                RawDataTrace.LogError(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Readstring error Count {0} > Length {1}", count, length));
                SkipChars(length * 2);
                return String.Empty;
            }
            char[] buff = base.ReadChars(count);
            // if remaining length gt 0 skip remaining null chars
            if (count < length)
            {
                SkipChars((length - count) * 2);
            }

            return new string(buff, 0, count);
        }

        public byte[] ReadRawBytes(int length)
        {
            return ReadBytes(length);
        }

        /// <summary>
        /// count is in bytes, not chars, which is why ReadString passes char counts times two. The
        /// seek is relative to the current position, so the stream must support seeking.
        /// </summary>
        internal void SkipChars(int count)
        {
            BaseStream.Seek(count, SeekOrigin.Current);
        }

    }
}
