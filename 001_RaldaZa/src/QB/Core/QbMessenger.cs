using System;
using System.Collections.Generic;
using System.Linq;

namespace QB.Core
{
    /// <summary>
    /// The commands QB's messenger carries (QbMessenger.Send).
    /// </summary>
    public enum CmdTag
    {
        /// <summary>The report file attached to the evaluation summary's report-only item.</summary>
        EvaluationSummaryItemReportOnlyAttachmentXmlFileCmd,
    }

    /// <summary>
    /// QB's messenger: a message sent under a command tag goes to every receiver registered for
    /// that tag and message type, with the sender; a token, when given, picks the receivers
    /// registered under it.
    /// </summary>
    public sealed class QbMessenger
    {
        private sealed class Receiver
        {
            public CmdTag Tag;
            public object Token;
            public Delegate Action;
        }

        private static readonly QbMessenger instance = new QbMessenger();
        private readonly List<Receiver> receivers = new List<Receiver>();

        public static QbMessenger Instance
        {
            get { return instance; }
        }

        public void Register<T>(CmdTag tag, Action<object, T> action, object token = null)
        {
            lock (this.receivers)
            {
                this.receivers.Add(new Receiver { Tag = tag, Token = token, Action = action });
            }
        }

        public void Send<T>(object sender, T message, CmdTag tag, object token)
        {
            List<Action<object, T>> actions;
            lock (this.receivers)
            {
                actions = this.receivers.Where(r => r.Tag == tag && (token == null || Equals(r.Token, token)))
                    .Select(r => r.Action).OfType<Action<object, T>>().ToList();
            }
            foreach (Action<object, T> action in actions)
            {
                action(sender, message);
            }
        }
    }
}
