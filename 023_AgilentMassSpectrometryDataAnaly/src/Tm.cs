using System;
using System.Diagnostics;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Timing lines for the trace: the calling method's name with "start" or "finish" and the time of day.
    /// </summary>
    internal static class Tm
    {
        public static string Start
        {
            get { return Line("start"); }
        }

        public static string Finish
        {
            get { return Line("finish"); }
        }

        private static string Line(string what)
        {
            var caller = new StackFrame(2).GetMethod();
            string name = caller == null ? string.Empty : caller.DeclaringType.Name + "." + caller.Name;
            return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2:HH:mm:ss.fff}", name, what, DateTime.Now);
        }
    }
}
