/*
 * Declares an awaitable struct with a nested awaiter implementing both completion-notification
 * interfaces; every awaiter instance shares one static readonly task.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading.Tasks;

namespace Microsoft.Runtime.CompilerServices
{
    public struct YieldAwaitable
    {
        public struct YieldAwaiter : System.Runtime.CompilerServices.ICriticalNotifyCompletion, INotifyCompletion
        {
            private static readonly Task _sharedTask;
        }
    }
}
