/*
 * Defines a delegate and an EventArgs type that carry one message string to event subscribers.
 */
using System;

namespace Agilent.MassSpectrometry
{
    public delegate void MessageChangeEventHandler(object sender, MessageChangeEventArgs e);

    public class MessageChangeEventArgs : EventArgs
    {
        public MessageChangeEventArgs(string strMessage) { m_strMessage = strMessage; }
        public string m_strMessage;
    }
}
