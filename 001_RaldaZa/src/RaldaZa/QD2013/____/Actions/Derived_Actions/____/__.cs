using System.Linq;
using System.Windows.Forms;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions.综合单价
{
    /// <summary>
    /// 复制命令
    /// </summary>
    [Cmd("取费设置.复制")]
    public class 复制  : FeeConfigViewAction
    {
        /// <summary>
        /// 执行：焦点费用（有子费用的也是）以粘帖所读的一行（费用代码、名称、计算基础、费率，以制表符分开）放到剪贴板上；
        /// 工程不变（无历史）。焦点不是费用（为费用列表）时不做什么
        /// </summary>
        /// <param name="workspace">当前工作空间</param>
        /// <returns>历史备忘</returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return workspace.DoAction(work =>
            {
                Element focused;
                FyItem item = ZhfyTreeList.FocusedNode != null && Store.ElementMap.TryGetValue(ZhfyTreeList.FocusedNode.GetDisplayValue(ZhfyTreeList.Columns["column_6"]).ToStr(), out focused) ? focused as FyItem : null;
                if (item != null)
                    Clipboard.SetText(string.Join("\t", item.费用代码, item.MC, item.Jsjg, item.FL.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                return null;
            });
        }
    }
}
