// Stands in for the quantitative compliance assembly's folder description record.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public class FolderInfo : IFolderInfo
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public DateTime DateModified { get; set; }
    }
}
