/*
 * Registers named progress-notification sources, each with a priority, count and enabled flag, in
 * a dictionary guarded by a lock.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.Framework.Progress
{
    public class NotifyGather : INotifyGather
    {
        private class NotifySource
        {
            public int Priority;
            public int Count;
            public bool Enabled;
        }

        private readonly Dictionary<String, NotifySource> _sources = new Dictionary<String, NotifySource>();

        public void AddSource(String sourceName, int priority, int count, bool enabled)
        {
            lock (_sources)
            {
                // The indexer replaces an existing entry with the same name instead of throwing; a
                // null name throws ArgumentNullException.
                _sources[sourceName] = new NotifySource { Priority = priority, Count = count, Enabled = enabled };
            }
        }
    }
}
