/*
 * Names four parts, PartOne to PartFour, numbered zero to three.
 */
namespace RaldaZa.Framework.Core.Common
{
	public enum CombGuidSplitPartType
	{
		PartOne,
		PartTwo,
		PartThree,
		PartFour
	}
}
