using System;

namespace BrilaTro
{
    /// <summary>
    /// A rectangle in data units: X1..X2 on the x axis and Y1..Y2 on the y axis (the min/max of a
    /// chromatogram, a zoom area).
    /// </summary>
    public struct DataRect
    {
        public double X1;
        public double Y1;
        public double X2;
        public double Y2;

        public DataRect(double x1, double y1, double x2, double y2)
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;
        }

        public static DataRect Empty => new DataRect();

        public double Left => Math.Min(X1, X2);
        public double Right => Math.Max(X1, X2);
        public double Top => Math.Max(Y1, Y2);
        public double Bottom => Math.Min(Y1, Y2);
        public double Width => Right - Left;
        public double Height => Top - Bottom;

        public bool IsEmpty => Width <= 0 && Height <= 0;

        /// <summary>The rectangle with X1 &lt;= X2 and Y1 &lt;= Y2.</summary>
        public DataRect Normalized => new DataRect(Left, Bottom, Right, Top);

        /// <summary>The rectangle with X1 &lt;= X2; the y values stay as they are.</summary>
        public DataRect NormalizedX => new DataRect(Left, Y1, Right, Y2);

        /// <summary>The x span (e.g. the time range a selection covers).</summary>
        public DataRange XRange => new DataRange(Left, Right);

        public bool Contains(double x, double y) => x >= Left && x <= Right && y >= Bottom && y <= Top;

        public override string ToString() => $"{X1};{Y1};{X2};{Y2}";
    }
}
