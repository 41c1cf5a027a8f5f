/*
 * Defines the kinds of node a menu entry can take; MNU_NULL is zero, so a default-initialized
 * value means no kind.
 */
using System.Windows.Forms;
using System.Windows.Controls;
using DORMEREX;
using static DORMEREX.CommandProcessorEx;
using System.Windows;
using Microsoft.Win32;
using System.Security;
using CommandProcessorEx.Properties;

namespace CommandProcessorEx
{
    enum MenuNodeTypes
    {
        MNU_NULL = 0, MNU_POPUP, MNU_SEPARATOR, MNU_CMDITEM,
        MNU_VARASSIGN, MNU_ABORT, MNU_MDI
    };
}
