using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.工程量.右键菜单窗体;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    /// <summary>
    /// 清单自定义分类 (the bill menu's 分类 > 清单自定义分类): opens the classification window (清单分类窗体) over the
    /// bill view's selected bill items; its 分 类 moves the first of them into the catalog picked in the tree, as
    /// one undo step.
    /// </summary>
    [Cmd("工程量.清单自定义分类")]
    public class 清单自定义分类 : FbfxViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (GetView(workspace) == null) return null;
            List<XmItem> items = SelectedXmItems.Where(item => item.Parent is GcCatalog).ToList();
            if (items.Count == 0) return null;
            using (var form = new 清单分类窗体 { Workspace = workspace, QdItems = items })
            {
                form.Init();
                form.ShowDialog();
            }
            return null;
        }
    }
}
