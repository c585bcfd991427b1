/*
 * Attribute for properties and fields that may appear several times on one member and is not
 * inherited.
 */
using System;

namespace RaldaZa.Framework.Core
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
	public class TreeInternalNodeAttribute : Attribute
	{
		private static TreeInternalNodeAttribute instance;
	}
}
