/*
 * Holds a handler either as a weak target reference plus a method, or as a static delegate, with
 * an optional dispatcher.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace RaldaZa.Framework.Core
{
	public partial class WeakAction<TArgs>
	{
		private WeakReference targetReference;

		private MethodBase method;

		private Action<TArgs> staticAction;

		private Action<Action<TArgs>> dispatcher;

		private bool isStatic;

		public bool IsAlive
		{
			[MethodImpl(MethodImplOptions.NoInlining   )]
			get
			{
				Action<TArgs> hnd = this.GetAction();
				// Alive exactly when GetAction returns a non-null delegate.
				return hnd != null;
			}
		}
	}
}
