using System;
namespace Agilent.MassSpectrometry.MSDChem
{
    public enum CPCommandLaunchSource : int
    {
        /// <summary>
        /// -1 marks an unset source. The other values count on from 0.
        /// </summary>
        None = -1,
        Menu,
        Button,
        Commandline,
        Remoting
    }

    public enum CPCommandStyle : ushort
    {
        CP_OLDSTYLEPARAMS = 0,
        CP_NEWSTYLEPARAMS = 1,
        CP_OVERLOADABLE = 2,
        CP_LONGARGS_ONLY = 3,
        CP_SUBSTITUTABLE = 4,
        // Spellings the plug-ins use for new-style (typed argument) commands.
        cpCSShowDialog = CP_NEWSTYLEPARAMS,
        BRACKET = CP_NEWSTYLEPARAMS,
        Gears = CP_NEWSTYLEPARAMS,
        CP_HIDDEN = CP_NEWSTYLEPARAMS,
        WHEN = CP_NEWSTYLEPARAMS,
        CPCOMMAND_STYLE_EXCLUSIVE = CP_NEWSTYLEPARAMS,
    }

    /// <summary>
    /// Bit flags that are meant to be combined. Example: CP_LOG_ON | CP_LOG_ERRS = 0x8004.
    /// </summary>
    [Flags]
    public enum CPLogFlags : ushort
    {
        CP_LOG_ON = 1 << 15, //0x8000,
        CP_LOG_CMDS = 1 << 0, //0x0001,
        CP_LOG_MSGS = 1 << 1, //0x0002,
        CP_LOG_ERRS = 1 << 2, //0x0004,
        CP_LOG_INFO = 1 << 3 //0x0008
    }

    /// <summary>
    /// The values are implicit, from 0 upward, so inserting a member renumbers every member after
    /// it.
    /// </summary>
    public enum CPMDIChildOpCodes : int
    {
        Create,
        Minimize,
        Restore,
        Destroy,
        Reposition,
        FindWindow,
        FindID,
        CreateHidden,
        Show,
        Hide,
        Maximize,
        // The names the data-analysis module uses.
        CPMDIChildCreate = Create, CPMDIChildMove = Reposition, CPMDIChildUpdate = Show,
        CP_MDICHILD_MINIMIZE = Minimize, CP_MDICHILD_RESTORE = Restore, CP_MDICHILD_MAXIMIZE = Maximize
    };

    public enum CPMainWindowOpCodes : int
    {
        Close,
        Minimize,
        Maximize,
        Restore,
        Reposition,
        CPMW_CLOSE = Close
    };

    public enum CPMatchCode : ushort
    {
        CPMAIN_NOTCMDMAC = 0,
        CPMAIN_COMMAND = 1,
        CPMAIN_MACRO = 2
    };

    public enum CPMessageType : ushort
    {
        /// <summary>
        /// The numbers are not contiguous. Casts from raw values must use 0 or 9.
        /// </summary>
        MT_INFO = 0,
        MT_FORCEINFO = 9,
        // Spellings the plug-ins use for an ordinary message (shown when echo is on).
        CP_MESSAGE_NORMAL = MT_INFO, Status = MT_INFO, MT_FILE = MT_INFO, MessageNormal = MT_INFO,
        CPMSGTYPE_PRINT = MT_INFO, CPMSGTYPE_TEXT = MT_INFO, CP_MSG_NORMAL = MT_INFO, MSG_NORMAL = MT_INFO,
        Normal = MT_INFO, Progress = MT_INFO, StatusMessage = MT_INFO, cpmtInfo = MT_INFO, eMoResult = MT_INFO,
        eMoStat = MT_INFO, CPINFO = MT_INFO, CPMSG_NORMAL = MT_INFO, CPMSG_STATUS = MT_INFO, CPMT_PROGRESS = MT_INFO,
        CP_MSG_OBJ = MT_INFO, INFORMATION = MT_INFO, INFO_MSG = MT_INFO, Info = MT_INFO, Information = MT_INFO,
        MSG_NONE = MT_INFO, Message = MT_INFO, MsgGeneralInfo = MT_INFO, STATUS_MSG = MT_INFO, kTextMessage = MT_INFO
    }

    public enum InterruptAction : ushort
    {
        None = 0,
        StopExecution,
        AsynchronousVariableAssignment
    }

    public enum CPNextAction : ushort
    {
        /// <summary>
        /// Tells the step loop what a finished command continuation wants done next.
        /// </summary>
        NO_CMD_TO_DO = 0,         // no running command's continution want to run in step method queue
        NEXT_MACRO_LINE = 1,      // a running command's continution wants to get a CMD line from the macro buffer. 
        ASYCHRONOUS_VARIABLE_ASSIGNMENT = 2, // a running command's continution wants to run an 
                                             // asyn subexpression parsing.
        ONERROR_BUFFER = 3,        // a running command's continution finished, OnError actions are 
                                   // found. call move the on-error actions to be the macro buffer.
        UNTRAPPED_ERROR = 4,
        DAISY_CHAIN_COMMAND = 5
    }
}
