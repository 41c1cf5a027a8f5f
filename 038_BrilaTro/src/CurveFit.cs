/*
 * Curve fit choices; Average is zero, so it is the default value of an unset field.
 */
namespace BrilaTro
{
    public enum CurveFit
    {
        Average,
        Linear,
        Quadratic
    }
}
