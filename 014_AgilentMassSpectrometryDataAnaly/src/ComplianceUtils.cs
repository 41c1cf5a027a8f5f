namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    using System;
    using System.IO;

    /// <summary>
    /// Reads the header of a binary batch file (BinaryBatch) for the batch file and the compliance provider.
    /// </summary>
    public static class ComplianceUtils
    {
        /// <summary>
        /// True when the stream holds a binary batch. hashCode is its stored hash as hex; isAuditTrail and attrs come
        /// from the batch attributes record.
        /// </summary>
        public static bool ReadBatchHeader(Stream stream, out int schemaVersion, out string hashCode, out bool isAuditTrail, out BatchAttributes attrs)
        {
            int fileType, fileFormatVersion, dataVersion;
            byte[] hash;
            BatchAttributes ba = new BatchAttributes();
            BinaryReader br = new BinaryReader(stream);
            bool binary = BinaryBatch.ReadFileHeader(out fileType, out fileFormatVersion, out schemaVersion, out dataVersion, out hash, br, ba);
            hashCode = hash == null ? null : BitConverter.ToString(hash).Replace("-", string.Empty);
            attrs = binary ? ba : null;
            isAuditTrail = binary && ba.AuditTrail;
            return binary;
        }

        /// <summary>The header of the batch file at path (see the stream form).</summary>
        public static bool ReadBatchHeader(string path, out int schemaVersion, out string hashCode, out bool isAuditTrail, out BatchAttributes attrs)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return ReadBatchHeader(stream, out schemaVersion, out hashCode, out isAuditTrail, out attrs);
            }
        }

        /// <summary>A read-only secure copy of a typed password (the logon and validate-user dialogs).</summary>
        public static System.Security.SecureString ToSecureString(string text)
        {
            var secure = new System.Security.SecureString();
            if (text != null)
            {
                foreach (char ch in text)
                {
                    secure.AppendChar(ch);
                }
            }
            secure.MakeReadOnly();
            return secure;
        }
    }
}
