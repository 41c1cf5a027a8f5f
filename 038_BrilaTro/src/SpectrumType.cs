/*
 * Spectrum kinds; Background is a second spelling equal to BackGround, so both compare equal.
 */
namespace BrilaTro
{
    public enum SpectrumType
    {
        Peak,
        BackGround,
        Deconvoluted,
        Result,
        Sum,
        Background = BackGround
    }
}
