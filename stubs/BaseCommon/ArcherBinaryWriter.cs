// Stands in for the data-system writer of a binary data file (shared BaseCommon assembly): on creation it writes
// the standard file header (int file type, 64 checksum bytes, int file version), then it is a BinaryWriter.
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class ArcherBinaryWriter : BinaryWriter
    {
        private const int ChecksumBytes = 64;

        public ArcherBinaryWriter(ref FileStream stream, FileType fileType, int fileVersion)
            : base(stream)
        {
            Write((int)fileType);
            Write(new byte[ChecksumBytes]);
            Write(fileVersion);
        }
    }
}
