/*
 * Unit dimensions; Unknown is zero and so the default.
 */
namespace BrilaTro
{
    public enum UnitsDimension
    {
        Unknown,
        Weight,
        Volume
    }
}
