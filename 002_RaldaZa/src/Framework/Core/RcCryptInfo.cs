/*
 * Serializable IRcCryptInfo record holding a name, a password string, an int password type and an
 * info string. The debugger attributes keep these values out of watch windows, but they do not
 * change what gets serialized.
 */
using System;
using System.Diagnostics;
using RaldaZa.Framework.Common.SystemLayer;
using RaldaZa.Framework.Core.NORDAVEL;
using RaldaZa.Framework.Serialization;

namespace RaldaZa.Framework.Core
{
	[Serializable]
	public partial class RcCryptInfo : IRcCryptInfo
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string name;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string pwd;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int pwdType;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string info;

		internal static RcCryptInfo instance;
	}
}
