/*
 * Holds two enumerations whose FIRST and LAST members bracket their ranges. A loop can run from
 * FIRST up to, but not including, LAST.
 */
using System.Windows.Forms;
using System.Net.Sockets;
using CommandProcessorEx.Properties;

namespace DORMEREX
{
    #region './DORMEREX/Command Processor Enumerations';
    /// <summary>
    /// STDFNCHK_FIRST shares value 0 with STDFNCHK_VAR, and STDFNCHK_LAST (11) lies one past
    /// STDFNCHK_STRAR (10).
    /// </summary>
    enum CheckOptions
    {
        STDFNCHK_FIRST = 0,
        STDFNCHK_VAR = STDFNCHK_FIRST,
        STDFNCHK_MAC = 1,
        STDFNCHK_CMD = 2,
        STDFNCHK_FUN = 3,
        STDFNCHK_SCALAR = 4,
        STDFNCHK_STRING = 5,
        STDFNCHK_RANGE = 6,
        STDFNCHK_ARRAY = 7,
        STDFNCHK_MATRIX = 8,
        STDFNCHK_MENU = 9,
        STDFNCHK_STRAR = 10,
        STDFNCHK_LAST = 11
    };
    /// <summary>
    /// The values start at 2, not 0. KWD_FOR and KWD_FIRST share 2, and KWD_LAST (7) lies one past
    /// KWD_AS (6).
    /// </summary>
    enum OpenKeywords
    {
        KWD_FIRST = 2,
        KWD_FOR = KWD_FIRST,
        KWD_APPEND = 3,
        KWD_INPUT = 4,
        KWD_OUTPUT = 5,
        KWD_AS = 6,
        KWD_LAST = 7,
    };
    #endregion Command Processor Enumerations';
}
