namespace BrilaTro
{
    /// <summary>
    /// Text drawn beside each peak; None shows no label.
    /// </summary>
    public enum PeakLabels
    {
        None,
        Name,
        Compound,
        RT,
        RI,
        Response,
        RespPercent,
        Area,
        Height,
        Amount,
        SimpleArea,
        // The other spellings the callers use; equal names share one value.
        CompoundName = Compound, RetentionTime = RT, Ri = RI
    }
}
