
/*
 * Command 消耗量.保存到补充材料库; it adds no members to XhlViewAction.
 */
namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
	[Cmd("消耗量.保存到补充材料库")]
	public class 保存到补充材料库 : XhlViewAction
	{
	}
}
