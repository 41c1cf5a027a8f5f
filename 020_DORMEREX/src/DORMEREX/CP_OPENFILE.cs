using System;
using System.IO;
using System.Text;

namespace DORMEREX
{
    /// <summary>
    /// A file opened by the OPEN command under a file number: a reader when opened for input,
    /// a writer when opened for output or append.
    /// </summary>
    internal class CP_OPENFILE : IDisposable
    {
        public StreamReader Reader { get; private set; }
        public StreamWriter Writer { get; private set; }
        public int Flags { get; private set; }

        public CP_OPENFILE(FileAccess access, int flags, FileStream stream, Encoding encoding)
        {
            Flags = flags;
            if (access == FileAccess.Read)
            {
                Reader = new StreamReader(stream, encoding, true);
            }
            else
            {
                Writer = new StreamWriter(stream, encoding);
            }
        }

        public void Dispose()
        {
            if (Reader != null)
            {
                Reader.Dispose();
                Reader = null;
            }
            if (Writer != null)
            {
                Writer.Dispose();
                Writer = null;
            }
        }
    }
}
