namespace RaldaZa.Framework.Core
{
    using System;
    using System.Collections.Generic;
    using RaldaZa.QD2013.QDCommon;

    /// <summary>
    /// A handler of a command message that carries data to call (a ration, a bill).
    /// </summary>
    public delegate void CommandSubscriber(object sender, EventArgs<InvokeDataObj> e);

    /// <summary>
    /// A message sent through the message center.
    /// </summary>
    public interface IMessage
    {
        string Name { get; }
    }

    /// <summary>
    /// Named messages between the program's views: a view registers, under a message name, the handlers
    /// that take the message.
    /// </summary>
    public static class MessageCenter
    {
        private static readonly Dictionary<string, List<KeyValuePair<object, Delegate>>> receivers = new Dictionary<string, List<KeyValuePair<object, Delegate>>>();

        public static void RegisterToReceiveMessages(string messageName, object receiver, CommandSubscriber handler)
        {
            Register(messageName, receiver, handler);
        }

        public static void RegisterToReceiveMessages(string messageName, object receiver, Action<IMessage> handler)
        {
            Register(messageName, receiver, handler);
        }

        /// <summary>
        /// A receiver registers one handler of each kind per message name; registering again replaces it.
        /// </summary>
        private static void Register(string messageName, object receiver, Delegate handler)
        {
            List<KeyValuePair<object, Delegate>> list;
            if (!receivers.TryGetValue(messageName, out list))
            {
                list = new List<KeyValuePair<object, Delegate>>();
                receivers[messageName] = list;
            }
            list.RemoveAll(x => x.Key == receiver && x.Value.GetType() == handler.GetType());
            list.Add(new KeyValuePair<object, Delegate>(receiver, handler));
        }
    }
}
