/*
 * Selects which value a lineup heat map shows; None is zero and so the default.
 */
namespace BrilaTro
{
    public enum LineupHeatMapField
    {
        None,
        FidArea,
        FidAmount,
        Area,
        Amount,
        Match,
        BatchMatch
    }
}
