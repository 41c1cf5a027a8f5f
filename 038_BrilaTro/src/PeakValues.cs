namespace BrilaTro
{
    /// <summary>
    /// One peak as an integrator or deconvolution returns it: apex time, area, height, width, the
    /// begin/end points on the signal and on the baseline, and optionally its spectrum and shape.
    /// </summary>
    public class PeakValues
    {
        public double Rt { get; set; }
        public double Area { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }

        public double BeginX { get; set; }
        public double EndX { get; set; }
        public double BeginY { get; set; }
        public double EndY { get; set; }

        /// <summary>Baseline values at BeginX and EndX.</summary>
        public double BeginBl { get; set; }
        public double EndBl { get; set; }

        public bool Deconvoluted { get; set; }

        public string SpectrumBase64 { get; set; }
        public string ChromatogramBase64 { get; set; }

        /// <summary>True when the two peaks share part of their BeginX..EndX span.</summary>
        public bool Overlap(PeakValues other) => other != null && BeginX < other.EndX && other.BeginX < EndX;

        public override string ToString() => $"Rt={Rt} Area={Area} Height={Height} [{BeginX}..{EndX}]";
    }
}
