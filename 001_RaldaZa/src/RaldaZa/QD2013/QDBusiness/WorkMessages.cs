using System.Collections.Generic;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// The messages a running mend or adjustment sends: kept in order and written to the log.
    /// </summary>
    public class WorkMessages
    {
        private readonly List<string> _messages = new List<string>();

        public IList<string> Messages
        {
            get { return _messages; }
        }

        public void SendMessage(string message)
        {
            _messages.Add(message);
            Logger.Info(message);
        }
        /// <summary>
        /// Set when a mend has run over an error in the process (the analysis then shows its list anew).
        /// </summary>
        public bool HasErrorOverProcess { get; set; }
    }
}
