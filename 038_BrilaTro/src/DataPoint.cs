namespace BrilaTro
{
    /// <summary>
    /// One x/y point of a chromatogram or spectrum.
    /// </summary>
    public struct DataPoint
    {
        public double X;
        public double Y;

        public DataPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public override string ToString() => $"{X};{Y}";
    }
}
