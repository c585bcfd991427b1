using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDLock;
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
		/// <summary>
		/// Empties the value of every property (工程属性) of the active project's active catalog, the
		/// counterpart of 工程属性.一键填写. A lock command (CheckDog): nothing without the lock.
		/// </summary>
		public override void PerformAction(IAppWorkspace appWorkspace)
		{
			IDocumentWorkspace workspace = appWorkspace.ActiveDocumentWorkspace;
			if (!LockUse.Instance.CheckAvailable() || workspace == null || workspace.Document == null)
				return;
			GcCatalog catalog = workspace.ActiveCatalog ?? workspace.Document;
			if (catalog.PropItems != null)
				foreach (GcProp prop in catalog.PropItems)
					prop.Value = "";
			workspace.Document.DirtyFlags.DocDataChanged = true;
			workspace.RefreshView();
		}
	}
}
