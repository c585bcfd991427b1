/*
 * Three match-key choices; each later value drops the last field named in the one before, going
 * from five fields to three.
 */
namespace RaldaZa.QD2013.材料汇总
{
	public enum MatchField
	{
		NameSpecUnitQtyPrice = 0,
		NameSpecUnitQty = 1,
		NameSpecUnit = 2
	}
}
