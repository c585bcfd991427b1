using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A cache of the project's rule results for a run of changes. Rules are worked out as they are read,
    /// so a temporary cache holds nothing and ends with nothing to do.
    /// </summary>
    public static class ProjectRuleCache
    {
        public static IDisposable BeginTemporaryCache()
        {
            return new TemporaryCache();
        }

        private sealed class TemporaryCache : IDisposable
        {
            public void Dispose()
            {
            }
        }
    }
}
