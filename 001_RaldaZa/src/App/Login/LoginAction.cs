using RaldaZa.QD2013;

namespace App.Login
{
	/// <summary>
	/// 用户.登录
	/// </summary>
	[Cmd("用户.登录")]
	internal sealed class LoginAction : AppWorkspaceAction
	{ 
	}
}
