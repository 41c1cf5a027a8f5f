/*
 * Immutable pair of unsigned 16-bit coordinates, each from 0 to 65535.
 */
namespace BrilaTro
{
    public readonly struct ShortPoint
    {
        public readonly ushort X;
        public readonly ushort Y;

        public ShortPoint(ushort x, ushort y)
        {
            X = x;
            Y = y;
        }
    }
}
