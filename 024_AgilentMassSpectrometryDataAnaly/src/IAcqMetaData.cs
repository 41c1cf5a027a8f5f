namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// Interface to time-series data for various instrumnet and analysis attributes captured
    /// during data acquisition.
    /// </summary>
    public interface IAcqMetaData : IUnitsConverter {
        /// <summary>
        /// the number of points in this collection
        /// </summary>
        int Count { get; }

        /// <summary>
        /// sets the metadata arrays
        /// </summary>
        /// <param name="rt">an array of rt values</param>
        /// <param name="bpm">an array of bpm values</param>
        /// <param name="pointCount">the number of points to use (this could be fewer
        /// than the arrays actually contain, which is a sure bet since they're probably
        /// instrument arrays and extend beyond the range of the data.</param>
        void SetData( double[] rt, double[] bpm, int pointCount );
        /// <summary>
        /// sets the rt at the specified point
        /// </summary>
        /// <param name="index">the index</param>
        /// <param name="rt">rt value</param>
        void SetRT(int index, double rt);
        /// <summary>
        /// sets the bpm at the specified point
        /// </summary>
        /// <param name="index">the index</param>
        /// <param name="bpMz">bpm value</param>
        void SetBPM( int index, double bpMz);
        /// <summary>
        /// gets the rt at the specified index.
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>the RT value at the specified point</returns>
        double GetRT(int index);
        /// <summary>
        /// gets the BPM value at the specified index.
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>the BPM value at the specified point</returns>
        double GetBPM(int index);
        /// <summary>
        /// interpolates the retention time value for a given BPM value
        /// </summary>
        /// <param name="rtUnit"></param>
        /// <param name="rtValue">the time value</param>
        /// <returns>the BPM value at the specified time (in minutes)</returns>
        double FindBPM( DataUnit rtUnit, double rtValue);
        /// <summary>
        /// gets the index of the closest retention time value to the specified value.
        /// If there is no closer value or there are no time values earlier in the sequence 
        /// specified time value, the index number 0 (the first element) is returned.  If
        /// there are no values within the range established by the specified time,
        /// the number of points in the series (Count) is returned.
        /// </summary>
        /// <param name="rt">the reference retention time</param>
        /// <returns>the index closest to the specified time</returns>
        int GetClosestIndexAtRT(double rt);
    }
}
