namespace BrilaTro
{
    /// <summary>
    /// A width and height in data units (the smallest range a plot may zoom to).
    /// </summary>
    public struct DataSize
    {
        public double Width;
        public double Height;

        public DataSize(double width, double height)
        {
            Width = width;
            Height = height;
        }
    }
}
