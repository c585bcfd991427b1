/*
 * Replaces text in the descriptions and values of every selected feature row, using the find text,
 * replace text and match mode from a TextReplaceForm. GetSelectObj only acts as a gate: it needs a
 * selection whose first row carries an XmItem. Rows that aren't features, and features of type
 * 项目编码, 计量单位 or 工程数量, are left alone. An exception on one row skips just that row, and the command
 * returns null.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.工作特征.Actions;
using RaldaZa.QD2013.工作特征.Actions.Derived_Actions;
using RaldaZa.UIControl;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Windows.Forms;
using RaldaZa.QD2013;

namespace RaldaZa.QD2013.工作特征.Actions.Derived_Actions
{
    [Cmd("工作特征.批量替换")]
    public class BatchReplaceTextAction : WorkFeaturesViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            CheckTreeList();
            TreeListNode node;
            GcKeyValueList<XmTzItem> list;
            XmTzItem selectItem;
            if (!GetSelectObj(out node, out list, out selectItem))
            {
                return null;
            }
            TextReplaceForm replaceForm = new TextReplaceForm();
            if (replaceForm.ShowDialog() == DialogResult.OK)
            {
                string llFind = replaceForm.txtFind.Text;
                string llReplace = replaceForm.txtReplace.Text;
                ReplaceType llReplaceType = replaceForm.Rt;
                // An empty find text returns before BeginUpdate, so no update is left open.
                if (string.IsNullOrEmpty(llFind))
                {
                    return null;
                }
                SetMemento.BeginUpdate(OperatingTreeList);
                for (int i = 0; i < OperatingTreeList.Selection.Length; i++)
                {
                    TreeListNode nt = OperatingTreeList.Selection[i];
                    try
                    {

                        // selectItem is reassigned for each row; the value GetSelectObj gave it is
                        // not read.
                        selectItem = nt.Tag as XmTzItem;
                        if (selectItem == null)
                        {
                            continue;
                        }
                        if (selectItem.Type == XmTzItemType.项目编码.ToString() || selectItem.Type == XmTzItemType.计量单位.ToString() || selectItem.Type == XmTzItemType.工程数量.ToString())
                        {
                            continue;
                        }
                        //设置替换处理
                        SetReplaceHandle(nt, selectItem, llFind, llReplace, llReplaceType);
                    }
                    catch
                    {

                        continue;
                    }
                }
                SetMemento.EndUpdate(OperatingTreeList);
                // After EndUpdate, the whole tree is expanded again.
                StaticMethod.RecursiveExpand(OperatingTreeList.View.RootNode, true);
            }
            return null;
        }

    }


}
