using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Reflection;

using Agilent.MassHunter.Quantitative.Configuration;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /* Trace listener that writes the trace output into a logfile.  The logfile
     * is removed again when the listener is disposed. */
    public class LogfileTraceListener : TextWriterTraceListener
    {
        private const string CatError   = "[ERROR] LogfileTraceListener";

        private string m_file;
        private string m_name;
        private bool m_compressedFileGenerated;

        public const int MEGABYTE = 1048576; // 1 meg = 1024 * 1024 = 1048576
        public const int MAX_LOG_SIZE = 1024 * MEGABYTE;  // 1 gig

        /// <summary>
        /// Builds a timestamped log path under SharedCustomerHome\log\&lt;folder&gt;, creating the
        /// folder if needed. The name has millisecond resolution, e.g.
        /// "Quant-20240105-093007-042.log" for prefix "Quant", so two calls within the same
        /// millisecond yield the same path.
        /// </summary>
        public static string GetLogfilePath(string logfileFolderName, string filenamePrefix)
        {
            string rootDirectoryPath = FileUtilities.SharedCustomerHome;
            // A null return here reaches Initialize as a null path, the FileStream constructor
            // throws, and Initialize then returns false or rethrows.
            if ( string.IsNullOrEmpty(rootDirectoryPath) )
            {
                // returning null means fail to create the log file
                return null;
            }

            string logDirectoryPath = Path.Combine(rootDirectoryPath, "log", logfileFolderName);
            if ( !Directory.Exists(logDirectoryPath) )
            {
                Directory.CreateDirectory(logDirectoryPath);
            }

            DateTime now = DateTime.Now;
            // Fixed-width fields in the invariant culture make the file names sort in time order
            // regardless of the user's locale.
            string filename = string.Format(CultureInfo.InvariantCulture, "{0}-{1:d4}{2:d2}"
                + "{3:d2}-{4:d2}{5:d2}{6:d2}-{7:d3}.log", filenamePrefix, now.Year, now.Month
                , now.Day, now.Hour, now.Minute, now.Second, now.Millisecond);

            string path = Path.Combine(logDirectoryPath, filename); 

            return path;
        }

        /// <summary>
        /// This should be called once from the top of your program.  Captures the name of the assembly and its version number
        /// and the given name of the program into the file.
        /// </summary>
        /// <param name="logfileFolderName">specify a non-empty value to write log files to a subfolder named "log/[logfileFolderName]"
        /// otherwise, this method just writes log files to the "log" directory (not recommended)</param>
        /// <param name="logfilePrefix">the filename prefix for log files</param>
        /// <param name="traceName">for use when removing the trace listener</param>
        /// <param name="assembly">this name of the assembly that called this method (used for
        /// tracing its name and version number, so specify Assembly.GetExecutingAssembly() unless you
        /// know what you're doing)</param>
        /// <param name="args">typically the parameters sent to Main()</param>
        /// <returns>true if successful, false if not successful</returns>
        public static bool Initialize(string logfileFolderName, string logfilePrefix, string traceName, bool throwExceptionOnError, Assembly assembly, string[] args)
        {
            string filepath = GetLogfilePath(logfileFolderName, logfilePrefix);

            return Initialize(filepath, traceName, throwExceptionOnError, assembly, args);
        }

        /// <summary>
        /// This should be called once from the top of your program.  Captures the name of the assembly and its version number
        /// and the given name of the program into the file.
        /// </summary>
        /// <param name="logfilePath">the pathname of the logfile to write</param>
        /// <param name="traceName">for use when removing the trace listener</param>
        /// <param name="args">typically the parameters sent to Main()</param>
        /// <returns>true if successful, false if not successful</returns>
        public static bool Initialize(string logfilePath, string traceName, bool throwExceptionOnError, Assembly assembly, string[] args)
        {
            // The listener is registered before anything is written, so the banner and any later
            // exception text land in the new logfile.
            try
            {
                LogfileTraceListener listener = new LogfileTraceListener(logfilePath, traceName);
                Trace.Listeners.Add(listener);

                Trace.WriteLine("===============================================================");
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} - {1}", traceName, DateTime.Now));
                Trace.WriteLine("===============================================================");

                // Assembly or patch-number lookup failures are logged and swallowed so they never
                // stop logging from starting.
                try
                {
                    #region log assembly and Patch Number
                    if (null != assembly)
                    {
                        Trace.WriteLine( assembly.FullName );    // this can throw an exception if the assembly name is not correct

                        var attrVersion = assembly.GetCustomAttribute<AssemblyVersionAttribute>();
                        if (null != attrVersion)
                        {
                            Trace.WriteLine("Assembly Version: " + attrVersion.Version);
                        }
                    }
                    Trace.WriteLine("Quant Patch Number: " + PatchNumberAttribute.GetPatchNumber());
                    #endregion
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);    // write this to the logfile and continue
                }

                // Arguments are joined with single spaces; an empty array still writes the
                // "Arguments" header and an empty line.
                if (null != args)
                {
                    StringBuilder builder = new StringBuilder();

                    for (int i = 0; i < args.Length; ++i)
                    {
                        if (0 < builder.Length)
                        {
                            builder.Append(" ");
                        }
                        builder.Append(args[i]);
                    }

                    Trace.WriteLine("Arguments");
                    Trace.WriteLine(builder.ToString());
                }
            }
            catch ( Exception ex )
            {
                // If the listener itself could not be created, this goes only to the other
                // registered listeners.
                Trace.WriteLine(ex, CatError);  // write this into the logfile, if we were able to open it

                if ( throwExceptionOnError )
                {
                    throw ;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// This should be called once from the bottom of your program. Removes this trace listener from the Trace.Listeners collection.
        /// </summary>
        /// <param name="traceName">the name given to the trace listener in Initialize</param>
        public static void Cleanup(string traceName)
        {
            // Lookup is by the listener's Name, which returns the traceName passed to Initialize;
            // a listener of another type with that name is left alone.
            TraceListener listener = Trace.Listeners[traceName] as LogfileTraceListener;
            if ( null != listener )
            {
                Trace.Listeners.Remove(listener);
                listener.Dispose();
            }
        }

        public static LogfileTraceListener ActiveInstance
        {
            get
            {
                // Returns the first LogfileTraceListener in registration order, or null when none
                // is registered.
                int count = Trace.Listeners.Count;
                for ( int i = 0; i < count; ++i )
                {
                    LogfileTraceListener result = Trace.Listeners[i] as LogfileTraceListener;
                    if (null != result)
                    {
                        return result;
                    }
                }

                return null;
            }
        }

        public static void ShowCurrentLog()
        {
            var listener = LogfileTraceListener.ActiveInstance;
            if (null == listener)
            {
                return;
            }

            if (string.IsNullOrEmpty(listener.PathName))
            {
                return;
            }

            if (File.Exists(listener.PathName))
            {
                // UseShellExecute opens the file with whatever application is associated with .log
                // files.
                using ( var proc1 = new Process() )
                {
                    proc1.StartInfo.FileName = listener.PathName;
                    proc1.StartInfo.UseShellExecute = true;
    		        proc1.Start();
                }
            }
        }

        public static void ShowLogFolder()
        {
            var listener = LogfileTraceListener.ActiveInstance;
            if (null == listener)
            {
                return;
            }

            if (string.IsNullOrEmpty(listener.PathName))
            {
                return;
            }

            if (File.Exists(listener.PathName))
            {
                using (var proc1 = new Process())
                {
                    // Opening a folder path through the shell shows it in Explorer.
                    proc1.StartInfo.FileName = Path.GetDirectoryName(listener.PathName);
                    proc1.StartInfo.UseShellExecute = true;
                    proc1.Start();
                }
            }
        }


        /// <summary>
        /// FileMode.Create truncates any existing file at this path. ReadWrite access is needed
        /// because DumpCompressedFile reads the log back through the same stream.
        /// </summary>
        public LogfileTraceListener(string file, string name)
        {
            m_file = file;
            m_name = name;

            // Technically this code will never cause a resource leak, because if the constructor 
            // of StreamWriter throws, it disposes of the stream itself.  But FxCop isn't smart 
            // enough to recognize this, so we have to account for this code.

            FileStream stream = null;

            try
            {
                stream = new FileStream(file, FileMode.Create, FileAccess.ReadWrite);
                this.Writer = new StreamWriter(stream);
                // Clearing the local stops the finally block from disposing a stream the writer
                // now owns.
                stream = null;  // ownership of the stream has passed to the stream writer
            }
            finally
            {
                if ( null != stream )
                {
                    stream.Dispose();
                }
            }
        }

        ~LogfileTraceListener()
        {
            this.Dispose(false);
        }

        protected override void Dispose(bool disposing)
        {
            // The base dispose closes the writer first, so the file is no longer held by this
            // process when it is deleted.
            base.Dispose(disposing);

            // only delete the logfile if we've got an intact managed instance
            if ( disposing )
            {
                try
                {
                    File.Delete( m_file );
                }
                catch
                {
                    // we tried to remove the logfile, but we got an exception, 
                    // probably because some other process is using the file, but
                    // that's okay -- just ignore the exception and continue,
                    // leaving the file where it is
                }
            }
        }

        public string PathName
        {
            get
            {
                return m_file;
            }
        }

        public override string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        public override void WriteLine(string message)
        {
            // Every WriteLine carries a 12-hour timestamp in the invariant culture; Write calls
            // without a line break get none.
            base.Write(DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt ", CultureInfo.InvariantCulture));
            base.WriteLine(message);
        }

        /// <summary>
        /// Generate compressed log file (zip). If the file is too big, the oldest log content will
        /// automatically be cut off.
        /// </summary>
        /// <returns>The path name to the zip file, or null if failed</returns>
        public string DumpCompressedFile()
        {
            // Pending writer output must reach the stream before its Length is read and copied.
            Flush();

            var sw = Writer as StreamWriter;
            if (null == sw)
            {
                return null;
            }

            var stm = sw.BaseStream;

            try
            {
                // The zip sits beside the log with the same base name. ZipArchiveMode.Create fails
                // if that zip already exists, and the IOException branch then returns null.
                var file_name_zip = Path.ChangeExtension(m_file, ".zip");

                using ( var zip = System.IO.Compression.ZipFile.Open(file_name_zip, System.IO.Compression.ZipArchiveMode.Create) )
                {
                    using (var stm2 = zip.CreateEntry(Path.GetFileName(m_file)).Open())
                    {
                        long offset = 0;
                        // Only the newest MAX_LOG_SIZE bytes are kept. For a 1030 MB log, copying
                        // starts about 6 MB in, moved forward to the next line start so no partial
                        // line is included.
                        if (MAX_LOG_SIZE < stm.Length)
                        {
                            offset = SkipToNextLineStart(stm, stm.Length - MAX_LOG_SIZE);
                        }
                        stm.Position = offset;
                        stm.CopyTo(stm2);
                    }
                }

                m_compressedFileGenerated = true;
                return file_name_zip;
            }
            catch (IOException ioe)
            {
                // The log stream is still open here, so this message is also appended to the log
                // itself.
                Trace.WriteLineIf(ts.TraceError, ioe, CatError);
            }
            catch (UnauthorizedAccessException ue)
            {
                Trace.WriteLineIf(ts.TraceDebug, ue, CatError);
            }
            catch (NotSupportedException ne)
            {
                Trace.WriteLineIf(ts.TraceError, ne, CatError);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                // Unexpected exceptions propagate after logging, but the finally block still runs
                // first.
                throw;
            }
            finally
            {
                // The position is always put back at the end, because the copy moved it and later
                // writes must append rather than overwrite.
                stm.Position = stm.Length;
            }

            return null;
        }

        //called only when stream != null
        private static long SkipToNextLineStart(Stream stream, long position)
        {
            stream.Position = position;
            for (; position < stream.Length; position++)
            {
                if (0xa == stream.ReadByte())
                {
                    return position + 1;
                }
            }

            return position;
        }
    }
}
