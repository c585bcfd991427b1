/*
 * Declares two structs named like the platform's async builders: the non-generic one wraps a
 * generic builder over wcG02FAHZxWRURGupZk, and the generic one keeps a state machine, its task
 * and a TaskCompletionSource.
 */
using System.Security.Permissions;
using System.Runtime.Versioning;
using System.Diagnostics.Contracts;
using System.Threading.Tasks;
using IJTsHmAgW3wvqYO2uGG;
using Dawd7MAEVKZKpQm9pXA;
using GYSdwvAusCMqOM27jwk;

namespace System.Runtime.CompilerServices
{
    public struct AsyncTaskMethodBuilder : OhuiyqA1i4rY5IWJKAm
    {
        private static readonly TaskCompletionSource<wcG02FAHZxWRURGupZk> SharedCompletion2;
        private AsyncTaskMethodBuilder<wcG02FAHZxWRURGupZk> builder;
    }
    public struct AsyncTaskMethodBuilder<TResult> : OhuiyqA1i4rY5IWJKAm
    {
        /// <summary>
        /// As a static field of a generic type, SharedCompletion exists once per closed TResult,
        /// such as one for int and one for string.
        /// </summary>
        internal static readonly TaskCompletionSource<TResult> SharedCompletion;
        private l7gi99ADOXxdUbMZuLG stateMachine;
        private Task<TResult> task;
        private TaskCompletionSource<TResult> completion;
    }
}
