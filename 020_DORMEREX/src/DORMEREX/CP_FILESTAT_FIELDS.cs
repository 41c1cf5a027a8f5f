namespace DORMEREX
{
    /// <summary>The slots of the array FILESTAT returns (11 values).</summary>
    internal enum CP_FILESTAT_FIELDS : short
    {
        eMonth = 0,
        eDay,
        eYear,
        eHour,
        eMinute,
        eByteLength,
        eExists,
        eUpdatable,
        eNotReadOnly,
        eExecutable,
        eWriteYear4Digit
    }
}
