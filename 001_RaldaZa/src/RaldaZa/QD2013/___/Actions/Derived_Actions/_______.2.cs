
namespace RaldaZa.QD2013.消耗量.Actions.Derived_Actions
{
	/// <summary>
	/// Adds no members. The command 消耗量.替换项目工料机 binds to XhlViewAction's behaviour.
	/// </summary>
	[Cmd("消耗量.替换项目工料机")]
	public class 替换项目工料机 : XhlViewAction
	{
	}
}
