using RaldaZa.QD2013;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.FeatureImport
{
	/// <summary>
	/// 目录.清单特征文本转列表
	/// </summary>
	[Cmd("目录.清单特征文本转列表")]
	internal class FeatureTextToListAction : CatalogCommand
	{ 
		/// <summary>
		/// The bill items of the active catalog and the catalogs under it whose features are kept as
		/// text (XmTz.UseText) get them as a list again: the list is rebuilt from the text
		/// (XmTz.ReBuildByText) and shown instead of it.
		/// </summary>
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			GetCatalog(workspace).ForEachXmItems(xmItem =>
			{
				RaldaZa.QD2013.Model.XmTz features = xmItem.XmTz;
				if (features != null && features.UseText)
				{
					features.ReBuildByText(features.Text);
					features.UseText = false;
				}
			}, true, true);
			CatalogsChanged(workspace);
			return null;
		}
	}
}
