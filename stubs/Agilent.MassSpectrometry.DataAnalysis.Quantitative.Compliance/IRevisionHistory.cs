// Stands in for the quantitative compliance assembly's revision history entry of a stored file; the local store keeps no revisions.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public interface IRevisionHistory
    {
        string RevisionNumber { get; }
    }
}
