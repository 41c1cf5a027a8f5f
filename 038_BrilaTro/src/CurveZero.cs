/*
 * Three ways a curve can treat its zero point; Ignore is zero and so the default.
 */
namespace BrilaTro
{
    public enum CurveZero
    {
        Ignore,
        Include,
        Force
    }
}
