/*
 * Part of QObject; the owner is excluded from serialization, so a deserialized object starts with
 * it null, and the static password-check hook is shared process-wide.
 */
using System;
using RaldaZa.Framework.Serialization;

namespace RaldaZa.Framework.Core
{
	[Serializable]
	public partial class QObject : ISetOwner, IGetOwner, ISerializerAop
	{
		[NonSerialized]
		private object owner;

		[NonSerialized]
		public static Func<IRcCryptInfo, bool> CheckOpenPwdHandler;
	}
}
