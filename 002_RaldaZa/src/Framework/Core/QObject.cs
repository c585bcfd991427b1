/*
 * Serializable object with an owner and a static CheckOpenPwdHandler that takes an IRcCryptInfo
 * and returns a bool.
 */
using System;
using RaldaZa.Framework.Common.SystemLayer;
using RaldaZa.Framework.Core.Base;
using RaldaZa.Framework.Core.Collections;
using RaldaZa.Framework.Core.NORDAVEL;
using RaldaZa.Framework.ExceptionStore;
using RaldaZa.Framework.Serialization;

namespace RaldaZa.Framework.Core
{
	[Serializable]
	public partial class QObject : IGetOwner, ISetOwner, ISerializerAop
	{
		/// <summary>
		/// Excluded from serialization, so a deserialized object has no owner until one is set
		/// again.
		/// </summary>
		[NonSerialized]
		private object owner;

		[NonSerialized]
		public static Func<IRcCryptInfo, bool> CheckOpenPwdHandler;

		private static QObject instance;
	}
}
