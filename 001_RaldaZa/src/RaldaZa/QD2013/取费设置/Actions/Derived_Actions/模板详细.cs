/*
 * Hands the store's template details to the view. Only when SzInfo is "工程造价咨询企业" does a workspace
 * action refresh the template display and column22 of the focused fee row and return a memento;
 * otherwise it returns null.
 */
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.取费设置.Actions.Derived_Actions
{
    /// <summary>
    /// 模板详细命令
    /// </summary>
    [Cmd("取费设置.模板详细")]
    public class 模板详细 : FeeConfigViewAction
    {
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="workspace">当前工作空间</param>
        /// <returns>历史备忘</returns>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            DocumentView.templeteInfo = Store.TempleteInfo;  //将当前窗体获取的模板详细信息传到组价设置列表里
            return workspace.DoAction(work =>
            {
                if (Store.SzInfo == "工程造价咨询企业")

                {
                    Store.RefreshMBShow();

                    // The editor is closed before column22 is redrawn.
                    ZhfyTreeList.CloseEditor();
                    DocumentView.RefreshRowCellValue(ZhfyTreeList, ZhfyTreeList.FocusedNode, "column22");
                    return Store.CreateMemento();
                }
                return null;
            });
        }
    }
}
