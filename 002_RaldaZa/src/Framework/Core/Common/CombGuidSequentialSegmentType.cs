/*
 * Two segment kinds: Guid is zero and Comb is one.
 */
using System;

namespace RaldaZa.Framework.Core.Common
{
	public enum CombGuidSequentialSegmentType
	{
		Guid,
		Comb
	}
}
