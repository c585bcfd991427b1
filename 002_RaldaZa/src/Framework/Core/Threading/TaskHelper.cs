/*
 * Static helper whose nested generic class keeps a separate static CompletedTask for every T.
 */
using System.Threading.Tasks;

namespace RaldaZa.Framework.Core.Threading
{
    public static class TaskHelper
    {
        private static class CompletedTaskCache<T>
        {
            public static readonly Task<T> CompletedTask;
        }
    }
}
