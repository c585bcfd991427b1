/*
 * Generic singly linked node holding a value and the next node, both hidden from the debugger
 * display, plus a static sync object.
 */
using System.Diagnostics;

namespace RaldaZa.Framework.Core.Collections
{
	public class SingleListNode<T>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private T value;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SingleListNode<T> next;

		internal static object syncRoot;
	}
}
