/*
 * Creates, opens and migrates audit trail files, either straight from a stream or by locating them
 * through an IAuditTrailStorage. The path-based opens first try the newer format (base path plus
 * ATEXT) through OpenAT2, and fall back to the older ".audit.xml" format through OpenAT1. OpenAT2
 * downloads the stored copy for the requested revision, or else the initial revision, and opens
 * the local copy. When a stored copy exists, it replaces the local content with the latest
 * download and reopens it. OpenAT1 hands the old file to OpenMigrate, which checks its hash and
 * copies each Entry element into a new file that is then flagged Migrated.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.XPath;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService
{
    /// <summary>
    /// Hybrid action/string audit trail service
    /// </summary>
    
    public static class AuditTrailService
    {
        /// <summary>
        /// Trace categories; CatVerbose tags progress messages and CatError tags the exceptions
        /// logged before they are rewrapped.
        /// </summary>
        private const string CatError = "[ERROR] AuditTrailService";
        private const string CatVerbose = "[VERBOSE] AuditTrailService";
        /// <summary>
        /// Suffix appended to a base path to name the newer-format file, in both storage and local
        /// paths.
        /// </summary>
        public const string ATEXT = ".audittrail.xml";

        /// <summary>
        /// Create a new audit trail object without open it from a file.
        /// </summary>
        /// <param name="stream">Used to indicate audit trail file location(won't open) and initial content in this audit trail. Pass null for nothing.</param>
        /// <returns>The new audit trail file object</returns>
        public static IAuditTrailFile New(Stream stream)
        {
            // InitNew receives the stream as location and initial content; null gives an empty
            // file with no location.
            AuditTrailFile ret = new AuditTrailFile();
            ret.InitNew(stream);
            return ret;
        }

        /// <summary>
        /// Open the specified audit trail stream.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static IAuditTrailFile Open(Stream stream)
        {
            // Unlike New, this parses the existing content of the stream.
            AuditTrailFile ret = new AuditTrailFile();
            ret.Open(stream);
            return ret;
        }

        /// <summary>
        /// Open the specified audit trail stream in first version and migrate to latest.
        /// </summary>
        /// <param name="stream">The stream point to the first version audit trail content</param>
        /// <param name="checkHashCode">true to check the hash code, otherwise no check performed.</param>
        /// <param name="atHashCodeRecorded">The audit trail hash code recorded in parent file.</param>
        /// <returns>The latest version audit trail</returns>
        public static IAuditTrailFile OpenMigrate(Stream stream, bool checkHashCode, string atHashCodeRecorded)
        {
            // The hash check reads the stream, so the start position is saved and restored before
            // parsing, so that the XML is read from the same point.
            long pos = stream.Position;

            string atHashCodeAft;
            if (checkHashCode)
            {
                // Fails when the content does not match its own stored hashCode; the computed
                // value is returned through atHashCodeAft for the comparison below.
                if (!XmlHashWriter.CheckHashCode(stream, "hashCode", out atHashCodeAft))
                {
                    throw new AuditTrailException(Properties.Resources.Exp_HashError);
                }
                // A null or empty recorded hash skips the comparison with the parent file, so only
                // the self-check applies.
                if (!string.IsNullOrEmpty(atHashCodeRecorded) && atHashCodeRecorded != atHashCodeAft)
                {
                    throw new AuditTrailException(Properties.Resources.Exp_AuditTrailHashNotMatchRecord);
                }
            }

            stream.Position = pos;
            AuditTrailFile res = new AuditTrailFile();
            // The migrated file starts empty and has no backing stream; it is filled only from the
            // parsed entries.
            res.InitNew(null);
            using (XmlReader reader = XmlReader.Create(stream))
            {
                XPathDocument doc = new XPathDocument(reader);
                // Only Entry elements directly under a QuantAuditTrail root are read; a document
                // with any other root produces a file with zero entries.
                XPathNodeIterator nodes = doc.CreateNavigator().Select("/QuantAuditTrail/Entry");
                while (nodes.MoveNext())
                {
                    // GetAttribute returns an empty string, not null, for a missing attribute, so
                    // every field below receives at least "".
                    string cmd = nodes.Current.GetAttribute("name", string.Empty);
                    string usr = nodes.Current.GetAttribute("user", string.Empty);
                    string lt = nodes.Current.GetAttribute("time", string.Empty);
                    string act = nodes.Current.GetAttribute("action", string.Empty);
                    string reason = nodes.Current.GetAttribute("reason", string.Empty);
                    string comm = nodes.Current.GetAttribute("comment", string.Empty);
                    string succ = nodes.Current.GetAttribute("success", string.Empty);
                    string errormsg = nodes.Current.GetAttribute("exceptionMessage", string.Empty);
                    string excep = nodes.Current.GetAttribute("exception", string.Empty);

                    // Old fields map as follows: name fills both Category and CommandName, action
                    // becomes Description, comment becomes ReviewComment, and user fills both
                    // UserName and FullName. Each entry gets a fresh GUID, so migrating the same
                    // file twice yields different IDs. Succeeded is true exactly when the
                    // exception attribute is empty. ToDateTimeOffset throws FormatException on a
                    // missing or non-XML time, which ends the migration.
                    AuditTrailEntry entry = new AuditTrailEntry()
                    {
                        ID = Guid.NewGuid().ToString(),
                        UserName = usr,
                        FullName = usr,
                        HostName = "-",
                        LocalTime = XmlConvert.ToDateTimeOffset(lt),
                        Description = act,
                        Category = cmd,
                        CommandName = cmd,
                        Reason = reason,
                        EntityName = null,
                        EntityRevisionNumber = null,
                        EntityVersion = null,
                        SwVersion = null,
                        SwName = null,
                        ProjectId = 0,
                        ProjectName = null,
                        InstrumentName = null,
                        InstrumentType = null,
                        EntryType = null,
                        IsNew = true,
                        ReviewComment = comm,
                        ReviewedBy = null,
                        ReviewTime = null,
                        Succeeded = string.IsNullOrEmpty(excep),
                        Error = errormsg,
                        Exception = excep
                    };
                    res.AddEntry(entry);
                }
            }
            return res;
        }

        /// <summary>
        /// Case-insensitive suffix removal: ("Quant.XML", ".xml") gives "Quant", and a path without
        /// the suffix is returned unchanged.
        /// </summary>
        private static string RemoveExt(string pathname, string ext)
        {
            if (pathname.EndsWith(ext, StringComparison.OrdinalIgnoreCase))
            {
                pathname = pathname.Substring(0, pathname.Length - ext.Length);
            }
            return pathname;
        }

        /// <summary>
        /// Open the method audit trail with specified path and options.
        /// </summary>
        /// <param name="iatstg"></param>
        /// <param name="methodPathName"></param>
        /// <param name="revisionNumber"></param>
        /// <param name="relativePaths"></param>
        /// <param name="tryAT2"></param>
        /// <param name="tryAT1"></param>
        /// <param name="checkHashCode"></param>
        /// <param name="atHashCodeRecorded"></param>
        /// <param name="readOnly"></param>
        /// <returns></returns>
        public static IAuditTrailFile MethodOpen(IAuditTrailStorage iatstg, string methodPathName, string revisionNumber, string[] relativePaths,
                                          bool tryAT2, bool tryAT1, bool checkHashCode, string atHashCodeRecorded, bool readOnly)
        {
            // A method path ending in .xml is treated as a storage base path and relativePaths are
            // ignored. For example, "M.xml" is opened as base "M".
            if (methodPathName.EndsWith(@".xml", StringComparison.OrdinalIgnoreCase))
            {
                return Open(iatstg, RemoveExt(methodPathName, @".xml"), revisionNumber, tryAT2, tryAT1, checkHashCode, atHashCodeRecorded, readOnly);
            }

            // Only ".ssizip" is stripped here; the result is translated to a local cache path for
            // the given revision.
            methodPathName = RemoveExt(methodPathName, @".ssizip");

            string path = iatstg.TranslateToLocalPath(methodPathName, revisionNumber);
            if (relativePaths != null)
            {
                // Each relative path is joined in order with CombineLocalPath, and only the last
                // one has ".xml" removed so that an audit trail suffix can follow. For example,
                // {"a", "b.xml"} ends as path/a/b, which becomes path/a/b.audittrail.xml.
                for (int i = 0; i < relativePaths.Length; ++i)
                {
                    string subPath = relativePaths[i];
                    if (i == relativePaths.Length - 1)
                    {
                        subPath = RemoveExt(subPath, @".xml");
                    }
                    path = iatstg.CombineLocalPath(path, subPath);
                }
            }

            string localatFilePath;
            IAuditTrailFile atfile;
            if (tryAT2)
            {
                // The local newer-format path is built from the combined local path, while OpenAT2
                // checks and downloads using methodPathName as the storage path.
                localatFilePath = path + ATEXT;
                atfile = OpenAT2(iatstg, methodPathName, localatFilePath, revisionNumber, checkHashCode, atHashCodeRecorded, readOnly);
                if (atfile != null)
                {
                    return atfile;
                }
            }

            if (tryAT1)
            {
                localatFilePath = path + @".audit.xml";
                // The older format is looked up only locally here; nothing is downloaded before
                // OpenAT1 runs. A non-null result is marked Migrated before it is returned.
                atfile = OpenAT1(iatstg, localatFilePath, checkHashCode, atHashCodeRecorded, readOnly);
                if (atfile != null)
                {
                    ((AuditTrailFile)atfile).Migrated = true;
                    return atfile;
                }
            }

            // Reached when neither format was found, or when both tryAT2 and tryAT1 are false.
            throw new AuditTrailException(Properties.Resources.Exp_AuditTrailFileNotFound);
        }

        /// <summary>
        /// Open specified audit trail file
        /// </summary>
        /// <param name="iatstg"></param>
        /// <param name="basePathName"></param>
        /// <param name="revisionNumber"></param>
        /// <param name="tryAT2"></param>
        /// <param name="tryAT1"></param>
        /// <param name="checkHashCode"></param>
        /// <param name="atHashCodeRecorded"></param>
        /// <param name="readOnly"></param>
        /// <returns></returns>
        public static IAuditTrailFile Open(IAuditTrailStorage iatstg, string basePathName, string revisionNumber,
                                                          bool tryAT2, bool tryAT1, bool checkHashCode, string atHashCodeRecorded, bool readOnly)
        {
            System.Diagnostics.Trace.WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Open - basePathName={0}, revisionNumber={1}, atHashCodeRecorded={2}, readOnly={3}",
                                                              basePathName, revisionNumber, atHashCodeRecorded, readOnly),
                                               CatVerbose);
            IAuditTrailFile atfile;
            string storageatFilePath;
            string localatFilePath;

            if (tryAT2)
            {
                // The storage path keeps the revision-independent name; TranslateToLocalPath maps
                // it to the cache location for revisionNumber.
                storageatFilePath = basePathName + ATEXT;
                localatFilePath = iatstg.TranslateToLocalPath(storageatFilePath, revisionNumber);
                atfile = OpenAT2(iatstg, storageatFilePath, localatFilePath, revisionNumber, checkHashCode, atHashCodeRecorded, readOnly);
                if (atfile != null)
                {
                    return atfile;
                }
            }

            if (tryAT1)
            {
                storageatFilePath = basePathName + @".audit.xml";
                // The old-format file is downloaded only if storage has it; otherwise an existing
                // local copy is still opened, and OpenAT1 returns null when none exists.
                if (iatstg.StorageFileExists(storageatFilePath))
                {
                    iatstg.DownloadFile(storageatFilePath, revisionNumber);
                }
                localatFilePath = iatstg.TranslateToLocalPath(storageatFilePath, revisionNumber);
                atfile = OpenAT1(iatstg, localatFilePath, checkHashCode, atHashCodeRecorded, readOnly);
                if (atfile != null)
                {
                    ((AuditTrailFile)atfile).Migrated = true;
                    return atfile;
                }
            }

            throw new AuditTrailException(Properties.Resources.Exp_AuditTrailFileNotFound);
        }

        private static IAuditTrailFile OpenAT2(IAuditTrailStorage iatstg, string storageAtFilePath,
                                                       string localAtFilePath, string revisionNumber,
                                                       bool checkHashCode, string atHashCodeRecorded, bool readOnly)
        {
            System.Diagnostics.Trace.WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, "OpenAT2 - storageAtFilePath={0}, localAtFilePath={1},  revisionNumber={2}, atHashCodeRecorded={3}, readOnly={4}",
                                                                                 storageAtFilePath, localAtFilePath, revisionNumber, atHashCodeRecorded, readOnly),
                                               CatVerbose);

            #region Download AT file from storage if it exists
            // The revision to download is chosen in order: the requested revision if it is stored,
            // else the initial revision, else an exception. When storage has no such file, this
            // step is skipped and only a local copy is used.
            if (iatstg.StorageFileExists(storageAtFilePath))
            {
                System.Diagnostics.Trace.WriteLine("Storage AT file exists: " + storageAtFilePath + ", Downloading...", CatVerbose);
                if (iatstg.StorageFileExists(storageAtFilePath, revisionNumber))
                {
                    iatstg.DownloadFile(storageAtFilePath, revisionNumber);
                }
                else if (iatstg.StorageFileExists(storageAtFilePath, iatstg.InitialRevisionNumber))
                {
                    iatstg.DownloadFile(storageAtFilePath, iatstg.InitialRevisionNumber);
                }
                else
                {
                    throw new AuditTrailException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.Exp_AuditTrailFileRevisionNotFound, storageAtFilePath, revisionNumber));
                }
            }
            #endregion

            #region Local AT doesn't exist
            // Returning null rather than throwing lets the caller fall back to the older format.
            if (!iatstg.LocalFileExists(localAtFilePath))
            {
                System.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, @"Local AT file does not exist: {0}..", localAtFilePath), CatVerbose);
                return null;
            }
            #endregion

            #region Local AT file exists, open it.
            System.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Local AT file exists: {0}. Opening stream...", localAtFilePath), CatVerbose);
            // Read-only opens allow others to write (FileShare.ReadWrite); writable opens allow
            // others only to read, so two writers cannot hold the file at once.
            Stream localAtStream = iatstg.Open(localAtFilePath, FileMode.Open, readOnly ? FileAccess.Read : FileAccess.ReadWrite, readOnly ? FileShare.ReadWrite : FileShare.Read);
            try
            {
                System.Diagnostics.Trace.WriteLine("Opening audit trail file...", CatVerbose);
                IAuditTrailFile localAT = AuditTrailService.Open(localAtStream);
                System.Diagnostics.Trace.WriteLine("Checking AT self hash code", CatVerbose);
                // The hash is always computed, but it is compared with the record only when
                // checkHashCode is set and the recorded value is non-empty.
                string atHashCodeAfter = localAT.CheckHashCode();
                System.Diagnostics.Trace.WriteLine("Comparing hash code with record", CatVerbose);
                if (checkHashCode && !string.IsNullOrEmpty(atHashCodeRecorded) && atHashCodeAfter != atHashCodeRecorded)
                {
                    throw new AuditTrailException(Properties.Resources.Exp_AuditTrailHashNotMatchRecord);
                }

                // if storage at not exists, return local at.
                if (!iatstg.StorageFileExists(storageAtFilePath))
                {
                    return localAT;
                }
                #endregion

                #region Storage at exists, override local at file
                System.Diagnostics.Trace.WriteLine("Closing AT file once...", CatVerbose);
                // Disposed before the local file is rewritten, because the copy below opens that
                // file with FileShare.None.
                localAT.Dispose();
                localAT = null;

                System.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Downloading latest AT file: {0}", storageAtFilePath), CatVerbose);
                // A null revision fetches the latest stored version.
                iatstg.DownloadFile(storageAtFilePath, null);

                string localAtLatestFile = iatstg.TranslateToLocalPath(storageAtFilePath, null);
                // If the latest version caches to a different local path, its bytes are copied
                // over the revision-specific file. SetLength(0) truncates first, so a shorter
                // latest file leaves no old tail. When the paths are equal, the download has
                // already written the file in place.
                if (string.Compare(localAtLatestFile, localAtFilePath) != 0)
                {
                    using (Stream stmLocalAt = iatstg.Open(localAtFilePath, FileMode.Open, FileAccess.Write, FileShare.None))
                    {
                        using (Stream stmLatestLocalAt = iatstg.Open(localAtLatestFile, FileMode.Open, FileAccess.Read, FileShare.None))
                        {
                            stmLocalAt.SetLength(0);
                            stmLatestLocalAt.CopyTo(stmLocalAt);
                        }
                    }
                }
                #endregion

                #region Open the latest audit trail file
                System.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Opening local file: {0}", localAtFilePath), CatVerbose);
                // The reopen uses the same access and sharing rules as the first open, now on the
                // latest content.
                localAtStream = iatstg.Open(localAtFilePath, FileMode.Open, readOnly ? FileAccess.Read : FileAccess.ReadWrite, readOnly ? FileShare.ReadWrite : FileShare.Read);
                System.Diagnostics.Trace.WriteLine("Opening latest audit trail file...", CatVerbose);
                localAT = AuditTrailService.Open(localAtStream);
                System.Diagnostics.Trace.WriteLine("Checking AT self hash code", CatVerbose);
                atHashCodeAfter = localAT.CheckHashCode();
                return localAT;
                #endregion
            }
            catch (Exception ex)
            {
                // Every failure, including the hash mismatch above, is logged and rethrown as
                // AuditTrailException with the original as inner exception.
                System.Diagnostics.Trace.WriteLine(ex, CatError);
                throw new AuditTrailException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Old-format files are only read and converted; the result has no backing stream of its
        /// own.
        /// </summary>
        private static IAuditTrailFile OpenAT1(IAuditTrailStorage iatstg, string localAtFilePath, bool checkHashCode, string atHashCodeRecorded, bool readOnly)
        {
            System.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "OpenAT1 - localAtFilePath={0}, atHashCodeRecorded={1}, readOnly={2}",
                                                             localAtFilePath, atHashCodeRecorded, readOnly),
                                               CatVerbose);
            try
            {
                #region If Local AT not exists(non true AT2 file)
                // Null signals "not found", so the caller can raise its not-found exception.
                if (!iatstg.LocalFileExists(localAtFilePath))
                {
                    System.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, @"Local AT file does not exist: {0}..", localAtFilePath), CatVerbose);
                    return null;
                }
                #endregion

                #region Read and migrate AT1 to AT2
                System.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, @"Opening stream: {0}...", localAtFilePath), CatVerbose);
                // Opened read-only and exclusively for the duration of migration; the stream can
                // be disposed on return because OpenMigrate copies the entries into a new file.
                using (Stream localAtStream = iatstg.Open(localAtFilePath, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    System.Diagnostics.Trace.WriteLine("Open and migrating...", CatVerbose);
                    return OpenMigrate(localAtStream, checkHashCode, atHashCodeRecorded);
                }
                #endregion
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex, CatError);
                // As in OpenAT2, hash failures and parse errors alike arrive as
                // AuditTrailException.
                throw new AuditTrailException(ex.Message, ex);
            }
        }
    }
}
