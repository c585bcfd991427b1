/*
 * Four format kinds, Guid and Comb, each plain or 32-digit, numbered zero to three.
 */
using System;

namespace RaldaZa.Framework.Core.Common
{
	public enum CombGuidFormatStringType
	{
		Guid,
		Guid32Digits,
		Comb,
		Comb32Digits
	}
}
