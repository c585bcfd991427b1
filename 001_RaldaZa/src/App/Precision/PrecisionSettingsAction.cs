using RaldaZa.QD2013;

namespace App.Precision
{
	/// <summary>
	/// 计算精度
	/// </summary>
	[Cmd("精度设置")]
	internal sealed class PrecisionSettingsAction : AppWorkspaceAction
	{ 
		/// <summary>
		/// Shows the active project's property window (工程属性窗体), whose pages set the precisions.
		/// </summary>
		public override void PerformAction(IAppWorkspace appWorkspace)
		{
			var form = new RaldaZa.QD2013.WorkSpace.输入设置.工程属性窗体 { WorkSpace = appWorkspace.GetActiveDocumentWorkspace() };
			form.Init();
			form.ShowDialog(appWorkspace.AsForm());
		}
	}
}
