namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator
{
    /// <summary>Header of the integrator's peak table.</summary>
    public struct PEAK_INFO_HDR
    {
        public int number_of_peaks;
        public double start_time;
        public double end_time;
    }

    /// <summary>One peak as the integrator reports it (times in the signal's x units).</summary>
    public struct PEAK_INFO
    {
        public double start_time;
        public double ret_time;
        public double end_time;
        public double start_height;
        public double ret_height;
        public double end_height;
        public double start_base;
        public double ret_base;
        public double end_base;
        public double area;
        public double width;
        public double symmetry;
        public char start_code;
        public char end_code;
        public int peak_flag;
        public char peak_type;
    }

    /// <summary>A timed event as the integrator reads it.</summary>
    public struct TIMED_EVENT
    {
        public double time;
        public double value;
        public int event_code;
    }
}

namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.std
{
    /// <summary>A vector of doubles in unmanaged memory.</summary>
    public unsafe struct VectorOfDouble
    {
        public double* data;
        public uint size;
    }
}
