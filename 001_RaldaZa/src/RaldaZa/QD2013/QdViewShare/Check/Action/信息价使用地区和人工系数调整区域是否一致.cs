using RaldaZa.QD2013.Model;
namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
	/// <summary>
	/// 信息价使用地区和人工系数调整区域是否一致
	/// </summary>
	[ElementCheckAttribute("信息价使用地区和人工系数调整区域是否一致")]
	public class 信息价使用地区和人工系数调整区域是否一致 : ElementCheck
	{
	}
}
