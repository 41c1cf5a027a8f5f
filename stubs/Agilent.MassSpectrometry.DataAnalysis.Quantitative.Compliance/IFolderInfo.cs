// Stands in for the quantitative compliance assembly's folder description.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public interface IFolderInfo
    {
        string Name { get; }
        string Path { get; }
        DateTime DateModified { get; }
    }
}
