/*
 * Converts arrays of doubles and ushorts to and from Base64 text by copying their raw bytes, so
 * each value keeps every bit in the machine's byte order. The encoders return null for a null
 * array. The decoders return an empty array for null, empty or whitespace text, so null comes back
 * as empty after a round trip.
 */
using System;

namespace BrilaTro
{
    public static class Base64Converter
    {
        public static string ToBase64(this double[] doubles)
        {
            if (doubles == null)
            {
                return null;
            }

            var b = new byte[doubles.Length * sizeof(double)];
            Buffer.BlockCopy(doubles, 0, b, 0, b.Length);
            return Convert.ToBase64String(b);
        }

        public static double[] Base64ToDoubleArray(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return new double[0];
            }

            var b = Convert.FromBase64String(str);
            // The element count is the decoded byte count divided by the element size; for example
            // 24 bytes give 3 doubles.
            var d = new double[b.Length / sizeof(double)];
            Buffer.BlockCopy(b, 0, d, 0, b.Length);
            return d;
        }

        public static string ToBase64(this ushort[] shorts)
        {
            if (shorts == null)
            {
                return null;
            }

            var b = new byte[shorts.Length * sizeof(ushort)];
            Buffer.BlockCopy(shorts, 0, b, 0, b.Length);
            return Convert.ToBase64String(b);
        }

        public static ushort[] Base64ToUShortArray(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return new ushort[0];
            }

            var b = Convert.FromBase64String(str);
            var d = new ushort[b.Length / sizeof(ushort)];
            Buffer.BlockCopy(b, 0, d, 0, b.Length);
            return d;
        }
    }
}
