/*
 * Appends the summary features picked in a UserWorkFeaturesAppend dialog to the texts of the
 * selected feature rows. For each selected row whose XMBH cell holds an XmItem, every item of that
 * XmItem found in SelectedTzItems triggers InsertTextTz on the row's own feature. InsertTextTz
 * splices the texts of matching items in after their type names and adds the 数据值 item's text. When
 * the item has more than one feature, it also derives two fee figures from the next 数据值 amount and
 * the rates in the parent's QDLJ field. The tree edits run between SetMemento.BeginUpdate and
 * EndUpdate, and the command returns null.
 */
using RaldaZa.QD2013.Actions;
using RaldaZa.QD2013.工作特征.Actions;
using RaldaZa.QD2013.工作特征.Actions.Derived_Actions;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工作特征.Actions.Derived_Actions
{
    [Cmd("工作特征.批量追加")]
    public class BatchAppendTzAction : WorkFeaturesViewAction
    {
        /// <summary>
        /// The XmItem of the row being processed. InsertTextTz reads it for the fee rates, so it is
        /// set before each call.
        /// </summary>
        XmItem CurSelectedXmItem { get; set; }

        public string SelectedText { get; set; }

        /// <summary>
        /// Filled from the dialog's picks. It is cleared first so that picks from an earlier run
        /// don't carry over.
        /// </summary>
        public List<XmTzItem> SelectedTzItems { get; } = new List<XmTzItem>();
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {

            CheckTreeList();
            //得到要追加的已选择汇总特征
            var appendSelect = new UserWorkFeaturesAppend();
            if (appendSelect.ShowDialog() == DialogResult.OK)
            {
                SelectedText = appendSelect.SelectedText;
                SelectedTzItems.Clear();
                if (appendSelect.SelectedTzItems != null)
                {
                    SelectedTzItems.AddRange(appendSelect.SelectedTzItems);
                }
            }


            // BeginUpdate and EndUpdate bracket all the row edits below, and the tree is fully
            // expanded afterwards.
            SetMemento.BeginUpdate(OperatingTreeList);

            for (int i = 0; i < OperatingTreeList.Selection.Length; i++)
            {
                TreeListNode nt = OperatingTreeList.Selection[i];
                var exl = nt.GetValue("XMBH") as XmItem;
                if (exl == null) continue;

                CurSelectedXmItem = exl;
                //判断选中的特征是否已经存在
                for (var index = 0; index < exl.Count; index++)
                {
                    //如果存在那么执行插入操作
                    if (SelectedTzItems != null && SelectedTzItems.Contains(exl[index]))
                    {
                        // InsertTextTz runs once per matching item, so a row's text is extended
                        // once for each picked feature its item contains.
                        InsertTextTz(exl, (XmTzItem)nt.Tag);
                    }
                }
            }
            SetMemento.EndUpdate(OperatingTreeList);
            StaticMethod.RecursiveExpand(OperatingTreeList.View.RootNode, true);

            return null;
        }

        #region 根据选择汇总进行合并

        void InsertTextTz(XmItem xmItem, XmTzItem tzx)
        {
            //已选中项目
            var sjzItem = SelectedTzItems.Find(o => o.Type == XmTzItemType.数据值.ToString());
            if (sjzItem == null) return;
            // Collects the items whose type name appears in the 数据值 text, ordered by where that
            // name first appears, last first. For example, the text "A…B…" puts B's item before
            // A's.
            var replaceItems = xmItem.FindAll(o => sjzItem.Text.Contains(o.Type));
            var orderedReplaceItems = replaceItems.OrderByDescending(x => sjzItem.Text.IndexOf(x.Type)).ToList();

            var replaceTextCount = 0;

            foreach (var tzItem in orderedReplaceItems)
            {
                replaceTextCount++;
                // A 项目名称 row gets none of the type texts, though the counter still advances.
                if (tzx.Type == XmTzItemType.项目名称.ToString())
                {
                    continue;
                }

                // A 数据值-typed item is used only when it is the last one in the ordered list.
                if (tzItem.Type == XmTzItemType.数据值.ToString() && replaceTextCount != orderedReplaceItems.Count)
                {
                    continue;
                }

                // The item's text is inserted right after the first occurrence of its type name in
                // the row text. A type name that is not in the row text is skipped.
                int beginIndex = tzx.Text.IndexOf(tzItem.Type);
                if (beginIndex != -1)
                {
                    int insertIndex = beginIndex + tzItem.Type.Length;
                    tzx.Text = tzx.Text.Insert(insertIndex, tzItem.Text);
                }
            }

            //加入数据项
            int sjzIndex = tzx.Text.IndexOf(XmTzItemType.数据值.ToString());
            // The 数据值 feature's own text goes after the row's first 数据值.
            if (sjzIndex != -1) tzx.Text = tzx.Text.Insert(sjzIndex + XmTzItemType.数据值.ToString().Length, sjzItem.Text);
            // 数据值 is three characters long, so +3 lands just after the first 数据值 in the picked
            // text. Once that text holds 数据值数据值, no further copy is added.
            if (!sjzItem.Text.Contains(XmTzItemType.数据值.ToString() + XmTzItemType.数据值.ToString()))
                sjzItem.Text = sjzItem.Text.Insert(sjzItem.Text.IndexOf(XmTzItemType.数据值.ToString()) + 3, XmTzItemType.数据值.ToString());

            // The fee figures are computed only when the current item holds more than one feature.
            if (CurSelectedXmItem.Count > 1)
            {
                var listXmItem = CurSelectedXmItem.FindAll(m =>
                    m.Type == XmTzItemType.数据值.ToString() || m.Type == XmTzItemType.数据值_无特殊删除与替换.ToString());
                var tzxIndex = CurSelectedXmItem.IndexOf(tzx);
                // Finds the first 数据值 or 数据值_无特殊删除与替换 feature placed after the row's feature in
                // the item's order. If the row's feature is absent (IndexOf gives -1), it is
                // simply the first such feature.
                var xmTzItem = listXmItem.Find(c => CurSelectedXmItem.IndexOf(c) > tzxIndex);
                if (xmTzItem != null)
                {
                    string je = xmTzItem.InnerText;
                    string zjfBl = string.Empty;
                    // QDLJ is split on '_'. The third part gives the 直接费 rate and the fourth part
                    // the other rate, and each falls back to the StaticMethod default when
                    // missing. For example, "x_y_30_20" gives "30" and "20".
                    string qdlj = CurSelectedXmItem.Parent.GetFieldValue(XmItem.FieldName.QDLJ);
                    string[] qdljSplit = qdlj.Split('_');
                    if (qdljSplit.Length > 2)
                    {
                        zjfBl = qdljSplit[2];
                    }
                    else
                    {
                        zjfBl = StaticMethod.QFBH_ZJF.ToString();
                    }
                    string ljfBl = string.Empty;
                    if (qdljSplit.Length > 3)
                    {
                        ljfBl = qdljSplit[3];
                    }
                    else
                    {
                        ljfBl = StaticMethod.QFBH_ljf.ToString();
                    }
                    int zjfNum = 0;
                    int ljfNum = 0;
                    try
                    {
                        zjfNum = Convert.ToInt32(zjfBl);
                        ljfNum = Convert.ToInt32(ljfBl);
                    }
                    catch (Exception ex)
                    {

                        // Any rate that is not an integer ends the command with this message.
                        throw new Exception("请检查清单类型中的取费类别！");
                    }
                    // Computes amount × 0.01 × rate × 0.001. For je "1000" and rate 30, that is 10
                    // × 0.03 = 0.3, formatted with StaticMethod.QDGCL_XXWS. decimal.Parse throws
                    // on a non-numeric amount.
                    var zjf = ((decimal.Parse(je)) * 0.01m * (zjfNum * 0.001m)).ToString(StaticMethod.QDGCL_XXWS);
                    var ljf = ((decimal.Parse(je)) * 0.01m * (ljfNum * 0.001m)).ToString(StaticMethod.QDGCL_XXWS);
                    // The results go into the replace-list items typed 直接费 and 取费专业. If no such
                    // item exists, its figure is dropped. These changes come after the row text
                    // was already built above.
                    var zjfItem = replaceItems.Find(c => c.Type == XmTzItemType.直接费.ToString());
                    if (zjfItem != null) zjfItem.Text = zjf;
                    var ljfItem = replaceItems.Find(c => c.Type == XmTzItemType.取费专业.ToString());
                    if (ljfItem != null) ljfItem.Text = ljf;
                }
            }
        }
        #endregion
    }
}
