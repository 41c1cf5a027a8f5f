namespace BrilaTro
{
    /// <summary>
    /// A factor per axis (the zoom scale of a plot drag: 1 keeps an axis as it is).
    /// </summary>
    public struct DataVector
    {
        public double X;
        public double Y;

        public DataVector(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
