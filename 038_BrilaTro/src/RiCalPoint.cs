namespace BrilaTro
{
    /// <summary>
    /// One retention time / retention index pair of an RI calibration (RiCalPoints).
    /// </summary>
    public class RiCalPoint
    {
        public double Ri { get; set; }
        public double Rt { get; set; }

        public RiCalPoint()
        {
        }

        public RiCalPoint(double ri, double rt)
        {
            Ri = ri;
            Rt = rt;
        }
    }
}
