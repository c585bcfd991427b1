/*
 * A second abstract clipboard helper with the same nested serializable record layout, but with
 * internal static instance fields.
 */
using System;
using System.Diagnostics;

namespace RaldaZa.Framework.Core
{
	public abstract class ClipboardUtils2
	{
		internal static ClipboardUtils2 instance;

		[Serializable]
		public class MyClipTypeInfo : object
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private object value;

			internal static ClipboardUtils2.MyClipTypeInfo instance;

			/// <summary>
			/// Not serialized, so a deserialized record holds null here and carries its type only
			/// through typeName.
			/// </summary>
			[NonSerialized]
			private Type type;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private string typeName;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private int index;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private bool enabled;
		}
	}
}
