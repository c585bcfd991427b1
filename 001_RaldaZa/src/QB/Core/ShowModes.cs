/*
 * Enums that choose All, Fx or Cs display, and comparison with or without BH.
 */
namespace QB.Core
{
	public enum MajorItemShowMode
	{
		All,
		Fx,
		Cs
	}

	public enum MajorMaterialCompareMode
	{
		Normal,
		WithoutBH
	}

	public enum QdShowMode
	{
		All,
		Fx,
		Cs
	}
}
