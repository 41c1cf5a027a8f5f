// Stands in for the data-system attribute that marks a message enum member with its severity (shared BaseCommon assembly).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class MessageTypeAttribute : Attribute
    {
        public MessageTypeAttribute(UserMessageType messageType)
        {
            MessageType = messageType;
        }

        public UserMessageType MessageType { get; private set; }
    }
}
