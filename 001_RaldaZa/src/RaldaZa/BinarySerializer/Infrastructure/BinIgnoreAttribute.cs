/*
 * Marker attribute for fields and properties; it holds no data, so only its presence on a member
 * counts.
 */
using System;
using System.Runtime.CompilerServices;

namespace RaldaZa.BinarySerializer.Infrastructure
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class BinIgnoreAttribute : Attribute
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BinIgnoreAttribute()
		{
		}
	}
}
