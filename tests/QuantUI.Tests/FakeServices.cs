using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace QuantUI.Tests
{
    /// <summary>
    /// An object of interface T whose called members are answered by a table of handlers (member name to result),
    /// standing in for the services that the absent Quant main application hands to its dialogs.
    /// </summary>
    internal sealed class Fake<T> : RealProxy
    {
        private readonly Dictionary<string, Func<object[], object>> m_members;

        private Fake(Dictionary<string, Func<object[], object>> members) : base(typeof(T)) { m_members = members; }

        public static T Create(Dictionary<string, Func<object[], object>> members)
        {
            return (T)new Fake<T>(members).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            string name = call.MethodName.StartsWith("get_") ? call.MethodName.Substring(4) : call.MethodName;
            Func<object[], object> member;
            if (!m_members.TryGetValue(name, out member))
            {
                return new ReturnMessage(new NotSupportedException(typeof(T).Name + "." + name), call);
            }
            return new ReturnMessage(member(call.Args), null, 0, call.LogicalCallContext, call);
        }
    }
}
