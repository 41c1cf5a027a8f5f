using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// An XML writer designed to write XML .batch.quant files.
    /// </summary>
    public class BatchWriter : XmlTextWriter
    {
        #region Constants
        /// <summary>
        /// The hash size of this type fixes the placeholder length: 512 bits / 8 * 2 = 128 hex
        /// characters.
        /// </summary>
        public static readonly Type HashAlgorithmType = typeof(SHA512CryptoServiceProvider);
        internal static readonly Encoding DefaultEncoding = Encoding.UTF8;
        #endregion

        #region Public static methods
        /// <summary>
        /// Check the Hash (if it exists).
        /// </summary>
        /// <param name="stream">The stream that contains the .batch.quant file</param>
        /// <remarks>Reset the stream position before and after calling this method.</remarks>
        public static bool CheckHashCode(Stream stream)
        {
            // Any failure while reading or hashing is reported as a mismatch rather than thrown.
            try
            {
                // Return true if existing hash is the same as the calculated one.
                return _CheckHashCode(stream);
            }
            catch
            {
            }
            return false;
        }
        #endregion
        #region Private static methods

        /// <summary>
        /// Searches a stream for a string.
        /// </summary>
        private static long FindStringInStream(Stream stream, Encoding encoding, string str)
        {
            // An empty search string has no match and would index past the byte array.
            if (0 == str.Length)
                return -1;

            byte[] bytes = encoding.GetBytes(str);

            int index = 0;

            long position = -1;

            while (stream.Position < stream.Length)
            {
                // At end of stream ReadByte returns -1, which never equals a byte value, so no
                // false match occurs.
                if (bytes[index] == stream.ReadByte())
                {
                    if (0 == index)
                    {
                        // Save location of beginning of match
                        position = stream.Position - 1;
                    }
                    if (bytes.Length - 1 == index)
                    {
                        return position;
                    }
                    else
                    {
                        index++;
                    }
                }
                else
                {
                    // After a partial match fails, the search restarts one byte after where that
                    // match began, so overlapping candidates are not skipped.
                    if (0 < index)
                    {
                        index = 0;
                        // Rewind (to the first character after the giving
                        // up match).
                        stream.Position = position + 1;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Return true if existing hash is the same as the calculated one.
        /// </summary>
        /// <param name="stream">Data stream</param>
        private static bool _CheckHashCode(Stream stream)
        {
            // The stored hash is taken from the parsed attribute; its byte offset is found
            // separately by a raw byte search below.
            string storedHash = null;
            XmlTextReader xl = new XmlTextReader(stream);
            xl.XmlResolver = null;
            while (xl.Read())
            {
                if (XmlNodeType.Element == xl.NodeType &&
                    "QuantitationDataSet" == xl.LocalName)
                {
                    if (xl.MoveToAttribute("HashCode"))
                    {
                        storedHash = xl.Value;
                        break;
                    }
                }
            }
            if(null == storedHash)
            {
                return false;
            }

            // Encoding comes from the XML declaration; UTF-8 is used when none was detected.
            Encoding encoding = xl.Encoding;
            if (null == encoding)
                encoding = DefaultEncoding;

            // HashCode may be not the first attribute!!!
            stream.Position = 0;
            // The raw search for the attribute starts after the root tag, so an earlier "
            // HashCode=\"" elsewhere is not matched.
            long position = FindStringInStream(stream, encoding, "<QuantitationDataSet");
            if(0 > position)
            {
                return false;
            }
            string leadingMarker = " HashCode=\"";
            position = FindStringInStream(stream, encoding, leadingMarker);
            if (0 > position)
            {
                return false;
            }
            // Offset of the first hash character, e.g. marker at byte 200 plus 11 marker bytes
            // gives 211.
            long numberBytesBeforeHash = position + encoding.GetByteCount(leadingMarker);

            stream.Position = 0;

            string hash;
            // Compute the hash based on the stream's current content, except:
            //  1. It uses placeholder characters in place of the hash.
            // Process:
            //  build a copy of the stream
            //  overwrite the hash code with the placeholder
            //  build hash
            using (Stream ms = new MemoryStream()) 
            using (HashAlgorithm hasher = Activator.CreateInstance(HashAlgorithmType) as HashAlgorithm)
            {
                // Write the preamble
                for (int i = 0; i < numberBytesBeforeHash; i++)
                {
                    // The bytes before the hash are copied unchanged.
                    ms.WriteByte((byte)stream.ReadByte());
                }

                byte[] placeholderBytes = encoding.GetBytes("X");
                // The stored hash is skipped and 'X' written in its place, the same placeholder
                // BatchWriter hashed, so the digest can be reproduced.
                for (int i = 0; i < hasher.HashSize/8*2; i++)
                {
                    stream.Position += placeholderBytes.Length;
                    ms.Write(placeholderBytes, 0, placeholderBytes.Length);
                }

                //Write remaining content (if any) to MemoryStream:
                byte[] buffer = new byte[2048];
                int byteCount;
                while (0 < (byteCount = stream.Read(buffer, 0, buffer.Length)))
                    ms.Write(buffer, 0, byteCount);

                ms.Position = 0;
                
                // BitConverter gives "AB-CD-..."; dashes are removed to match the stored uppercase
                // hex form.
                hash = BitConverter.ToString(hasher.ComputeHash(ms));
                hash = hash.Replace("-", "");
            }

            // Compare calculated digest with stored digest.
            return hash == storedHash;
        }
        #endregion
        #region Private instance fields
        private DataSet dataset;
        private BatchAttributes batchAttributes;
        private bool attributesOk = false;
        private HashAlgorithm m_hasher;
        private long m_hashPosition;
        #endregion
        #region Public constructor
        /// <summary>
        /// Constructs this writer with the specified stream, dataset. 
        /// </summary>
        /// <param name="stream">The stream this will write to.</param>
        /// <param name="datasetToWrite">The dataset with the batch data.</param>
        public BatchWriter(Stream stream, DataSet datasetToWrite, BatchAttributes attributes)
            : base(stream, DefaultEncoding)
        {
            this.dataset = datasetToWrite;
            this.Formatting = Formatting.Indented;
            this.batchAttributes = attributes;
            // One hasher serves both the placeholder length and the final digest.
            m_hasher = Activator.CreateInstance(HashAlgorithmType) as HashAlgorithm;
        }
        #endregion Public constructor

        /// <summary>
        /// Hashing happens on dispose, once all content is written; the stream must be seekable and
        /// readable.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Ensure that written content has been flushed to the underlying stream
                this.Flush();

                // Remember current position
                long currentPosition = this.BaseStream.Position;
                // The hash covers the whole file while the placeholder 'X' characters are still in
                // it.
                if (attributesOk)
                try
                {
                    // Compute the hash by reading the underlying stream
                    this.BaseStream.Position = 0;
                    // Hexadecimal representation of hash
                    StringBuilder sbHex = new StringBuilder(BitConverter.ToString(m_hasher.ComputeHash(BaseStream)));
                    sbHex.Replace("-", "");

                    // Write Hex hash over the placeholder at the position returned
                    // by BatchAttributes.WriteXml.
                    BaseStream.Position = m_hashPosition;
                    // Skips the leading space before the attribute name, so the rewrite lands
                    // exactly over the placeholder attribute.
                    BaseStream.Position += BatchWriter.DefaultEncoding.GetByteCount(" ");
                    // The hex digest has the same length as the placeholder, so the rewrite leaves
                    // the file size unchanged.
                    this.WriteAttributeString("HashCode", sbHex.ToString());

                    // Ensure that new content has been flushed to underlying stream
                    // (not doing this results in "Reader cannot be attached to the stream.  Underlying reader has been altered" in BatchReader)
                    this.Flush();

                    // The attributes object is left holding the new hash.
                    batchAttributes.SetHashCode(sbHex.ToString());
                }
                finally
                {
                    // restore current position
                    BaseStream.Position = currentPosition;
                }

                ((IDisposable)m_hasher).Dispose();
            }

            // always call the base class method
            base.Dispose(disposing);
        }

        public override void WriteStartElement(string prefix, string localName, string ns)
        {
            base.WriteStartElement(prefix, localName, ns);
            // The attributes are written right after the root start tag, so the hash attribute
            // sits inside the root element.
            if ("QuantitationDataSet" == localName)
            {
                string hashCode = batchAttributes.HashCode;
                StringBuilder replaceHashCode = new StringBuilder();
                // Write place holder to preserve stream size
                for (int i = 0; i < m_hasher.HashSize / 8 * 2; i++)
                {
                    replaceHashCode.Append('X');
                }
                // Placeholder X's are written in place of the real hash; the position returned is
                // where Dispose overwrites it.
                batchAttributes.SetHashCode(replaceHashCode.ToString());
                m_hashPosition = batchAttributes.WriteXml(this);
                // Puts back the hash held before writing, so the attributes object is unchanged
                // until Dispose sets the new one.
                batchAttributes.SetHashCode(hashCode);
                attributesOk = true;
            }
        }
    }
}
