using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Parameters.Tests
{
    // A view interface answered by a proxy: members return defaults (the same fake per interface-typed member), events are
    // kept so the test can raise them, and chosen methods answer through Answer.
    internal sealed class FakeView : RealProxy
    {
        private readonly Dictionary<string, object> _members = new Dictionary<string, object>();
        private readonly Dictionary<string, Delegate> _events = new Dictionary<string, Delegate>();

        public FakeView(Type type) : base(type)
        {
        }

        public Func<string, object[], object> Answer { get; set; }

        public static T Create<T>(Func<string, object[], object> answer = null)
        {
            return (T)new FakeView(typeof(T)) { Answer = answer }.GetTransparentProxy();
        }

        public static void Raise(object fake, string eventName, EventArgs args)
        {
            Delegate handler;
            var view = (FakeView)RemotingServices.GetRealProxy(fake);
            if (view._events.TryGetValue(eventName, out handler) && handler != null)
            {
                handler.DynamicInvoke(fake, args);
            }
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            object result = null;
            if (method.Name.StartsWith("add_") || method.Name.StartsWith("remove_"))
            {
                var name = method.Name.Substring(method.Name.IndexOf('_') + 1);
                Delegate current;
                _events.TryGetValue(name, out current);
                _events[name] = method.Name.StartsWith("add_") ? Delegate.Combine(current, (Delegate)call.Args[0]) : Delegate.Remove(current, (Delegate)call.Args[0]);
            }
            else if (method.ReturnType != typeof(void) || Answer != null)
            {
                result = Answer == null ? null : Answer(method.Name, call.Args);
                if (result == null && method.ReturnType.IsValueType && method.ReturnType != typeof(void))
                {
                    result = Activator.CreateInstance(method.ReturnType);
                }
                else if (result == null && method.ReturnType.IsInterface)
                {
                    if (!_members.TryGetValue(method.Name, out result))
                    {
                        result = _members[method.Name] = new FakeView(method.ReturnType).GetTransparentProxy();
                    }
                }
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
