/*
 * Marks the workspace's catalog item dirty and tells the catalog browser displayer its state
 * changed, only when an item exists and was clean, so repeated runs send no extra notification; a
 * NullHistory is always returned.
 */
using System;
using RaldaZa.QD2013.费用编辑.Actions.Derived_Actions;
using RaldaZa.QD2013.WorkSpace;
using RaldaZa.Framework;

namespace RaldaZa.QD2013.费用编辑.Actions.Derived_Actions
{
    class SetCatalogStateChanged : GcCatalogViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // 设置包含树形结构文档的界面为脏
            var item = workspace.ModelObject.GetCatalogBrowser().GetCatalogItem();
            if (item != null && item.IsDirty == false)
            {
                item.SetDirty(true);
                workspace.ModelObject.GetCatalogBrowserDisplayer().CatalogStateChanged(EventArgs.Empty);
            }
            return new NullHistory(workspace);
        }
    }
}
