namespace Agilent.MassSpectrometry.DataAnalysis.DataAccess
{
    /// <summary>
    /// Receives the progress of the raw-data reader for the facade function that called it: the reader
    /// fills the part of the function's progress between TrackingStart and TrackingEnd.
    /// </summary>
    public class BDAEventSink
    {
        public int TrackingStart { get; private set; }

        public int TrackingEnd { get; private set; }

        /// <summary>Sets the part of the function's progress the reader fills; the progress starts at its start.</summary>
        public void InitializeTrackingProgress(int start, int end, ref int currentProgress)
        {
            TrackingStart = start;
            TrackingEnd = end;
            currentProgress = start;
        }
    }
}
