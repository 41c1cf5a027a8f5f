/*
 * Converts between strings and fixed-length ASCII byte fields. FromString writes the string into
 * an array of the requested length; a longer string is written into a bigger buffer and then cut
 * to that length, and a shorter one leaves the remaining bytes zero. ToString decodes a byte
 * range, splits it at '\0' and returns the first non-empty piece.
 */
using System;
using System.IO;
using System.Text;

namespace Util
{
    public class Ascii
    {
        public Ascii()
        {
        }

        public static byte[] FromString(string s, int arrayLength)
        {
            int iSize = arrayLength;
            // A longer string gets a buffer of its own length so the write never overruns; a null
            // string writes nothing and leaves all zeros.
            if (s != null && s.Length > arrayLength)
            {
                iSize = s.Length;
            }
            byte[] baData = new byte[iSize];
            // ASCIIEncoding turns any character outside ASCII into '?'.
            StreamWriter writer = new StreamWriter(new MemoryStream(baData), new ASCIIEncoding());
            writer.Write(s);
            writer.Close();

            if (iSize > arrayLength)
            {
                // some data might have been truncated
                byte[] baTmpData = new byte[arrayLength];
                for (int i = 0; i < arrayLength; i++)
                {
                    baTmpData[i] = baData[i];
                }
                baData = baTmpData;
            }
            return baData;
        }

        /// <summary>
        /// Return the ASCII substring ended by a character '\0' in the range
        /// [iOffSet, iOffset + iLengthToRead) of the byte array aBuff.
        /// </summary>
        public static string ToString(byte[] aBuff, int iOffSet, int iLengthToRead)
        {
            // The offset and length are not checked for being negative here.
            if (iLengthToRead + iOffSet > aBuff.Length)
                throw new Exception("ASCII.ToString: Illegal argument");

            StreamReader L_oStreamReader = new StreamReader(new MemoryStream(aBuff, iOffSet,
                                iLengthToRead), new ASCIIEncoding(), false);
            string s = L_oStreamReader.ReadToEnd();
            L_oStreamReader.Close();
            char[] pc = { '\0' };
            string[] ss = s.Split(pc);
            string s1 = null;
            // Leading '\0' bytes are skipped: "\0\0AB\0" gives "AB". If every piece is empty, the
            // last piece, an empty string, is returned.
            foreach (string x in ss)
            {
                s1 = x;
                if (x != string.Empty)
                    break;
            }
            return s1;
        }
    }
}
