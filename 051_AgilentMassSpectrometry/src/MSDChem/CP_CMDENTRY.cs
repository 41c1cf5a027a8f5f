using System;
using System.Collections.Generic;


namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// this method/structure is for tracking a CommandProcessor overloaded command instance
    /// </summary>
    public class CP_OVERL_CMD_INSTANCE
    {
        /// <summary>
        /// Each overload is told apart by argList and tied to its installing client, which is the
        /// key used when a client unregisters.
        /// </summary>
        public CP_COMMANDHANDLER handlerMethod;
        public CCpClient cpClientInstallingThisCommandInstance;
        public Type[] argList;
    }

    /// <summary>
    /// this method/structure is for tracking a CommandProcessor command
    /// </summary>
    public class CP_CMDENTRY
    {
        /// <summary>
        /// Commands are overloadable unless a command sets this field otherwise.
        /// </summary>
        public CPCommandStyle commandStyle = CPCommandStyle.CP_OVERLOADABLE;
        public string name;
        public CP_OLDCOMMANDHANDLER parseYourOwnParametersCommandHandler;
        public ushort steeringParameterNumber;
        public string defaultSteeringParameter;
        /// <summary>
        /// The CCmdList removal methods drop the whole command when this list becomes empty.
        /// </summary>
        public List<CP_OVERL_CMD_INSTANCE> overloadedCommandInstances;
    }
}
