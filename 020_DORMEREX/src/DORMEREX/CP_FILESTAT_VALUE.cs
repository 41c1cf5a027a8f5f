namespace DORMEREX
{
    /// <summary>The values FILESTAT puts in its flag slots.</summary>
    internal enum CP_FILESTAT_VALUE
    {
        eV_FALSE = 0,
        eV_TRUE = 1,
        eV_DIRECTORY = 2
    }
}
