/*
 * Names the source of a FID-normalized area; Unknown is zero, the default for an unset value.
 */
namespace BrilaTro
{
    public enum FidNormalizedAreaSource
    {
        Unknown,
        FID,
        Normalized,
        Estimated,
        TIC
    }
}
