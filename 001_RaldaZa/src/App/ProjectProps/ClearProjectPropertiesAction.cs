using RaldaZa.QD2013;
using DevExpress.Spreadsheet;
using RaldaZa.QD2013.Runtime;
using RaldaZa.QD2013.ModelControls.Project;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Excel.Select;
using RaldaZa.QD2013.ModelControls.Global;
using RaldaZa.QD2013.ModelControls.GC;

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
