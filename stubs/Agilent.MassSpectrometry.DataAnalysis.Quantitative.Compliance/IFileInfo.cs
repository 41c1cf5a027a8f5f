// Stands in for the quantitative compliance assembly's file description.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public interface IFileInfo : Agilent.MassSpectrometry.DataAnalysis.Quantitative.IFileInfo
    {
        new string Name { get; }
        string Path { get; }
        DateTime? DateCreated { get; }
        DateTime? DateUploaded { get; }
        DateTime DateModified { get; }
        ulong Size { get; }
    }
}
