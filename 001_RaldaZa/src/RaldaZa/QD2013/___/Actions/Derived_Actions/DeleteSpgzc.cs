
namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
	/// <summary>
	/// Adds no members. The command 消耗量.删除商品砼组成 binds to XhlViewAction's behaviour.
	/// </summary>
	[Cmd("消耗量.删除商品砼组成")]
	public class DeleteSpgzc : XhlViewAction
	{
	}
}
