/*
 * An immutable two-dimensional point of doubles with value-based equality, usable with == and as a
 * hash key.
 */
using System;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Math
{
    public struct MathPoint
    {
        private readonly double x;
        private readonly double y;

        public MathPoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public double X => x;

        public double Y => y;

        public static bool operator == (MathPoint mathPoint1, MathPoint mathPoint2)
        {
            return mathPoint1.Equals(mathPoint2);
        }

        public static bool operator != (MathPoint mathPoint1, MathPoint mathPoint2)
        {
            return !mathPoint1.Equals(mathPoint2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            return (obj is MathPoint) && Equals((MathPoint)obj);
        }

        public bool Equals(MathPoint other)
        {
            // object.Equals boxes each double and defers to Double.Equals, so two NaN coordinates
            // count as equal, unlike double's == operator.
            return object.Equals(x, other.x) && object.Equals(y, other.y);
        }

        public override int GetHashCode()
        {
            // XOR makes swapped coordinates collide, e.g. (1,2) and (2,1) share a hash.
            return x.GetHashCode() ^ y.GetHashCode();
        }
    }
}
