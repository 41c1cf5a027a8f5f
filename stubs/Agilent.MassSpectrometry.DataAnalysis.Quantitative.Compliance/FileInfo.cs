// Stands in for the quantitative compliance assembly's file description record.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public class FileInfo : IFileInfo
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public DateTime? DateCreated { get; set; }
        public DateTime? DateUploaded { get; set; }
        public DateTime DateModified { get; set; }
        public ulong Size { get; set; }
        public long Length { get { return (long)Size; } }
    }
}
