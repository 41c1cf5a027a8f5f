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

        /// <summary>The rectangle spanned by two points (a drag from point1 to point2).</summary>
        public DataRect(DataPoint point1, DataPoint point2) : this(point1.X, point1.Y, point2.X, point2.Y)
        {
        }

        public static DataRect Empty => new DataRect();

        public DataPoint DataPoint1
        {
            get => new DataPoint(X1, Y1);
            set { X1 = value.X; Y1 = value.Y; }
        }

        public DataPoint DataPoint2
        {
            get => new DataPoint(X2, Y2);
            set { X2 = value.X; Y2 = value.Y; }
        }

        /// <summary>All four values 0 (a default rectangle that was never set).</summary>
        public bool IsZeroAndEmpty => X1 == 0 && X2 == 0 && Y1 == 0 && Y2 == 0;

        public double Left => Math.Min(X1, X2);
        public double Right => Math.Max(X1, X2);
        public double Top => Math.Max(Y1, Y2);
        public double Bottom => Math.Min(Y1, Y2);
        public double Width => Right - Left;
        public double Height => Top - Bottom;

        public bool IsEmpty => Width <= 0 && Height <= 0;

        /// <summary>The rectangle with X1 &lt;= X2 and Y1 &lt;= Y2.</summary>
        public DataRect Normalized() => new DataRect(Left, Bottom, Right, Top);

        /// <summary>The rectangle with X1 &lt;= X2; each y stays with its x (a line from point 1 to point 2).</summary>
        public DataRect NormalizedX() => X1 <= X2 ? this : new DataRect(X2, Y2, X1, Y1);

        public void Offset(double dx, double dy)
        {
            X1 += dx;
            X2 += dx;
            Y1 += dy;
            Y2 += dy;
        }

        /// <summary>
        /// Scales the rectangle about center by scale (0.5 halves the width). A result narrower or
        /// lower than minSize is held at minSize about the same center.
        /// </summary>
        public void Multiply(DataPoint center, DataVector scale, DataSize minSize)
        {
            var sx = Width * scale.X < minSize.Width && Width > 0 ? minSize.Width / Width : scale.X;
            var sy = Height * scale.Y < minSize.Height && Height > 0 ? minSize.Height / Height : scale.Y;
            X1 = center.X + (X1 - center.X) * sx;
            X2 = center.X + (X2 - center.X) * sx;
            Y1 = center.Y + (Y1 - center.Y) * sy;
            Y2 = center.Y + (Y2 - center.Y) * sy;
        }

        /// <summary>The x span (e.g. the time range a selection covers).</summary>
        public DataRange XRange => new DataRange(Left, Right);

        public bool Contains(double x, double y) => x >= Left && x <= Right && y >= Bottom && y <= Top;

        public override string ToString() => $"{X1};{Y1};{X2};{Y2}";
    }
}
