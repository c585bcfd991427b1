/*
 * Declares how a reflected method becomes a callable object: an IInvokerFactory builds an IInvoker
 * from a MethodInfo, its ParameterInfo array and return type, and the IInvoker takes a target and
 * arguments and returns an object.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace DynamicInvocation
{
    internal class DynamicInvoker
    {
        private object target;
        private bool isResolved;
        private object invoker;
        private static object defaultFactory;
        private interface IInvokerFactory
        {
            IInvoker Create(MethodInfo method, ParameterInfo[] parameters, Type returnType);
        }
        private interface IInvoker
        {
            /// <summary>
            /// With params, Invoke(t, a, b) arrives as new object[] { a, b } and Invoke(t) as an
            /// empty array.
            /// </summary>
            object Invoke(object target, params object[] parameters);
        }
        private class InvokerFactory : IInvokerFactory
        {
            private class ActionInvoker<T> : IInvoker
            {
                public Action<T> Callback;
                private MethodInfo method;
            }
            private class FuncInvoker<TResult> : IInvoker
            {
                public Func<TResult> Producer;
                private MethodInfo method;
            }
        }
    }
}
