using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.工程量.右键菜单窗体;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    /// <summary>
    /// 自定义清单合并 (the bill menu's 合并 > 自定义清单合并): opens the bill merge window (清单合并窗体) for the focused
    /// bill item; it lists the project's bill items of the same code, and 合并 merges the marked ones into the first.
    /// </summary>
    [Cmd("工程量.自定义清单合并")]
    public class 自定义清单合并 : FbfxViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            if (GetView(workspace) == null) return null;
            XmItem item = SelectItem;
            if (item == null || !(item.Parent is GcCatalog)) return null;
            using (var form = new 清单合并窗体 { Workspace = workspace, CurXmItem = item })
            {
                form.Init();
                form.ShowDialog();
            }
            return null;
        }
    }
}
