using RaldaZa.QD2013;

namespace App.Exit
{
	/// <summary>
	/// 不存盘退出
	/// </summary>
	[Cmd("不存盘退出")]
	internal sealed class ExitWithoutSavingAction : AppWorkspaceAction
	{ 
	}
}
