using RaldaZa.QD2013;
using RaldaZa.QD2013.Excel.math;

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
