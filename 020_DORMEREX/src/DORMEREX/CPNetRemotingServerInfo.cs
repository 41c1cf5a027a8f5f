namespace DORMEREX.Remoting
{
    /// <summary>
    /// A link to another command processor's remoting server: its object name, its DDE
    /// interface, and whether executes on it run without waiting.
    /// </summary>
    public class CPNetRemotingServerInfo
    {
        public CPNetRemotingServerInfo(string strServiceObjectName, ICPDDE serverInterface, bool bAsynchronousExecute)
        {
            ServiceObjectName = strServiceObjectName;
            ServerInterface = serverInterface;
            AsynchronousExecute = bAsynchronousExecute;
        }

        public string ServiceObjectName { get; private set; }
        public ICPDDE ServerInterface { get; private set; }
        public bool AsynchronousExecute { get; private set; }
    }
}
