
/*
 * Command 消耗量.Excel导入; it adds no members to XhlViewAction.
 */
namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
	[Cmd("消耗量.Excel导入")]
	public class Excel导入 : XhlViewAction
	{
	}
}
