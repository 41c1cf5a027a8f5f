namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Xml;

    public class XmlHashWriter : XmlTextWriter
    {

        static XmlHashWriter()
        {
            try
            {
                // FIPS-only mode requires the CSP implementation; SHA512Managed throws under that
                // policy when it is created.
                if (CryptoConfig.AllowOnlyFipsAlgorithms)
                {
                    HasherType = typeof(SHA512CryptoServiceProvider);
                }
                else
                {
                    HasherType = typeof(SHA512Managed);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex, CatError);
                // If the policy check itself fails, the managed implementation is used.
                HasherType = typeof(SHA512Managed);
            }
        }

        public XmlHashWriter(Stream stream, Encoding encoding, string attributeName)
            : base(stream, encoding)
        {
            m_encoding = encoding;
            m_hasher = Activator.CreateInstance(HasherType) as HashAlgorithm;
            m_hashAttrName = attributeName;
        }

        /// <summary>
        /// Disposes of the underlying stream as well as the instance itself.
        /// Allocated SHA512 hasher is also disposed.
        /// Calling other methods should not be called on the object after it has been disposed.
        /// </summary>
        /// <param name="disposing">True for deterministic call, false for non-deterministic call</param>                
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    IDisposable disposableHasher = m_hasher;
                    if (disposableHasher != null)
                    {
                        disposableHasher.Dispose();
                    }
                    m_hasher = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        public static bool CheckHashCode(Stream stream, string attributeName)
        {
            string ignore;
            return CheckHashCode(stream, attributeName, out ignore);
        }

        public static bool CheckHashCode(Stream stream, string attributeName, out string hashCodeStringRead)
        {
            // The caller's stream position is restored even when the check throws.
            long originalPosition = stream.Position;
            try
            {
                return _CheckHashCode(stream, attributeName, out hashCodeStringRead);
            }
            finally
            {
                stream.Position = originalPosition;
            }
        }

        // INTERNAL USE

        private static bool _CheckHashCode(Stream stream, string attributeName, out string hashCodeStringRead)
        {
            hashCodeStringRead = null;
            //  first we need to find the hash value itself. and calculate stream positions

            // find where the hash value string starts and how long it is
            XmlTextReader r = new XmlTextReader(stream);
            // With no resolver, external DTDs and entities are never fetched while the hash
            // attribute is being located.
            r.XmlResolver = null;
            while (r.Read())
            {
                // Only the first element carrying the attribute is used.
                if (r.NodeType == XmlNodeType.Element && r.MoveToAttribute(attributeName))
                {
                    hashCodeStringRead = r.Value;
                    break;
                }
            }
            if (hashCodeStringRead == null)
            {
                return false;
            }

            // get the encoding used in the stream (if not specified, assume default)
            Encoding encoding = r.Encoding;
            if (encoding == null) { encoding = DefaultEncoding; } // not sure if or how Read() defaults to Encoding

            // now find where the key and value start in the hash string
            stream.Position = 0;
            // The attribute is located by raw byte search, so the text must appear exactly as
            // written by the writer, with a double quote and no spaces around the '='.
            string keyAttributeSearch = attributeName + "=\"";
            long hPos = (FindStringInStream(stream, encoding, keyAttributeSearch));
            if (0 > hPos)
            {
                return false;
            }
            const string fixBytes = "X";
            long hStrStart = hPos + encoding.GetByteCount(keyAttributeSearch);

            // here is the hash we need to check:
            stream.Position = 0;
            string actualHashValue = null;
            using (Stream preHashStream = new MemoryStream())
            {
                using (HashAlgorithm hasher = Activator.CreateInstance(HasherType) as HashAlgorithm)
                {

                    // PreHashStream: stream up to and including the hash string key
                    for (int i = 0; i < hStrStart; ++i)
                    {
                        // A read past the end returns -1, which the byte cast writes as 0xFF
                        // rather than stopping.
                        preHashStream.WriteByte((byte)stream.ReadByte());
                    }

                    // PreHashStream: junk in the size of the hash string
                    byte[] bytesForFixByte = encoding.GetBytes(fixBytes);
                    // The stored hash digits are replaced with the same 'X' placeholders the
                    // writer used, so the hash is computed over identical bytes. SHA-512 gives 512
                    // / 8 * 2 = 128 hex characters.
                    for (int i = 0; i < hasher.HashSize / 8 * 2; i++)
                    {
                        stream.Position += bytesForFixByte.Length;
                        preHashStream.Write(bytesForFixByte, 0, bytesForFixByte.Length);
                    }

                    // PreHashStream: copy the rest
                    int bRead;
                    byte[] buf = new byte[2048];
                    while (0 < (bRead = stream.Read(buf, 0, buf.Length)))
                    {
                        preHashStream.Write(buf, 0, bRead);
                    }

                    // calculate hash
                    preHashStream.Position = 0;
                    byte[] hashedByteArray = hasher.ComputeHash(preHashStream);
                    actualHashValue = BytesToString(hashedByteArray);
                }
            }

            // The comparison is ordinal and case-sensitive, and the writer produces uppercase hex
            // digits.
            return actualHashValue == hashCodeStringRead;
        }

        public override void WriteStartElement(string prefix, string localName, string ns)
        {
            base.WriteStartElement(prefix, localName, ns);

            // fixup to write length of sum hash string at end of first opened element (just after it's start tag)

            if (!m_firstElementDone)
            {
                // Flush makes BaseStream.Position reflect every byte written so far, which is
                // where the attribute will begin.
                Flush();
                // The recorded position is before the attribute text, so ComputeAndWriteHash later
                // skips the leading space, the name, the '=' and the opening quote.
                m_hashPosition = BaseStream.Position;
                int theLen = m_hasher.HashSize / 8 * 2;
                StringBuilder temp = new StringBuilder(theLen);
                for (int i = 0; i < theLen; ++i)
                    temp.Append('X');
                // The placeholder has exactly the length of the final hex hash, so overwriting it
                // in place shifts no later bytes.
                WriteAttributeString(m_hashAttrName, temp.ToString());

                m_firstElementDone = true;
            }
        }

        public string ComputeAndWriteHash()
        {
            // The whole document must be flushed before hashing, and the hash is computed over the
            // version still holding the placeholder, just as the checker rebuilds it.
            Flush();

            // A valid @hash must already have occurred after code startup time
            long savedEndPos = BaseStream.Position;
            try
            {
                // Calculate Hash to @hash value field

                BaseStream.Position = 0;
                // ComputeHashString reads from the current position to the end, so the position is
                // reset to 0 first.
                StringBuilder hashValue = ComputeHashString(BaseStream, m_hasher);

                BaseStream.Position = m_hashPosition;
                BaseStream.Position += m_encoding.GetByteCount(" " + m_hashAttrName + "=\"");
                byte[] bytes = m_encoding.GetBytes(hashValue.ToString());
                BaseStream.Write(bytes, 0, bytes.Length);
                Flush();
                return hashValue.ToString();
            }
            finally
            {
                // The stream is returned to its end so further writes append after the existing
                // content.
                BaseStream.Position = savedEndPos;
            }
        }

        public static string BytesToString(byte[] bytes)
        {
            StringBuilder hashValue = new StringBuilder();
            if (bytes != null)
            {
                hashValue.Append(BitConverter.ToString(bytes));
            }
            // BitConverter gives pairs like "0A-FF"; removing the dashes gives "0AFF".
            hashValue.Replace("-", "");
            return hashValue.ToString();
        }

        private static StringBuilder ComputeHashString(Stream stream, HashAlgorithm hasher)
        {
            byte[] hashedByteArray = hasher.ComputeHash(stream);

            StringBuilder hashValue = new StringBuilder(BitConverter.ToString(hashedByteArray));
            hashValue.Replace("-", "");
            return hashValue;
        }

        private static long FindStringInStream(Stream stream, Encoding encoding, string str)
        {
            if (str.Length == 0)
            {
                // An empty search string is treated as not found, never as a match at position 0.
                return -1; // easy
            }
            // str needn't be '\0' terminated, could look for the '\0' too

            // note: will not work for encodings such as "EBCDIC", because they do '\"' => '[fb][7f]'
            //       "EBCDIC-1047-C" @see http://www.ibm.com/developerworks/library/x-unicode/#resources

            // works e.g. for cp1252 (Seems to also work if meet weird UTF16-NT unicode test

            byte[] strBytes = encoding.GetBytes(str);
            int strBytesOffset = 0; // index of current character in strBytes
            long strBytesMatchStart = -1;

            while (stream.Position < stream.Length)
            {
                // ReadByte returns -1 at the end, which never equals a byte, so the loop ends at
                // the stream length.
                if (strBytes[strBytesOffset] == stream.ReadByte())
                {
                    if (strBytesOffset == 0)
                    {
                        strBytesMatchStart = stream.Position - 1;
                    }
                    if (strBytesOffset == strBytes.Length - 1)
                    {
                        return strBytesMatchStart; // got complete match
                    }
                    strBytesOffset++;
                }
                else if (0 < strBytesOffset)
                {
                    // reset, try again!
                    strBytesOffset = 0;
                    // After a partial match the scan restarts one byte after where that match
                    // began, so overlapping candidates are not skipped.
                    stream.Position = strBytesMatchStart + 1;
                }
            }
            return -1; // no match
        }

        /// <summary>
        /// Creating the hash will fail if metadata had been 'localized' according to the user locale
        /// or covered unicode characters.
        /// </summary>
        private static readonly Type HasherType;
        private static readonly Encoding DefaultEncoding = Encoding.UTF8;
        private const string CatError = "[ERROR] XmlHashWriter";

        private Encoding m_encoding;
        private HashAlgorithm m_hasher;
        private long m_hashPosition;
        private string m_hashAttrName;
        private bool m_firstElementDone;
    }
}
