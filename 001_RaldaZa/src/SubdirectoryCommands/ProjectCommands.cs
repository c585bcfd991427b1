using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Reflection.Emit;
namespace ExportCommands2
{

	/// <summary>
	/// DisableAutoSave sits beside Cmd here. Dropping it changes how this command is treated
	/// compared with the other export command, which lacks it.
	/// </summary>
	[global::RaldaZa.QD2013.Cmd("工程.导出业绩备案导则")]
	[global::RaldaZa.QD2013.DisableAutoSave]
	internal sealed class ExportPerformanceGuideCommand : global::RaldaZa.QD2013.DocumentWorkspaceAction
	{
		/// <summary>
		/// A second copy of 工程.导出业绩备案导则: runs the export the program keeps under that name.
		/// </summary>
		public override global::RaldaZa.QD2013.IHistoryMemento PerformAction(global::RaldaZa.QD2013.IDocumentWorkspace workspace)
		{
			return new global::RaldaZa.QD2013.WorkSpace.AppAction.导出业绩备案导则().PerformAction(workspace);
		}
	}
}
namespace ExportCommands
{

	[global::RaldaZa.QD2013.Cmd("工程.导出水务抢修价格包")]
	internal sealed class ExportWaterPriceCommand : global::RaldaZa.QD2013.DocumentWorkspaceAction
	{
		/// <summary>
		/// Writes the project's priced bill (投标报价) as the exchange file of the kind "水务抢修价格包".
		/// </summary>
		public override global::RaldaZa.QD2013.IHistoryMemento PerformAction(global::RaldaZa.QD2013.IDocumentWorkspace workspace)
		{
			new global::RaldaZa.QD2013.WorkSpace.AppAction.BaseFjDzExportAction().ExeExport(workspace, "水务抢修价格包", global::RaldaZa.QD2013.QDBusiness.FjDzType.投标报价);
			return null;
		}
	}
}
namespace ProjectInfoCommands
{

	[global::RaldaZa.QD2013.Cmd("工程.工程信息报告")]
	internal class ProjectReportCommand : global::RaldaZa.QD2013.DocumentWorkspaceAction
	{
		/// <summary>
		/// A second copy of 工程.工程信息报告: runs the report the program keeps under that name.
		/// </summary>
		public override global::RaldaZa.QD2013.IHistoryMemento PerformAction(global::RaldaZa.QD2013.IDocumentWorkspace workspace)
		{
			return new global::RaldaZa.QD2013.WorkSpace.WorkSpaceAction.工程信息报告().PerformAction(workspace);
		}
	}
}
namespace BidHardwareCommands
{

	[global::RaldaZa.QD2013.Cmd("工程.检查投标硬件信息")]
	internal class CheckBidHardwareCommand : global::RaldaZa.QD2013.DocumentWorkspaceAction
	{
		/// <summary>
		/// A second copy of 工程.检查投标硬件信息: runs the check the program keeps under that name.
		/// </summary>
		public override global::RaldaZa.QD2013.IHistoryMemento PerformAction(global::RaldaZa.QD2013.IDocumentWorkspace workspace)
		{
			return new global::RaldaZa.QD2013.WorkSpace.WorkSpaceAction.检查投标硬件信息().PerformAction(workspace);
		}
	}
}
namespace TableCommands
{

	[global::RaldaZa.QD2013.Cmd("工程.表格设置")]
	internal sealed class TableSettingsCommand : global::RaldaZa.QD2013.AppWorkspaceAction
	{
		/// <summary>
		/// GetFocus returns the handle of the window that has keyboard focus on the calling
		/// thread's message queue. It returns zero when that thread has no focused window, so call
		/// it from the UI thread and check for zero.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetFocus")]
		public static extern nint GetFocusedWindow();

		/// <summary>
		/// A second copy of 工程.表格设置: runs the grid layout designer the program keeps under that name.
		/// </summary>
		public override void PerformAction(global::RaldaZa.QD2013.IAppWorkspace appWorkspace)
		{
			new global::RaldaZa.QD2013.WorkSpace.Actions.RunGridLayoutDesigner().PerformAction(appWorkspace);
		}
	}
}
