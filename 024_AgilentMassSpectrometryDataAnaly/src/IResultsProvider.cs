using Agilent.MassSpectrometry.DataAnalysis.Interfaces;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A real time notification delegate which indicates a result has been added or removed.
    /// </summary>
    /// <param name="changedResult">the affected result</param>
    /// <param name="wasAdded">indicates that notification was triggered because the result was added</param>
    public delegate void ResultChangeNotifyDelegate(IResult changedResult, bool wasAdded);
}
