using RaldaZa.CommonLib;
using RaldaZa.QD2013.Business;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
	/// <summary>
	/// 主要材料单价小于控制价15%
	/// </summary>
	[ElementCheckAttribute("主要材料单价小于控制价15%")]
	public class 主要材料单价小于控制价百分之15 : ElementCheck
	{
	}
}
