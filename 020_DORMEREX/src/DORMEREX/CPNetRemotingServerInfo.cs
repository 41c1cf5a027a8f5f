namespace DORMEREX.Remoting
{
    /// <summary>
    /// A link to another command processor's remoting server: its DDE
    /// interface, and whether executes on it run without waiting.
    /// </summary>
    public class CPNetRemotingServerInfo
    {
        public CPNetRemotingServerInfo(string strServiceObjectName, ICPDDE serverInterface, bool bAsynchronousExecute)
        {
            ServerInterface = serverInterface;
            AsynchronousExecute = bAsynchronousExecute;
        }

        public ICPDDE ServerInterface { get; private set; }
        public bool AsynchronousExecute { get; private set; }
    }
}
