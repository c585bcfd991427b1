/*
 * Lets the user pick XmItem rows and a ratio for adjusting their composite unit price, then hands
 * both back to the caller. The caller sets WorkSpace and TargetRate, calls Init, and reads
 * TargetRate and SelectedQdList once the dialog closes with OK. Init fills the rows through
 * BandQdList and restores the saved control states while _init is above zero, so UpdateFrm skips
 * its recalculation. SaveAdjustConfig writes those states back in the same order. While the dialog
 * is open, checkbox and ratio changes go to UpdateFrm, which recomputes the ratio from amounts
 * stored in the checked items' elements.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    public partial class 清单综合单价反算窗体 : Form
    {
        /// <summary>
        /// Holds the depth of Init calls in progress. While it is above zero, UpdateFrm returns at
        /// once, so restoring saved states does not rewrite the ratio.
        /// </summary>
        private int _init;

        public IDocumentWorkspace WorkSpace
        {
            get;set;
        }
        /// <summary>
        /// Init reads it to seed the ratio box, and btnOK_Click writes it from the box. The caller
        /// passes a starting ratio in and reads the chosen one back.
        /// </summary>
        public double TargetRate
        {
            get;set;
        }
        /// <summary>
        /// btnOK_Click sets it to the items of the checked rows. tbSkipRange_TextChanged also
        /// rebuilds it whenever the skip text changes.
        /// </summary>
        public List<XmItem> SelectedQdList
        {
            get;
            set;
        }
        /// <summary>
        /// Gives each row's Tag as an XmItem, in row order, checked or not; a row whose Tag is not
        /// an XmItem yields null. The list is built anew on each read, so changing it does not
        /// touch the rows.
        /// </summary>
        List<XmItem> QdList
        {
            get
            {
                return lstQds.Items.Cast<ListViewItem>().Select(qdItem => qdItem.Tag as XmItem).ToList();
            }
        }
        public 清单综合单价反算窗体()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Call this only after WorkSpace and TargetRate are set, because BandQdList and the ratio
        /// box read them.
        /// </summary>
        public void Init()
        {
            CadLayerControlHelper.Instance.SetControlShield(WorkSpace, this);
            _init++;
            try
            {
                // BandQdList runs before the saved scope buttons are restored, so the rows come
                // from whichever scope button is checked at this point: rbtProject, as set in the
                // designer.
                BandQdList();
                //加载历史页面设置
                var arr = StringEncrypter.Decompress(Config.Instance.ReadString("GCLB-綜Table-Forms-清单综合单价反算", "JsPage", "False|False|False|False|False|False|False|False|False|False|False|False|False|")).Split('|');
                // The stored text is split on '|': the first 13 fields parse as bools and the 14th
                // is the skip text. Field 0 is never read, and a field that is neither True nor
                // False makes bool.Parse throw.
                var bl = arr.Take(13).Select(f => bool.Parse(f)).ToList();
                ckbFbfx.Checked = bl[1];
                rbtProject.Checked = bl[2];
                rbtCurDw.Checked = bl[3];
                rbtCurFx.Checked = bl[4];
                rbtCurQdItem.Checked = bl[5];
                ckbDjcs.Checked = bl[6];
               // Truncates to two decimals: a TargetRate of 0.987 gives (int)98.7 = 98, so the box
               // shows 0.98. The range boxes restored after this line raise
               // ckbRange_CheckedChanged when their state changes, which sets the box to 100 while
               // ckbDjcs is checked.
               nudKzjdjRate.Value = (int)(TargetRate * 100) * 0.01M;
                ckbZC.Checked = bl[7];
                ckbCL.Checked = bl[8];
                ckbRG.Checked = bl[9];
                ckbJX.Checked = bl[10];
                ckbSB.Checked = bl[11];
                ckbSkip.Checked = bl[12];
                // Setting a different text raises tbSkipRange_TextChanged, which has no _init
                // check, so its skip check runs here too.
                tbSkipRange.Text=arr[13];
            }
            finally
            {
                _init--;
            }
        }

        #region 页面方法

        private void btnSelectAllItems_Click(object sender, EventArgs e)
        {
            SelectAll(lstQds, true);
        }
        private void btnUnselectAllItems_Click(object sender, EventArgs e)
        {
            SelectAll(lstQds, false);
        }
        /// <summary>
        /// Changes only check marks; the highlighted selection stays as it is.
        /// </summary>
        private void SelectAll(ListView listView, bool b)
        {
            foreach (ListViewItem listViewItem in listView.Items)
            {
                listViewItem.Checked = b;
            }
        }
        private void btnReverseSelect_Click(object sender, EventArgs e)
        {
            ReverseSelect(lstQds);
        }
        private void ReverseSelect(ListView listView)
        {
            foreach (ListViewItem listViewItem in listView.Items)
            {
                listViewItem.Checked = !listViewItem.Checked;
            }
        }
        /// <summary>
        /// On Enter (char 13), highlights every row whose name column contains the trimmed text.
        /// Rows already highlighted stay so, no check mark changes, and an empty filter matches
        /// every row.
        /// </summary>
        private void txtFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                var filer = txtFilter.Text.Trim();
                foreach (ListViewItem item in lstQds.Items)
                {
                    if (item.SubItems[2].Text.Contains(filer))
                        item.Selected = true;
                }
            }
        }
        /// <summary>
        /// Rows are sorted by SortCode, and none is checked except the item picked in the
        /// current-row case.
        /// </summary>
        private void BandQdList()
        {
            var wd = new StyleBox(WorkSpace);
            lstQds.Items.Clear();
            var list = new List<XmItem>();
            XmItem checkedItem = null;
            // Keeps an item when it is IsDzdw or its ItemSetId is absent from FilterBaseItem, and
            // drops any item whose ItemId is already listed. An item reached by both child walks
            // therefore appears once.
            void Add(XmItem x)
            {
                if ((x.IsDzdw || !wd.FilterBaseItem.Any(b => b.ItemSetId == x.ItemSetId)) && !list.Any(a => a.ItemId == x.ItemId))
                    list.Add(x);
            }
            if (rbtProject.Checked)
            {
                foreach (XmItem item in wd.GetProject().GetAllChildeQdItem())
                {
                    Add(item);
                }
                foreach (XmItem item in wd.GetProject().GetAllChildeFbfxs())
                {
                    Add(item);
                }
            }
            else if (rbtCurDw.Checked)
            {
                foreach (XmItem item in wd.GetCurTreeNode().GetAllChildeQdItem())
                {
                    Add(item);
                }
                foreach (XmItem item in wd.GetCurTreeNode().GetAllChildeFbfxs())
                {
                    Add(item);
                }
            }
            else if (rbtCurFx.Checked)
            {
                var item = wd.GetCurFxGridItem();
                if (item.ItemType == "分部分项")
                    foreach (XmItem xmItem in item.GetAllChildeFbfxs())
                    {
                        Add(xmItem);
                    }
                else if (item.ItemType == "清单综合单价")
                    foreach (XmItem xmItem in item.GetAllChildeQdItem())
                    {
                        Add(xmItem);
                    }
                else
                {
                    // For a current row of neither type, its parent is taken when the parent has
                    // one of the two types, otherwise the row itself. That item is also the one
                    // checked when the rows are built.
                    var itemParent = item.ParentXm != null && new[] { "分部分项", "清单综合单价" }.Contains(item.ParentXm.ItemType) ? item.ParentXm : item;
                    Add(itemParent);
                    checkedItem = itemParent;
                }
            }
            else if (rbtCurQdItem.Checked)
            {
                var item = wd.GetCurFxGridItem();
                // The list is still empty here, so a current item whose type is not 行 is added
                // alone. A 行 item brings in the items from its GetAllChildeQdItem instead.
                if (wd.GetCurFxGridItem().ItemType != "行" && !list.Contains(item))
                    Add(item);
                else
                    foreach (XmItem xmItem in item.GetAllChildeQdItem())
                    {
                        Add(xmItem);
                    }
            }
            else if (rbtCurDx.Checked)
            {
                var cur_dx = wd.GetCurTreeNode().GetDx();
                // When GetDx returns nothing, the list stays empty.
                if (cur_dx != null)
                    foreach (var child in cur_dx.GetAllChildeQdItem())
                    {
                        Add(child);
                    }
            }
            foreach (var xmItem in list.OrderBy(x => x.SortCode))
            {
                // The first column is blank because it only carries the check box. Tag keeps the
                // XmItem for QdList and btnOK_Click.
                var item = new ListViewItem(new[] { "", xmItem.ItemCode, xmItem.ItemName })
                {
                    Tag = xmItem,
                    Checked = xmItem == checkedItem
                };
                lstQds.Items.Add(item);
            }
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (nudKzjdjRate.Value == 1)
                this.Close();
            // The box value becomes TargetRate and the checked rows become SelectedQdList; the
            // caller reads both after DialogResult OK.
            TargetRate = (double)nudKzjdjRate.Value;
            SelectedQdList = lstQds.Items.Cast<ListViewItem>().Where(qdItem => qdItem.Checked).Select(qdItem => qdItem.Tag as XmItem).ToList();
            this.DialogResult = DialogResult.OK;
            this.Close();
            SaveAdjustConfig();
        }
        private void ApplyRangeSetting(object sender, EventArgs e)
        {
            if (_init > 0) return;
            var temp = new
            {
                sender,
                element = ((ContainerControl)sender).GetAllChildControl(false)
            };

            void CheckSet(bool value)
            {
                temp.element.ForEach(x => { if (x is CheckBox cbx) cbx.Checked = value; });
            }
            CheckSet(!temp.element.Cast<CheckBox>().Any(x => x.Checked));
        }
        /// <summary>
        /// Recomputes the ratio from the checked rows only. Each amount is the text of one of the
        /// item's child elements, converted through Calc.GetJzfXmlAttributeValue.
        /// </summary>
        private void UpdateFrm(bool isCurItem = false)
        {
            if (_init > 0) return;
            var qdValues = QdList.Where(qdItem => lstQds.FindAndStyle(x => x.Tag == qdItem)?.Checked == true);
            // Sums, over the checked rows, (整理后材料费 − 合计人工费 − 合计机械费) × the catalog's 直接材料费系数 ÷ (1 +
            // 其他材料费). Example: (10 − 3 − 2) × 0.04 ÷ (1 + 0) = 0.2.
            var zcValues = qdValues.Sum(qdItem => (Calc.GetJzfXmlAttributeValue(qdItem.Element("整理后材料费").Value) - Calc.GetJzfXmlAttributeValue(qdItem.Element("合计人工费").Value) - Calc.GetJzfXmlAttributeValue(qdItem.Element("合计机械费").Value)) * Calc.GetJzfXmlAttributeValue(qdItem.Catalog.GetFeeElement().Element("直接材料费系数").Value)/(1+Calc.GetJzfXmlAttributeValue(qdItem.Element("其他材料费").Value)));
            if (ckbZC.Checked)
            {
                // The box holds a coefficient (as Init and btnOK_Click read it), cut to two
                // decimals once a double's rounding error is taken off: a sum of 0.456 becomes
                // 0.45, 1.15 (114.99999… × 0.01) stays 1.15. Setting a different Value raises
                // ValueChanged, which calls this method again.
                nudKzjdjRate.Value = (int)Math.Round(zcValues * 100, 6) * 0.01M;
                return;
            }
            var targetValue = Calc.GetJzfXmlAttributeValue(nudKzjdjRate.Value);
            // Divides the part of the ratio above zcValues by the checked rows' summed 合计人工费 +
            // 合计机械费 + 其他材料费. Example: box 1.2, zcValues 0.2, sum 2 gives (1.2 − 0.2) / 2 = 0.5.
            var zjzbzrgfs = (targetValue - zcValues) /(qdValues.Sum(qdItem => Calc.GetJzfXmlAttributeValue(qdItem.Element("合计人工费").Value) + Calc.GetJzfXmlAttributeValue(qdItem.Element("合计机械费").Value) + Calc.GetJzfXmlAttributeValue(qdItem.Element("其他材料费").Value)));
            // With no checked row holding an amount the sum is 0: the ratio stays as it is.
            if (double.IsInfinity(zjzbzrgfs) || double.IsNaN(zjzbzrgfs))
                return;
            // Continuing the example, 0.5 + 0.2 = 0.7, which becomes 70 and then 0.70. A different
            // Value raises ValueChanged and reruns this method from the new value; a result
            // outside 0 to 100 makes the box throw.
            nudKzjdjRate.Value = (int)Math.Round((zjzbzrgfs + zcValues) * 100, 6) * 0.01M;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private void ckbQtclf_CheckedChanged(object sender, EventArgs e)
        {
            if (_init > 0) return;
        }

        /// <summary>
        /// Shared by the five category boxes and ckbDjcs. While ckbDjcs is checked the ratio is
        /// pinned to 100, the box's maximum, and that value makes nudKzjdjRate_ValueChanged keep
        /// ckbDjcs checked.
        /// </summary>
        private void ckbRange_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbDjcs.Checked)
                nudKzjdjRate.Value = 100;
            else
                UpdateFrm();
        }

        /// <summary>
        /// The skip text is editable only while ckbSkip is checked.
        /// </summary>
        private void ckbSkip_CheckedChanged(object sender, EventArgs e)
        {
            tbSkipRange.ReadOnly = !ckbSkip.Checked;
            UpdateFrm();
        }

        /// <summary>
        /// 保存页面设置
        /// </summary>
        private void SaveAdjustConfig()
        {
            // Writes fourteen '|' fields in the order Init reads them: a constant False, twelve
            // control states, then the skip text. A '|' inside the skip text splits it, and Init
            // keeps only the part before it.
            Config.Instance.WriteString("GCLB-綜Table-Forms-清单综合单价反算", "JsPage", StringEncrypter.Compress(
                $"{false}" +
                $"|{ckbFbfx.Checked}" +
                $"|{rbtProject.Checked}" +
                $"|{rbtCurDw.Checked}" +
                $"|{rbtCurFx.Checked}" +
                $"|{rbtCurQdItem.Checked}" +
                $"|{ckbDjcs.Checked}" +
                $"|{ckbZC.Checked}" +
                $"|{ckbCL.Checked}" +
                $"|{ckbRG.Checked}" +
                $"|{ckbJX.Checked}" +
                $"|{ckbSB.Checked}" +
                $"|{ckbSkip.Checked}" +
                $"|{tbSkipRange.Text}"));
        }
        /// <summary>
        /// 跳过范围解析
        /// </summary>
        private void tbSkipRange_TextChanged(object sender, EventArgs e)
        {
            // Resets the colours first, so any red shows only for the current text.
            tbSkipRange.ForeColor = Color.Black;
            tbSkipRange.BackColor = Color.White;
            try
            {
                // Starts from every row, checked or not. With no highlighted row, the method
                // returns with just that list.
                SelectedQdList = QdList;
                var strSkipRange = tbSkipRange.Text;
                // Empty text skips nothing; otherwise StringHelper.SplitString supplies the
                // numbers to skip.
                var skipRange = string.IsNullOrEmpty(strSkipRange) ? new int[0] : StringHelper.SplitString(strSkipRange);
                if (lstQds.SelectedItems.Count == 0)
                    return;
                var selectedQdItem = (XmItem)lstQds.SelectedItems[0].Tag;
                if (!SelectedQdList.Contains(selectedQdItem))
                {
                    SelectedQdList.Insert(0, selectedQdItem);
                }
                // The 序号 sits two levels above the first Expression under a Part whose value
                // parses as an integer. The selected item is tested only when it has exactly one
                // GetAllChildeGljsd entry: a non-numeric 序号 stops the method, while one inside the
                // skip range only warns.
                if (selectedQdItem.GetAllChildeGljsd().Count == 1)
                {
                    var strXhext = selectedQdItem.FindStyle(f => f.Name == "Expression" && f.Parent != null &&
                    f.Parent.Name == "Part" && int.TryParse(f.Value, out _)).Parent.Parent.Element("序号").Value;
                    if (!string.IsNullOrEmpty(strXhext))
                    {
                        if (!int.TryParse(strXhext, out int iXhext))
                        {
                            tbSkipRange.ForeColor = Color.Red;
                            tbSkipRange.BackColor = Color.FromArgb(255, 242, 221, 220);
                            MessageBox.Show($"当前选中清单序号【{strXhext}】非数值类型！无法匹配跳过规则");
                            return;
                        }
                        else if (skipRange.Contains(iXhext))
                        {
                            tbSkipRange.ForeColor = Color.Red;
                            tbSkipRange.BackColor = Color.FromArgb(255, 250, 230, 230);
                            MessageBox.Show($"选中清单序号跳过范围！");
                        }
                    }
                }
                // Appends each other row whose 序号 is numeric and outside the skip range. An empty
                // 序号 is passed over, and the first non-numeric one stops the loop with a message.
                foreach (XmItem qd in QdList)
                {
                    if (qd == selectedQdItem) continue;
                    var strXhExtend = qd.FindStyle(f => f.Name == "Expression" && f.Parent != null &&
                     f.Parent.Name == "Part" && int.TryParse(f.Value, out _)).Parent.Parent.Element("序号").Value;
                    if (!string.IsNullOrEmpty(strXhExtend))
                    {
                        if (!int.TryParse(strXhExtend, out int iXhext))
                        {
                            tbSkipRange.ForeColor = Color.Red;
                            tbSkipRange.BackColor = Color.FromArgb(255, 242, 221, 220);
                            MessageBox.Show($"清单序号【{strXhExtend}】非数值类型！无法匹配跳过规则");
                            return;
                        }
                        else if (!skipRange.Contains(iXhext))
                        {
                            SelectedQdList.Add(qd);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception colours the box and is then rethrown.
                tbSkipRange.ForeColor = Color.Red;
                tbSkipRange.BackColor = Color.FromArgb(255, 250, 240, 240);
                throw;
            }
        }



        #endregion

        private void nudKzjdjRate_ValueChanged(object sender, EventArgs e)
        {
            // Exactly 100 checks ckbDjcs instead of recomputing. Any other value runs UpdateFrm,
            // which may set the box again.
            if (nudKzjdjRate.Value == 100)
            {
                ckbDjcs.Checked = true;
            }
            else
                UpdateFrm();
        }

        /// <summary>
        /// 调整范围中勾选的类别（消耗量的类别：人工、材料、机械、主材、设备）
        /// </summary>
        public List<string> AdjustCategories
        {
            get
            {
                // Names come in a fixed order (人工, 材料, 机械, 主材, 设备), whatever order the boxes were
                // ticked in. The list is empty when no box is checked.
                var result = new List<string>();
                if (ckbRG.Checked) result.Add("人工");
                if (ckbCL.Checked) result.Add("材料");
                if (ckbJX.Checked) result.Add("机械");
                if (ckbZC.Checked) result.Add("主材");
                if (ckbSB.Checked) result.Add("设备");
                return result;
            }
        }
    }
}
