/*
 * Names two tree link directions: LEFT_CHILD is 0 and RIGHT_SIBLING follows as 1.
 */
using DORMEREX;
using System.Windows.Forms;
using System.IO;
using CommandProcessorEx.Properties;

namespace CommandProcessorEx
{
    #region './DORMEREX/Command Processor/Application Directory Code';
    enum TreeDirections
    {
        LEFT_CHILD = 0, RIGHT_SIBLING
    };
    #endregion Application Directory Code';
}
