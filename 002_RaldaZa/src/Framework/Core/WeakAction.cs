/*
 * Generic handler holder: a WeakReference to the target along with its method, a direct action, a
 * removal callback and a static flag.
 */
using System;
using System.Reflection;

namespace RaldaZa.Framework.Core
{
	public class WeakAction<TArgs>
	{
		private WeakReference target;

		private System.Reflection.MethodBase method;

		private Action<TArgs> action;

		private Action<Action<TArgs>> removeHandler;

		private bool isStatic;

		private static object syncRoot;
	}
}
