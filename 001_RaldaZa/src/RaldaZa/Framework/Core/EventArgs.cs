/*
 * Generic EventArgs carrying one typed argument, which is exposed read-only through Arg1.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
namespace RaldaZa.Framework.Core
{
	[Serializable]
	[ComVisible(true)]
	public class EventArgs<TArg> : EventArgs
	{
		private TArg arg1;

		public TArg Arg1
		{
			[MethodImpl(MethodImplOptions.NoInlining   )]
			get
			{
				return this.arg1;
			}
		}
	}
}
