/*
 * Carries a block of Y values for one 2D trace, with an end time and an optional start time. The
 * constructor stores the array reference as given.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.CyvaVik.RawData
{
    public class WriterAdd2DDataInfo : IWriterAdd2DDataInfo
    {
        public WriterAdd2DDataInfo(string traceId, float? startTime, float endTime, double[] yValues)
        {
            TraceId = traceId;
            StartTime = startTime;
            EndTime = endTime;
            YValues = yValues;
        }

        public WriterAdd2DDataInfo() { }

        /// <summary>
        /// Nullable, so a caller can leave the start time unset, while EndTime is a plain float and
        /// always holds a value.
        /// </summary>
        public float? StartTime { get; set; }
        public float EndTime { get; set; }

        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Required")]
        public double[] YValues { get; set; }
        public string TraceId { get; set; }

        public string Description { get; set; }
    }
}
