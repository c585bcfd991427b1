using RaldaZa.QD2013;
using RaldaZa.QD2013.Main;

namespace App.Login
{
	/// <summary>
	/// 用户.登录
	/// </summary>
	[Cmd("用户.登录")]
	internal sealed class LoginAction : AppWorkspaceAction
	{
		/// <summary>
		/// Asks for a user name and password in the program's sign-in dialog (the lock's user sign-in
		/// decides), then shows who is signed in.
		/// </summary>
		public override void PerformAction(IAppWorkspace appWorkspace)
		{
			ClientService.Instance.Login();
			(appWorkspace as AppWorkspace)?.InitUserInfo();
		}
	}
}
