
namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
	/// <summary>
	/// Adds no members. The command 消耗量.更新商砼价格 binds to XhlViewAction's behaviour.
	/// </summary>
	[Cmd("消耗量.更新商砼价格")]
	public class 更新商砼价格 : XhlViewAction
	{
	}
}
