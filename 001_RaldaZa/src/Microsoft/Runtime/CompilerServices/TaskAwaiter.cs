/*
 * Declares a generic awaiter struct implementing both completion-notification interfaces, holding
 * the awaited Task<TResult> as its only, readonly field.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading.Tasks;

namespace Microsoft.Runtime.CompilerServices
{
    public struct TaskAwaiter<TResult> : INotifyCompletion, System.Runtime.CompilerServices.ICriticalNotifyCompletion
    {
        private readonly Task<TResult> _task;
    }
}
