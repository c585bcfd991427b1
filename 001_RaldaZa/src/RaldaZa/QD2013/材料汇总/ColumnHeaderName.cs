/*
 * Enumerates column header kinds; the Description attributes hold "|"-separated header texts for
 * four of the members.
 */
using System.ComponentModel;

namespace RaldaZa.QD2013.材料汇总
{
	public enum ColumnHeaderName
	{
		未知 = 0,
		序号 = 1,
		[Description("名称|材料名称")]
		名称 = 2,
		单位 = 3,
		[Description("数量|工程量")]
		数量 = 4,
		[Description("基准价|基准单价")]
		基准价 = 5,
		风险 = 6,
		控制价 = 7,
		[Description("金额|合计|合价")]
		金额 = 8
	}
}
