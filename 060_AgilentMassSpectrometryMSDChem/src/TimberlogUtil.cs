using System.Diagnostics;

namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>Writes diagnostic text to the trace log (the listeners the program configures).</summary>
    public static class TimberlogUtil
    {
        public static void TraceLog(string text)
        {
            Trace.WriteLine(text);
        }
    }
}
