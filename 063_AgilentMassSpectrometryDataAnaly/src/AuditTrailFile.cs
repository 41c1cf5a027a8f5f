/*
 * Maintains an XML audit trail log stored in a caller-supplied stream, and keeps newly added
 * entries in a separate temporary file until they are merged. InitNew or Open takes ownership of
 * the stream and starts a temp document whose root and AuditTrailEntries start tags are written
 * but left open. AddEntry appends entry elements to that temp document. SaveTo builds a complete
 * document by re-parsing old and new entries through ReadEntry and WriteEntry, which upgrades
 * older formats along the way. Save and SaveAs then make that document the stored log and restart
 * the temp buffer. ReviewItems merges review details from caller objects into the entries by
 * position, and Close disposes the streams and deletes the temp file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Security.Cryptography;
using System.Reflection;
using System.Diagnostics;
using System.Globalization;
using Microsoft.Win32;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService
{
    /// <summary>
    /// Holds two streams at once: the stored log, which it disposes, and a private temp file for
    /// unsaved entries. Callers must call InitNew or Open before adding entries, saving or
    /// reviewing.
    /// </summary>
    public class AuditTrailFile : IAuditTrailFile, IDisposable
    {
        const string CatError = "[ERROR] AuditTrailFile";
        const string CatDebug = "[DEBUG] AuditTrailFile";
        const string CatVerbose = "[VERBOSE] AuditTrailFile";

        public AuditTrailFile()
        {

        }

        /// <summary>
        /// The finalizer passes false, so it releases nothing. Streams and the temp file are
        /// released only through Dispose or Close.
        /// </summary>
        ~AuditTrailFile()
        {
            Dispose(false);
        }

		#region IDisposable Members
		public void Dispose()
		{
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
        }
        #endregion

        /// <summary>
        /// ReadEntry treats any entry whose SchemaVersion is below this value as an older format.
        /// WriteEntry and InitDocument stamp this value on everything they write.
        /// </summary>
        public const int _CurrentSchemaVersion = 131073; // 2.1 = (2 << 16) + 1
        public const string Tag_Root = "AuditTrail";
        public const string Tag_SchemaVersion = "SchemaVersion";
        /// <summary>
        /// Used when writing. CheckHashCode also accepts an element named HashCode when reading.
        /// </summary>
        public const string Tag_HashCode = "hashCode";
        public const string Cmd_ConvertAuditTrailFile = "ConvertAuditTrailFile";

        public int CurrentSchemaVersion
        {
            get
            {
                return _CurrentSchemaVersion;
            }
        }

        /// <summary>
        /// Owned by this object once assigned: Close, SaveAs and the upload methods dispose it.
        /// </summary>
        System.IO.Stream m_streamOldEntries = null; // Original stream
        /// <summary>
        /// Holds a document whose closing tags are never written here; SaveTo appends them only to
        /// a copy when merging.
        /// </summary>
        System.IO.Stream m_streamNewEntries = null; // Temp file stream for recording new entries
        string m_pathNewEntries = null; // Temp file path for recording new entries
        /// <summary>
        /// Created with CloseOutput false, so closing it leaves m_streamNewEntries open to be
        /// disposed separately.
        /// </summary>
        XmlWriter m_writerNewEntries = null; // XmlWriter for recording new entries to the temp file

        /// <summary>
        /// Open sets this from the root attribute, and Save and SetStreamAfterUpload set it to the
        /// current version. It stays 0 when the attribute is missing or is not an integer.
        /// </summary>
        public int SchemaVersion { get; private set; } = 0; // 0 means the file is old format and unknown.

        public bool Migrated { get; internal set; } = false;

        /// <summary>
        /// ReviewItems sets this to true; InitNew, Close, Save and SaveAs clear it.
        /// </summary>
        public bool IsReviewed { get; private set; } = false;

        public bool IsStreamOpened
        {
            get
            {
                return (null != m_streamOldEntries);
            }
        }

        /// <summary>
        /// Returns false when no stream is open, because it needs an open stream that refuses
        /// writes.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return (null != m_streamOldEntries) && (!m_streamOldEntries.CanWrite);
            }
        }

        /// <summary>
        /// Win32 call that creates an empty, uniquely named file in the given directory and returns
        /// 0 on failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetTempFileName")]
        static extern int GetTempFileName(string lpPathName, string lpPrefixString, int uUnique, System.Text.StringBuilder lpTempFileName);

        /// <summary>
        /// Close runs first, so any previously held stream and temp file are released before the
        /// new stream is taken over. A failure is traced and rethrown.
        /// </summary>
        public void InitNew(Stream stream)
        {
            try
            {
                Close();

                m_streamOldEntries = stream;

                m_pathNewEntries = GetTempFilePath();

                // Create truncates the file that GetTempFilePath just made. ReadWrite access lets
                // SaveTo and DumpNewEntries read the file back.
                m_streamNewEntries = new System.IO.FileStream(m_pathNewEntries, FileMode.Create, FileAccess.ReadWrite);

                IsReviewed = false;

                InitTempWriter();
            }
            catch (Exception exp)
            {
                Trace.WriteLine(exp, CatError);
                throw;
            }
        }

        /// <summary>
        /// Does everything InitNew does, then reads only the root element's SchemaVersion
        /// attribute. The whole stream is parsed, so malformed XML makes the parser throw.
        /// </summary>
        public void Open(Stream stream)
        {
            InitNew(stream);

            SchemaVersion = 0;

            // Disposing the reader below leaves the stream open, because CloseInput defaults to
            // false. The saved position is restored afterwards so the caller's stream is left
            // where it was.
            long streamPosition = stream.Position;

            // Read schema version
            using (XmlReader reader = XmlReader.Create(stream))
            {
                XPathDocument document = new XPathDocument(reader);
                XPathNavigator nav = document.CreateNavigator().SelectSingleNode("/" + Tag_Root + "");

                if (null != nav)
                {
                    string versionString = nav.GetAttribute(Tag_SchemaVersion, string.Empty);
                    if (!string.IsNullOrEmpty(versionString))
                    {
                        int version = 0;
                        if (int.TryParse(versionString, out version))
                        {
                            SchemaVersion = version;
                        }
                    }
                }
            }

            stream.Position = streamPosition;
        }

        /// <summary>
        /// Check the value of <see cref="Tag_HashCode"/> node in top-level of <see cref="m_streamOldEntries"/>.
        /// </summary>
        /// <returns>The hash code of the file. Throws <see cref="AuditTrailException"/> if the hash code is not valid.</returns>
        public string CheckHashCode()
        {
            // Adds to the boolean overload only the conversion of a failed check into an
            // AuditTrailException carrying the Exp_HashError resource text.
            string hashCode;
            var valid = CheckHashCode(out hashCode);
            if (!valid)
            {
                throw new AuditTrailException(Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService.Properties.Resources.Exp_HashError);
            }
            return hashCode;
        }

        /// <summary>
        /// Scans from position 0 for the lowercase hash element first, and if that fails, for one
        /// named HashCode. It then restores the caller's position. m_streamOldEntries must be open.
        /// </summary>
        public bool CheckHashCode(out string hashCode)
        {
            long position = m_streamOldEntries.Position;

            m_streamOldEntries.Position = 0;

            var ret = XmlHashWriter.CheckHashCode(m_streamOldEntries, Tag_HashCode, out hashCode);

            if (!ret)
            {
                m_streamOldEntries.Position = 0;
                ret = XmlHashWriter.CheckHashCode(m_streamOldEntries, "HashCode", out hashCode);
            }

            m_streamOldEntries.Position = position;

            return ret;
        }

        void InitTempWriter()
        {
            // Truncating to zero discards whatever the temp file held, so unsaved entries are lost
            // unless they were merged first.
            m_streamNewEntries.SetLength(0);

            m_writerNewEntries = XmlWriter.Create(m_streamNewEntries,
                new System.Xml.XmlWriterSettings
                {
                    CloseOutput = false,
                    Indent = true,
                    Encoding = Encoding.UTF8,
                });

            InitDocument(m_writerNewEntries);
        }

        /// <summary>
        /// Leaves both the root and AuditTrailEntries elements open. After the flush the
        /// AuditTrailEntries start tag is still in progress and not yet closed by '&gt;', which the
        /// writer state reflects.
        /// </summary>
        static void InitDocument(XmlWriter writer)
        {
            writer.WriteStartDocument();
            writer.WriteStartElement(Tag_Root);
            writer.WriteAttributeString(Tag_SchemaVersion, XmlConvert.ToString(_CurrentSchemaVersion));
            writer.WriteStartElement("AuditTrailEntries");
            writer.Flush();
        }

        /// <summary>
        /// Every step checks for null, so a second call does nothing more. The writer is closed
        /// before its stream, and a failed temp-file delete is ignored.
        /// </summary>
        public void Close()
        {
            if (null != m_streamOldEntries)
            {
                m_streamOldEntries.Dispose();
                m_streamOldEntries = null;
            }

            if (null != m_writerNewEntries)
            {
                m_writerNewEntries.Close();
                m_writerNewEntries = null;
            }

            if (null != m_streamNewEntries)
            {
                m_streamNewEntries.Dispose();
                m_streamNewEntries = null;
            }

            if (!string.IsNullOrEmpty(m_pathNewEntries))
            {
                try { System.IO.File.Delete(m_pathNewEntries); } catch { } //Ignore any exceptions.
                m_pathNewEntries = null;
            }

            IsReviewed = false;
        }

        /// <summary>
        /// Save to the original stream.
        /// </summary>
        public string Save()
        {
            string hash;

            var pathTmp = GetTempFilePath();

            try
            {
                using (Stream stream = new FileStream(pathTmp, FileMode.Create, FileAccess.ReadWrite))
                {
                    hash = SaveTo(stream);

                    // Truncation is needed because the new document can be shorter than the old
                    // bytes it replaces.
                    m_streamOldEntries.SetLength(0);

                    stream.Position = 0;
                    stream.CopyTo(m_streamOldEntries);

                    m_streamOldEntries.Flush();

                    SchemaVersion = _CurrentSchemaVersion;
                    Migrated = false;
                    IsReviewed = false;
                }

                // Restarting the temp buffer after the copy keeps the just-saved entries from
                // being written a second time on the next save.
                InitTempWriter();
            }
            finally
            {
                // The temp file is removed even when saving throws.
                if (File.Exists(pathTmp))
                {
                    try
                    {
                        File.Delete(pathTmp);
                    }
                    catch
                    {
                        // Ignore any exceptions.
                    }
                }
            }

            return hash;
        }

        /// <summary>
        /// Writes the merged log to the given stream, then adopts that stream as the stored log and
        /// disposes the previous one. Unlike Save, it leaves SchemaVersion and Migrated unchanged.
        /// </summary>
        public string SaveAs(Stream stream)
        {
            var hash = SaveTo(stream);

            if (null != m_streamOldEntries)
            {
                m_streamOldEntries.Dispose();
            }

            m_streamOldEntries = stream;

            IsReviewed = false;

            InitTempWriter();

            return hash;
        }

        /// <summary>
        /// Writes old entries first and new entries after them, parsing and re-writing each one, so
        /// every entry in the output carries the current schema version. The XmlHashWriter's
        /// ComputeAndWriteHash result is what this method returns.
        /// </summary>
        public string SaveTo(Stream stream)
        {
            string hash = null;

            var pathTmp = GetTempFilePath();

            using (Stream streamTmp = new FileStream(pathTmp, FileMode.Create, FileAccess.ReadWrite))
            {
                using (XmlHashWriter writer = new XmlHashWriter(streamTmp, Encoding.UTF8, Tag_HashCode))
                {
                    writer.Formatting = Formatting.Indented;

                    InitDocument(writer);

                    // read old entries and copy to new stream
                    if (null != m_streamOldEntries && 0 < m_streamOldEntries.Length)
                    {
                        // The old entries are re-read from the start, so every save rebuilds the
                        // whole log.
                        m_streamOldEntries.Position = 0;
                        CopyEntries(XmlReader.Create(m_streamOldEntries), writer);
                    }

                    // read new entries and copy to new stream
                    using (var memory = new System.IO.MemoryStream())
                    {
                        // The temp stream's position is restored because m_writerNewEntries keeps
                        // appending at it.
                        var position = m_streamNewEntries.Position;

                        m_streamNewEntries.Position = 0;
                        m_streamNewEntries.CopyTo(memory);

                        m_streamNewEntries.Position = position;

                        var sw = new System.IO.StreamWriter(memory, Encoding.UTF8);
                        // Element state means no entry was added yet and the AuditTrailEntries
                        // start tag still lacks its '>'. Writing it first keeps the copied text
                        // well-formed: '<AuditTrailEntries' plus '>' plus '</AuditTrailEntries>'.
                        if (System.Xml.WriteState.Element == m_writerNewEntries.WriteState)
                        {
                            sw.WriteLine(">");
                        }
                        // The closing tags go only into this in-memory copy, so the temp file
                        // stays open-ended and can take more entries.
                        sw.WriteLine("</AuditTrailEntries>");
                        sw.WriteLine("</AuditTrail>");
                        sw.Flush();

                        memory.Position = 0;
                        CopyEntries(XmlReader.Create(memory), writer);

                        writer.WriteEndDocument();
                        writer.Flush();
                    }

                    // Called only after WriteEndDocument and Flush, once the document is complete.
                    hash = writer.ComputeAndWriteHash();

                    // The finished document is copied into the caller's stream starting at
                    // position 0.
                    streamTmp.Position = 0;
                    stream.Position = 0;

                    streamTmp.CopyTo(stream);

                    stream.Flush();
                }
            }

            try
            {
                System.IO.File.Delete(pathTmp);
            }
            catch { } //Ignore any exceptions.

            return hash;
        }

        /// <summary>
        /// Copies only elements at AuditTrail/AuditTrailEntries/AuditTrailEntry. Each passes
        /// through ReadEntry and then WriteEntry, which remap older field names and stamp the
        /// current schema version. The reader is parsed in full before any writing starts.
        /// </summary>
        public static void CopyEntries(XmlReader reader, XmlWriter writer)
        {
            XPathDocument document = new XPathDocument(reader);

            XPathNodeIterator ni = document.CreateNavigator().Select("/" + Tag_Root + "/AuditTrailEntries/AuditTrailEntry");

            while (ni.MoveNext())
            {
                AuditTrailEntry entry = new AuditTrailEntry();

                ReadEntry(ni.Current, entry);

                WriteEntry(entry, writer);
            }
        }

        /// <summary>
        /// Joins the distinct, non-empty messages found along the InnerException chain, one per
        /// line. TargetInvocationException levels add nothing, and an AggregateException adds each
        /// of its inner messages. For example, A wrapping A wrapping B yields 'A' and 'B' on two
        /// lines.
        /// </summary>
        private static string GetErrorMessage(System.Exception ex)
        {
            if (null == ex)
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();
            HashSet<string> messages = new HashSet<string>();
            // count rises once for each new message taken from an aggregate and once for each
            // chain level. Past 50 the walk stops, which bounds the output for long chains.
            int count = 0;
            int maxCount = 50;

            for (; null != ex; ex = ex.InnerException)
            {
                if (ex is TargetInvocationException)
                {
                    // Ignore (in practice, it wraps AuditTrailException which has an equivalent inner exception)
                }
                else if (ex is AggregateException)
                {
                    AggregateException ae = (AggregateException)ex;

                    if (null != ae.InnerExceptions)
                    {
                        foreach (var item in ae.InnerExceptions)
                        {
                            if (!messages.Contains(item.Message))
                            {
                                count++;

                                if (maxCount < count) break;

                                if (0 < sb.Length)
                                {
                                    sb.AppendLine();
                                }
                                messages.Add(item.Message);
                                sb.Append(item.Message);
                            }
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(ex.Message) && !messages.Contains(ex.Message))
                    {
                        if (0 < sb.Length)
                        {
                            sb.AppendLine();
                        }
                        messages.Add(ex.Message);
                        sb.Append(ex.Message);
                    }
                }

                count++;

                if (maxCount < count) break;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Starts from a clone of the SetCommonInfo template when one exists, fills the per-call
        /// fields and appends the entry to the temp buffer. InitNew or Open must run first, because
        /// the entry is written through m_writerNewEntries.
        /// </summary>
        public void AddEntry(
            string entityName, string entityRevisionNumber, string entityVersion,
            string commandName, string description, string reason,
            Exception exception)
        {
            AuditTrailEntry entry;
            if (null == m_commonInfo)
            {
                entry = new AuditTrailEntry();
            }
            else
            {
                entry = m_commonInfo.Clone();
            }

            entry.ID = System.Guid.NewGuid().ToString();
            entry.EntityName = entityName;
            entry.EntityRevisionNumber = entityRevisionNumber;
            entry.EntityVersion = entityVersion;
            // One command name fills the entry type, category and command fields alike.
            entry.EntryType = commandName;
            entry.Category = commandName;
            entry.CommandName = commandName;
            entry.Description = description;
            entry.Reason = reason;
            // A null exception means success. Otherwise Error receives the condensed message text
            // and Exception the full ToString output.
            entry.Succeeded = (null == exception);
            entry.Error = GetErrorMessage(exception);
            entry.Exception = (null == exception) ? null : exception.ToString();
            // Stamped with the local time and offset at the moment of the call.
            entry.LocalTime = DateTimeOffset.Now;
            entry.IsNew = true;

            WriteEntry(entry, m_writerNewEntries);
        }

        /// <summary>
        /// Writes the entry as given, with no template and no time stamp. The element is named
        /// after the entry's runtime type, and CopyEntries reads back only elements named
        /// AuditTrailEntry.
        /// </summary>
        public void AddEntry(IAuditTrailEntry entry)
        {
            WriteEntry(entry, m_writerNewEntries);
        }

        /// <summary>
        /// A null sequence adds nothing.
        /// </summary>
        public void AddEntries(IEnumerable<IAuditTrailEntry> entries)
        {
            if (null != entries)
            {
                foreach (var entry in entries)
                {
                    AddEntry(entry);
                }
            }
        }


        /// <summary>
        /// Template that each AddEntry call clones. It stays null until SetCommonInfo runs, and
        /// until then entries start blank.
        /// </summary>
        AuditTrailEntry m_commonInfo = null;

        /// <summary>
        /// Replaces any previous template. An empty full name falls back to the user name.
        /// </summary>
        public void SetCommonInfo(
            string userName, string fullName, string hostName, int projectId, string projectName,
            string swName, string swVersion, string instrumentType, string instrumentName)
        {
            m_commonInfo = new AuditTrailEntry()
            {
                UserName = userName,
                FullName = string.IsNullOrEmpty(fullName) ? userName : fullName,
                HostName = hostName,
                ProjectId = projectId,
                ProjectName = projectName,
                SwName = swName,
                SwVersion = swVersion,
                InstrumentType = instrumentType,
                InstrumentName = instrumentName
            };
        }

        /// <summary>
        /// Create empty temp file and return the path.
        /// </summary>
        /// <returns>Full path to an empty temp file.</returns>
        public static string GetTempFilePath()
        {
            // Asks the Win32 call for a file prefixed 'at' in QuantTempDir, using a 260-character
            // buffer. If the call returns 0 or anything in the attempt throws, it falls back to a
            // file in the user's temp folder.
            try
            {
                string path = QuantTempDir;

                var s = new System.Text.StringBuilder(260);
                if (0 == GetTempFileName(path, "at", 0, s))
                {
                    return Path.GetTempFileName();
                }
                return s.ToString();
            }
            catch (Exception)
            {
                return Path.GetTempFileName();
            }
        }

        /// <summary>
        /// Reads CustomerHome from a machine-wide registry key and returns its log\quanttemp
        /// subfolder, creating the folder when missing. Returns null when the value is absent,
        /// empty or not a string. Every read touches both the registry and the file system.
        /// </summary>
        public static string QuantTempDir
        {
            get
            {
                // $(CustomerHome)\log\quanttemp

                string dir = Microsoft.Win32.Registry.GetValue(
                    "HKEY_LOCAL_MACHINE\\Software\\Agilent\\MassHunter",
                    "CustomerHome", null) as string;

                if (string.IsNullOrEmpty(dir))
                {
                    return null;
                }

                dir = Path.Combine(dir, "log", "quanttemp");

                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                return dir;
            }
        }

        /// <summary>
        /// Serializes by reflection over the public properties declared on IAuditTrailEntry rather
        /// than on the runtime type, so extra members of a concrete class are not written. Only
        /// string, int, bool, DateTimeOffset and nullable DateTimeOffset properties are emitted;
        /// other types are skipped.
        /// </summary>
        static void WriteEntry(IAuditTrailEntry entry, XmlWriter writer)
        {
            writer.WriteStartElement(entry.GetType().Name);

            // SchemaVersion
            writer.WriteElementString(Tag_SchemaVersion, XmlConvert.ToString(_CurrentSchemaVersion));

            var properties = typeof(IAuditTrailEntry).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty);

            foreach (var item in properties)
            {
                if (typeof(string) == item.PropertyType)
                {
                    writer.WriteElementString(item.Name, (string)item.GetValue(entry, null));
                }
                else if (typeof(int) == item.PropertyType)
                {
                    writer.WriteElementString(item.Name, XmlConvert.ToString((int)item.GetValue(entry, null)));
                }
                else if (typeof(bool) == item.PropertyType)
                {
                    writer.WriteElementString(item.Name, XmlConvert.ToString((bool)item.GetValue(entry, null)));
                }
                else if (typeof(DateTimeOffset) == item.PropertyType)
                {
                    writer.WriteElementString(item.Name, XmlConvert.ToString((DateTimeOffset)item.GetValue(entry, null)));
                }
                else if (typeof(DateTimeOffset?) == item.PropertyType)
                {
                    var value = item.GetValue(entry, null) as DateTimeOffset?;

                    // A missing date becomes an empty element, which ReadEntry skips, so the
                    // property reads back as null.
                    if (null == value)
                    {
                        writer.WriteElementString(item.Name, null);
                    }
                    else
                    {
                        writer.WriteElementString(item.Name, XmlConvert.ToString(value.Value));
                    }
                }
            }

            writer.WriteEndElement();
            // Flushing after every entry keeps the temp file complete up to the last entry, which
            // SaveTo and DumpNewEntries read as raw bytes.
            writer.Flush();
        }

        /// <summary>
        /// Copies each child element of an entry element onto the same-named public settable
        /// property of entry. Unknown names and empty values are ignored, leaving those properties
        /// at their defaults. A missing SchemaVersion child counts as 0, the oldest format.
        /// </summary>
        internal static void ReadEntry(XPathNavigator nav, object entry)
        {
            Type entryType = entry.GetType();
            int schemaVersion = 0;

            XPathNavigator nodeSchemaVersion = nav.SelectSingleNode("./" + Tag_SchemaVersion);
            if (null != nodeSchemaVersion)
            {
                schemaVersion = nodeSchemaVersion.ValueAsInt;
            }

            XPathNodeIterator nodes = nav.Select("./*");

            while (nodes.MoveNext())
            {
                PropertyInfo prop;

                // override EntityRevisionNumber
                // CoreVersion="3.9.0.596" => EntityRevisionNumber="3.4.0.0" in old schema version
                if ("EntityVersion" == nodes.Current.Name && _CurrentSchemaVersion > schemaVersion)
                {
                    // In this older-format case, EntityVersion itself stays unset on the entry.
                    prop = entryType.GetProperty("EntityRevisionNumber", BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty);
                    prop.SetValue(entry, nodes.Current.Value, null);
                }
                else
                {
                    prop = entryType.GetProperty(nodes.Current.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty);

                    // An element named ErrorMessage is read into Error when the entry type has no
                    // property by that name.
                    if (null == prop && "ErrorMessage" == nodes.Current.Name)
                    {
                        prop = entryType.GetProperty("Error", BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty);
                    }

                    if (null != prop && (!string.IsNullOrEmpty(nodes.Current.Value)))
                    {
                        if (typeof(string) == prop.PropertyType)
                        {
                            prop.SetValue(entry, nodes.Current.Value, null);
                        }
                        else if (typeof(bool) == prop.PropertyType)
                        {
                            // ValueAsBoolean and ValueAsInt throw on text that is not a valid XML
                            // boolean or integer, which aborts the whole read.
                            prop.SetValue(entry, nodes.Current.ValueAsBoolean, null);
                        }
                        else if (typeof(int) == prop.PropertyType)
                        {
                            prop.SetValue(entry, nodes.Current.ValueAsInt, null);
                        }
                        else if (typeof(DateTimeOffset) == prop.PropertyType)
                        {
                            DateTimeOffset value;

                            // Accepts "yyyy-MM-dd'T'HH:mm:ss.SSSSSSSz" and 
                            // "yyyy-MM-dd'T'HH:mm:ss.SSSSSSS" (Local)
                            try
                            {
                                // XmlConvert is strict. The invariant-culture parse accepts some
                                // forms XmlConvert rejects, and a value that neither accepts
                                // throws.
                                value = XmlConvert.ToDateTimeOffset(nodes.Current.Value);
                            }
                            catch
                            {
                                value = DateTimeOffset.Parse(nodes.Current.Value, CultureInfo.InvariantCulture);
                            }
                            prop.SetValue(entry, value, null);
                        }
                        else if (typeof(DateTimeOffset?) == prop.PropertyType)
                        {
                            if (string.IsNullOrEmpty(nodes.Current.Value))
                            {
                                prop.SetValue(entry, null, null);
                            }
                            else
                            {
                                prop.SetValue(entry, XmlConvert.ToDateTimeOffset(nodes.Current.Value), null);
                            }
                        }
                    }
                }
            }
        }

        public void DumpNewEntries(TextWriter writer)
        {
            // Writes the raw text of the temp buffer, which is an unterminated document. The
            // position is restored so later entries still append at the end.
            long backupped = m_streamNewEntries.Position;

            m_streamNewEntries.Position = 0;
            StreamReader reader = new StreamReader(m_streamNewEntries);

            writer.Write(reader.ReadToEnd());

            m_streamNewEntries.Position = backupped;
        }

        /// <summary>
        /// Dispose original stream.
        /// </summary>
        public void CloseStreamForUpload()
        {
            // Only the stored stream is released; buffered new entries stay in the temp file.
            if (null != m_streamOldEntries)
            {
                m_streamOldEntries.Dispose();
                m_streamOldEntries = null;
            }
        }

        /// <summary>
        /// Adopts a replacement stored stream and marks it as current schema. It then restarts the
        /// temp buffer, which discards any entries added since the last save.
        /// </summary>
        public void SetStreamAfterUpload(System.IO.Stream stream)
        {
            if (null != m_streamOldEntries)
            {
                m_streamOldEntries.Dispose();
                m_streamOldEntries = null;
            }

            m_streamOldEntries = stream;

            SchemaVersion = _CurrentSchemaVersion;
            Migrated = false;

            InitTempWriter();
        }

        public IAuditTrailView GetView()
        {
            return new AuditTrailView(this);
        }

        /// <summary>
        /// Merges review details from caller objects into the log. The current old and new entries
        /// are rebuilt into one temp file and re-read, and each entry is matched by position to
        /// items[index]. The items' properties are looked up by reflection on the first item's
        /// type.
        /// </summary>
        public bool ReviewItems(object[] items)
        {
            Trace.WriteLine("ReviewItems", CatVerbose);

            IsReviewed = true;

            int itemCount = null == items ? 0 : items.Length;

            PropertyInfo propReviewedBy = null;
            PropertyInfo propReviewComment = null;
            PropertyInfo propReviewTime = null;
            PropertyInfo propLocalTime = null;
            PropertyInfo propIsNew = null;
            PropertyInfo propID = null;

            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty;

            // With no items, the property lookups stay null. Any entry in the log then makes the
            // match fail, while an empty log still succeeds.
            if (0 < itemCount)
            {
                Type itemType = items[0].GetType();

                propReviewedBy = itemType.GetProperty("ReviewedBy", flags);
                propReviewComment = itemType.GetProperty("ReviewComment", flags);
                propReviewTime = itemType.GetProperty("ReviewTime", flags);
                propLocalTime = itemType.GetProperty("LocalTime", flags);
                propIsNew = itemType.GetProperty("IsNew", flags);
                propID = itemType.GetProperty("ID", flags);
            }

            // One temp file holds the merged log to read from, and the other holds the rewritten
            // result.
            string pathTmpSrc = GetTempFilePath();
            string pathTmpDest = GetTempFilePath();

            try
            {
                using (Stream streamTmpSrc = new FileStream(pathTmpSrc, FileMode.Create, FileAccess.ReadWrite))
                using (Stream streamTmpDest = new FileStream(pathTmpDest, FileMode.Create, FileAccess.ReadWrite))
                {
                    SaveTo(streamTmpSrc);

                    streamTmpSrc.Position = 0;

                    var reader = XmlReader.Create(streamTmpSrc);
                    var writer = XmlWriter.Create(streamTmpDest);

                    InitDocument(writer);

                    XPathDocument document = new XPathDocument(reader);

                    XPathNodeIterator ni = document.CreateNavigator().Select("/" + Tag_Root + "/AuditTrailEntries/AuditTrailEntry");

                    int index = 0;
                    while (ni.MoveNext())
                    {
                        AuditTrailEntry entry = new AuditTrailEntry();

                        ReadEntry(ni.Current, entry);

                        // A true result ends the review with false: either there were more entries
                        // than items, or an ID or LocalTime differed.
                        if (item1IsItem2(itemCount, items, propLocalTime, propID, propReviewTime, entry, propReviewedBy, propReviewComment, propIsNew, writer, ref index)) return false;
                    }

                    // Additional entry for history may exist.
                    if (index == itemCount - 1)
                    {
                        var lastEntry = new AuditTrailEntry();

                        foreach (var propInfo in items[index].GetType().GetProperties(flags))
                        {
                            // The string-formatted time properties are skipped. Every other
                            // property with a matching name on AuditTrailEntry is copied as is.
                            if ("LocalTimeString" == propInfo.Name) continue;
                            if ("ReviewTimeString" == propInfo.Name) continue;

                            var prop = lastEntry.GetType().GetProperty(propInfo.Name, flags);
                            if (null == prop) continue;

                            prop.SetValue(lastEntry, propInfo.GetValue(items[index], null), null);
                        }

                        WriteEntry(lastEntry, writer);
                    }

                    writer.WriteEndDocument();
                    writer.Flush();


                    // Copy temp to the stream
                    if (null != m_streamOldEntries)
                    {
                        // With a stored stream, the result replaces it and the temp buffer
                        // restarts empty, because the merged document already contains the new
                        // entries.
                        streamTmpDest.Position = 0;

                        m_streamOldEntries.SetLength(0);
                        streamTmpDest.CopyTo(m_streamOldEntries);

                        InitTempWriter();
                    }
                    else
                    {
                        // Without a stored stream, the reviewed entries go back into the temp
                        // buffer so a later save still stores them.
                        InitTempWriter();

                        streamTmpDest.Position = 0;
                        CopyEntries(XmlReader.Create(streamTmpDest), this.m_writerNewEntries);
                    }
                }

                return true;
            }
            catch (System.Exception exp)
            {
                // Any exception is traced and reported as false. The stored stream is overwritten
                // only near the end, after the whole result is written.
                Trace.WriteLine(exp, CatError);
                return false;
            }
            finally
            {
                // Both temp files are deleted on every path, and delete failures are ignored.
                try { File.Delete(pathTmpSrc); } catch { }
                try { File.Delete(pathTmpDest); } catch { }
            }
        }

        /// <summary>
        /// Checks the entry against items[index] and writes it. Returns true to stop the review
        /// when the items are exhausted or the ID or LocalTime differ; otherwise returns false
        /// after writing and advancing index.
        /// </summary>
        private static bool item1IsItem2(int itemCount, object[] items, PropertyInfo propLocalTime, PropertyInfo propID, PropertyInfo propReviewTime, AuditTrailEntry entry, PropertyInfo propReviewedBy, PropertyInfo propReviewComment, PropertyInfo propIsNew, XmlWriter writer, ref int index)
        {
            if (index >= itemCount)
            {
                return true;
            }

            object item = items[index];

            if (entry.ID != propID.GetValue(item, null) as string)
            {
                Trace.WriteLine("ID doesn't match: index=" + index.ToString(), CatError);
                return true;
            }

            if (entry.LocalTime != (DateTimeOffset)propLocalTime.GetValue(item, null))
            {
                Trace.WriteLine("LocalItme doesn't match: index=" + index.ToString(), CatError);
                return true;
            }

            // Review fields are copied only when the item has a review time and the entry has
            // none, so a review already in the log is never overwritten. IsNew is taken from the
            // item only in that case.
            var itemReviewTime = propReviewTime.GetValue(item, null);
            if (null != itemReviewTime)
            {
                if (!entry.ReviewTime.HasValue)
                {
                    entry.ReviewTime = itemReviewTime as DateTimeOffset?;
                    entry.ReviewedBy = propReviewedBy.GetValue(item, null) as string;
                    entry.ReviewComment = propReviewComment.GetValue(item, null) as string;
                    entry.IsNew = (bool)propIsNew.GetValue(item, null);

                    Trace.WriteLine(string.Format(CultureInfo.CurrentCulture,
                        "Set entry: index={0}, ReviewTime={1}, ReviewedBy={2}, ReviewComment={3}",
                        index,
                        entry.ReviewTime,
                        entry.ReviewedBy,
                        entry.ReviewComment), CatVerbose);
                }
            }

            WriteEntry(entry, writer);
            index++;
            return false;
        }
    }
}
