/*
 * Wraps a base Peak with a second location and a settable area, and presents it through IIsotope:
 * MZ comes from Location, Abundance and MaxHeight both from Intensity, and the time, width,
 * quality and 3D-signal members have no value (NaN or null).
 */
namespace BasicTypes
{
    using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

    public class Peak2D : Peak, IIsotope
    {
        private double m_alternativeLocation = 0.0;
        private float m_area = 0.0f;
        public Peak2D() : base() { }
        /// <summary>
        /// Area is not set by either constructor and starts at 0; the parameterless constructor
        /// also leaves AlternativeLocation at 0.0.
        /// </summary>
        public Peak2D(double loc, double alternativeLocation, float height, Peak.Tag errorCode = Peak.Tag.Normal) : base(loc, height, errorCode) 
        {
            this.m_alternativeLocation = alternativeLocation;
        }
        public float Area
        {
 	        get { return this.m_area; }
            set { this.m_area = value; }
        }
        public double AlternativeLocation { get { return this.m_alternativeLocation; } }
        /// <summary>
        /// Writes the base field directly and leaves AlternativeLocation unchanged.
        /// </summary>
        public void SetLocation(double value) { this._locationInSpectrum = value; }

        #region IIsotope Members

        /// <summary>
        /// NaN never equals itself, so callers must test with double.IsNaN, not ==.
        /// </summary>
        double IIsotope.RetentionTime
        {
            get { return double.NaN; }
        }

        double IIsotope.RetentionTimePeakWidth
        {
            get { return double.NaN; }
        }

        double IIsotope.MZ
        {
            get { return this.Location; }
        }

        double IIsotope.Abundance
        {
            get { return this.Intensity; }
        }

        double IIsotope.MaxHeight
        {
            get { return this.Intensity; }
        }

        ISignal3D[] IIsotope.Signal3Ds
        {
            // Null rather than an empty array, so callers must check before iterating.
            get { return null; }
        }

        float IIsotope.QualityScore
        {
            get { return float.NaN; }
        }

        #endregion

    }
}
