using RaldaZa.QD2013;

namespace App.Precision
{
	/// <summary>
	/// 计算精度
	/// </summary>
	[Cmd("精度设置")]
	internal sealed class PrecisionSettingsAction : AppWorkspaceAction
	{ 
	}
}
