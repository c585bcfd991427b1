using System;
using System.Reflection;

namespace RaldaZa.Framework.Core
{
	public partial class WeakAction<TArgs>
	{
		/// <summary>
		/// The action to call: the static one, or the method bound to its target while the target
		/// lives; null once the target was collected.
		/// </summary>
		private Action<TArgs> GetAction()
		{
			if (this.isStatic)
			{
				return this.staticAction;
			}
			object target = this.targetReference == null ? null : this.targetReference.Target;
			if (target == null)
			{
				return null;
			}
			return (Action<TArgs>)Delegate.CreateDelegate(typeof(Action<TArgs>), target, (MethodInfo)this.method);
		}
	}
}
