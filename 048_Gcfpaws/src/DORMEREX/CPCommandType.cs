namespace DORMEREX
{
    /// <summary>
    /// Registration numbers of the TIC overload: its steering parameter is the third argument
    /// (the file object), and it takes three arguments (range, variable name, file object).
    /// </summary>
    internal enum CPCommandType : ushort
    {
        OP_RANGESTEP = 3,
        TIC_EXTENDED_VER_SUBCMDS = 3
    }
}
