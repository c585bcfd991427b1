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
namespace ResetCommands
{

	[global::RaldaZa.QD2013.Cmd("目录.重置属性")]
	internal class ResetPropertiesCommand : global::App.CatalogCommands.CatalogCommand
	{
		/// <summary>
		/// Sets the properties (工程属性) of the active catalog back to empty values; the project counts as changed.
		/// </summary>
		public override global::RaldaZa.QD2013.IHistoryMemento PerformAction(global::RaldaZa.QD2013.IDocumentWorkspace workspace)
		{
			global::RaldaZa.QD2013.Model.GcCatalog catalog = GetCatalog(workspace);
			if (catalog == null || catalog.PropItems == null)
				return null;
			foreach (global::RaldaZa.QD2013.Model.GcProp prop in catalog.PropItems)
				prop.Value = "";
			CatalogsChanged(workspace);
			return null;
		}
	}
}
namespace BatchCommands
{

	[global::RaldaZa.QD2013.Cmd("目录.批量设置措施节点")]
	internal class BatchMeasureCommand : global::App.CatalogCommands.CatalogCommand
	{
		/// <summary>
		/// Marks the active catalog and every catalog under it as a measure node (措施节点, IsCsxm).
		/// </summary>
		public override global::RaldaZa.QD2013.IHistoryMemento PerformAction(global::RaldaZa.QD2013.IDocumentWorkspace workspace)
		{
			global::RaldaZa.QD2013.Model.GcCatalog catalog = GetCatalog(workspace);
			if (catalog == null)
				return null;
			catalog.ForEachCatalogs<global::RaldaZa.QD2013.Model.GcCatalog>(c => c.IsCsxm = true, true);
			CatalogsChanged(workspace);
			return null;
		}
	}
}
namespace PowerCommands
{

	[global::RaldaZa.QD2013.Cmd("目录.类电力增加")]
	internal class PowerAddCommand : global::App.CatalogCommands.CatalogCommand
	{
		/// <summary>
		/// Adds a sub-item work (分项工程) named 类电力 as the last one of the unit project the active
		/// catalog belongs to; nothing without a unit project.
		/// </summary>
		public override global::RaldaZa.QD2013.IHistoryMemento PerformAction(global::RaldaZa.QD2013.IDocumentWorkspace workspace)
		{
			global::RaldaZa.QD2013.Model.GcCatalog dwgc = GetCatalog(workspace);
			while (dwgc != null && !(dwgc is global::RaldaZa.QD2013.Model.Dwgc))
				dwgc = GetParentCatalog(workspace, dwgc);
			if (dwgc == null)
				return null;
			global::RaldaZa.QD2013.Model.Fxgc fxgc = ((global::RaldaZa.QD2013.Model.Dwgc)dwgc).NewItem("类电力");
			dwgc.Add(fxgc);
			return AddedCatalog(workspace, fxgc);
		}
	}
}
