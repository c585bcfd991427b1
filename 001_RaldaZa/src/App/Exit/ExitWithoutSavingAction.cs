using RaldaZa.QD2013;

namespace App.Exit
{
	/// <summary>
	/// 不存盘退出
	/// </summary>
	[Cmd("不存盘退出")]
	internal sealed class ExitWithoutSavingAction : AppWorkspaceAction
	{
		/// <summary>
		/// Closes every open project without saving the changes of its data, then the main window.
		/// </summary>
		public override void PerformAction(IAppWorkspace appWorkspace)
		{
			appWorkspace.CloseAndExit(false);
			appWorkspace.Close();
		}
	}
}
