/*
 * Declares an awaitable struct wrapping a nested awaiter; the awaiter keeps the awaited task and
 * whether its continuation should resume on the captured context.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading.Tasks;

namespace Microsoft.Runtime.CompilerServices
{
    public struct ConfiguredTaskAwaitable
    {
        private readonly ConfiguredTaskAwaiter _awaiter;

        public struct ConfiguredTaskAwaiter : INotifyCompletion, System.Runtime.CompilerServices.ICriticalNotifyCompletion
        {
            private readonly Task _task;

            private readonly bool _continueOnCapturedContext;
        }
    }
}
