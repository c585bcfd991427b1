using RaldaZa.QD2013;
using DevExpress.Spreadsheet;
using RaldaZa.QD2013.Excel.Core;

namespace App.ProjectProps
{
	/// <summary>
	/// 工程属性.一键清除
	/// </summary>
	[Cmd("工程属性.一键清除")]
	[CheckDog()]
	internal sealed class ClearProjectPropertiesAction : AppWorkspaceAction
	{ 
	}
}
