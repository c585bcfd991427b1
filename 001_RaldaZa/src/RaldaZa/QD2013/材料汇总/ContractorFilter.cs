/*
 * Enumerates two contractor filter values, 0 and 1; 0 is the default.
 */
namespace RaldaZa.QD2013.材料汇总
{
	public enum ContractorFilter
	{
		所有 = 0,
		未匹配成功的主要材料和设备 = 1
	}
}
