using System;

namespace RaldaZa.Framework.Progress
{
    /// <summary>
    /// Gathers notices from named sources.
    /// </summary>
    public interface INotifyGather
    {
        /// <summary>
        /// Adds a source with its priority and the count of notices it starts with; a source added
        /// again is replaced.
        /// </summary>
        void AddSource(String sourceName, int priority, int count, bool enabled);
    }
}
