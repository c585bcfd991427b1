/*
 * Shows guidance for the workspace's current bill item in a pane: its work contents, a tree of
 * guided entries, and a ration grid whose quantities can be written back into the document. Init
 * subscribes to ActiveXmItemChanged, which calls RefreshData. RefreshData has ListingGuideManager
 * load its tables for the current item, binds QdGroup to the work-content grid in bill mode, and
 * restarts timer1. When the 300 ms timer ticks, BindWorks sets the bill code in _qdid and rebuilds
 * the tree from a copy of QdWorkContent, tagging each node with its DataRow. A selection change in
 * the work-content grid restarts the same timer, a click in the ration grid writes a quantity
 * back, and a double-click on a tree row hands its codes to the 定额调整 action; WorkContent chooses
 * the branch in most of these steps.
 */
using RaldaZa.Framework.GcFindEngine;
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.清单定额导航.Base;
using DevExpress.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System.ComponentModel;
using System.Data;

using DevExpress.XtraEditors;
using System.Threading;
using System.Configuration;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;
using DevExpress.Utils;
using RaldaZa.QD2013.QDBusiness.工程历史数据查询;

namespace RaldaZa.QD2013.清单定额导航.清单指引
{
    public class 清单指引 : XmViewExpansion
    {
        public override Control GenerateControl()
        {
            NavigationBar bar = new NavigationBar();
            // One page group at index 4 holds a new QdZyForm each time GenerateControl runs.
            bar.AddPageGroup(4, "清单指引", new QdZyForm());
            return bar;
        }
    }
    public class QdZyForm : BaseGclExpansionView
    {
        /// <summary>
        /// Size last given to SetFontSize; 0 until it is called.
        /// </summary>
        int FontSize = 0;
        /// <summary>
        /// Bill code that BindWorks and the work-content selection handler derive with
        /// XmModelUtility.GetQdBh; read and written through QdBh.
        /// </summary>
        private string _qdid;
        public string QdBh
        {
            get { return _qdid; }
            set { _qdid = value; }
        }
        private string _specialtyName;
        public string SpecialtyName
        {
            get { return _specialtyName; }
            set { _specialtyName = value; }
        }
        private string _specialtyType;
        /// <summary>
        /// Holds the guidance tables (QdGroup, QdWorkContent, QdRation) that ResultData fills; it
        /// is made in the constructor, so it is set for the form's whole life.
        /// </summary>
        ListingGuideManager _manager;//2011年10月31日加
        public ListingGuideManager Manager//2011年10月31日加
        {
            get { return _manager; }
        }
        private int _evlock;
        /// <summary>
        /// While this equals 1, a work-content selection change returns before touching _qdid or
        /// the timer.
        /// </summary>
        private int _zjFaLock;
        public XmItem QdItem
        {
            // Null when there is no workspace or document, in 定额 mode, or when the current item is
            // not an XmItem (the as cast gives null).
            get
            {
                if ((XmWorkspace == null) || (XmWorkspace.XmDocument == null))
                {
                    return null;
                }
                if (WorkContent == QuerySource.定额) return null;
                return RunTimeCallBackService.GetCurentQd(XmWorkspace) as XmItem;
            }
        }

        public override string GetName()
        {
            return "清单指引";
        }
        #region 构造函数、初始化
        /// <summary>
        /// 窗体设计器默认构造函数
        /// </summary>
        public QdZyForm()
        {
            InitializeComponent();
            // Created right after the controls; RefreshData and BindWorks read it without a null
            // check.
            _manager = new ListingGuideManager();//2011年10月31日21:43:45加
        }
        #endregion
        #region 数据处理：绑定工作内容和清单指引
        /// <summary>
        /// Reloads the guidance for the current bill on every refresh (its tree is bound by timer1). The
        /// work-content grid is rebound only in bill mode.
        /// </summary>
        public override void RefreshData()
        {
            // Reading XmWorkspace also sets XmDocumentService.Current to this pane's workspace
            // before the manager loads the tables for the current item.
            _manager.ResultData(RunTimeCallBackService.GetCurentQd(XmWorkspace), XmWorkspace.XmDocument);


            if (WorkContent == QuerySource.清单)
            {
                // Only bill mode rebinds the grid; in other modes it keeps its earlier source.
                grdWorkContent.DataSource = _manager.QdGroup;

            }
            // The guidance follows the bill once it has stayed current for a moment, as it follows a work content chosen
            // (a bill without work contents raises no selection change).
            timer1.Stop();
            timer1.Start();
        }
        #endregion
        #region 绑定工作内容列表
        /// <summary>
        /// Rebuilds the guidance tree; timer1_Tick calls it. In bill mode it first sets _qdid: with
        /// pipe &gt; 0 it uses work-content row pipeXh (clearing _qdid when pipeXh is -1),
        /// otherwise the current bill's ID, and it stops early when the current item is not an
        /// XmItem.
        /// </summary>
        private void BindWorks()
        {
            #region 判断双击时，是否刷新指引、更改工作内容编号等数据源
            if (WorkContent == QuerySource.清单)
            {

                // The first else belongs to the pipeXh test and the second to the pipe test.
                if (pipe > 0)
                    if (pipeXh == -1)
                        _qdid = "";
                    else
                    {
                        _qdid = XmModelUtility.GetQdBh(_manager.QdGroup.Rows[pipeXh]["RaldaZa_QuDingBianHao"].ToString()); //根据工作内容编号修改清单编号QdBh                        
                    }
                else
                {
                    if (!(RunTimeCallBackService.GetCurentQd(XmWorkspace) is XmItem)) return;
                    _qdid = XmModelUtility.GetQdBh(((XmItem)RunTimeCallBackService.GetCurentQd(XmWorkspace)).ID); //根据工作内容编号修改清单编号QdBh
                }
            }
            #endregion

            if (!rbQdGroup.Checked) return;//如果是切换工作内容时执行本方法在这里跳出 2011年11月15日加
            if (WorkContent == QuerySource.清单)
            {
                // Only bill mode opens the work-content half; in other modes its collapsed state
                // is left as it is.
                splitContainer1.Panel1Collapsed = false;
            }

   qdzyListing.ClearNodes();
            DataTable dt;
            
                // Copy gives the tree its own table, so values set on nodes do not reach
                // Manager.QdWorkContent, and RefreshAssociated's edits to that table show in the
                // tree only after the next rebuild.
                dt = Manager.QdWorkContent.Copy();

          // Binds the copy and tags every node with its DataRow, which the double-click handler
          // reads back from Tag.
          DataPageView(dt);
            qdzyListing.RefreshDataSource();
            qdzyListing.ForceInitialize();
        }
        #endregion
        #region 绑定定额列表
        /// <summary>
        /// Binds QdRation to the ration grid and styles its name and XzGclL columns; any error
        /// while styling, such as a missing column, is swallowed and leaves the default style.
        /// </summary>
        private void BindRation()
        {
            grdDeGroup.DataSource = Manager.QdRation;//绑定定额列表
            try
            {
                grdDeGroup.Columns["RaldaZa_DingEMingCheng"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;//让定额名称换行
                // For numeric cells, 2.5 shows as 2.50.
                grdDeGroup.Columns["XzGclL"].DefaultCellStyle.Format = "0.00";
                grdDeGroup.Columns["XzGclL"].DefaultCellStyle.ForeColor = System.Drawing.Color.Blue;
            }
            catch { }
        }
        #endregion
        #region 事件：计时到达后延时绑定工作内容
        /// <summary>
        /// 事件：计时到达后停止计时并绑定工作内容
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each Start produce one tick.
            timer1.Stop();
            BindWorks();
        }
        #endregion
        #region 事件：选择集变化导致的定额变化
        /// <summary>
        /// In bill mode, a selected row whose Column2 text RationUtility.IsOkBill accepts ends the
        /// handler; errors while reading the cell, such as having no selected row, are ignored and
        /// the handler goes on. Otherwise _qdid follows the current bill and the timer restarts, so
        /// BindWorks runs 300 ms after the last change.
        /// </summary>
        private void grdWorkContent_SelectionChanged(object sender, EventArgs e)
        {
            if (WorkContent == QuerySource.清单)
            {
                try
                {
                    string txt = grdWorkContent.SelectedRows[0].Cells["Column2"].EditedFormattedValue.ToString();
                    if (RationUtility.IsOkBill(txt)) return;
                }
                catch
                {
                }
            }
            if (_zjFaLock == 1) return;
            // ?. yields a null ID when there is no current item.
            _qdid = XmModelUtility.GetQdBh(((XmItem)RunTimeCallBackService.GetCurentQd(XmWorkspace))?.ID);

            timer1.Stop();
            timer1.Start();
        }
        #endregion
        #region 事件：带定额回写工程量
        /// <summary>
        /// Writes a ration's quantity back when its cell is clicked. A non-zero zbsl is written to
        /// the bill or the current ration and a zero one clears it. Then the guidance rows and tree
        /// nodes with the same ration code (xmBh) are refreshed, and the main view is redrawn last.
        /// </summary>
        private void grdDeGroup_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            int cs;
            // TryParse success means the cell holds plain integer text rather than an XmlElement,
            // so the click does nothing.
            if (Int32.TryParse(grdDeGroup.Rows[e.RowIndex].Cells["XzGclL"].Value.ToString(), out cs)) return;
            System.Xml.XmlElement xe = (System.Xml.XmlElement)grdDeGroup.Rows[e.RowIndex].Cells["XzGclL"].Value;
            // GetGclBds evaluates the element's Formula attribute into zbsl; without the attribute
            // zbsl is 0.
            double zbsl = xe.Attributes["Formula"] != null ? XmModelUtility.GetGclBds(xe.Attributes["Formula"].Value) : 0;
            {
                string xmBh = grdDeGroup.Rows[e.RowIndex].Cells["RaldaZa_DeBianHao"].Value.ToString();
                decimal workNzgcl = 0;
                if (zbsl != 0)
                {
                    if (WorkContent == QuerySource.清单)
                    {

                        {
                            // In bill mode the formula text goes to work-content row pipeXh; the
                            // returned amount is kept in workNzgcl for the tree refresh below.
                            decimal nzgcl = RunTimeCallBackService.SetValueBills(XmWorkspace, zbsl.ToString(), pipeXh);
                            workNzgcl = nzgcl;
                        }
                    }
                    else
                    {
                        {
                            var ration = RunTimeCallBackService.GetCurentRation(XmWorkspace);
                            if (ration != null)
                            {
                                var wk = ((XmStringColumnItem) ration).Parent.Columns[5];
                                // In other modes zbsl is divided by the evaluated value of column
                                // 5 of the ration's parent row; for example, 12 over a column
                                // evaluating to 4 passes 3.
                                decimal nzgcl = RunTimeCallBackService.SetValueBills(XmWorkspace,
                                                                                     Convert.ToDouble(zbsl/
                                                                                                      XmModelUtility
                                                                                                          .GetGclBds(
                                                                                                              wk.Value.
                                                                                                                 ToString
                                                                                                                 ())));
                                workNzgcl = nzgcl;


                                // When the user setting
                                // listing_guide_work_content_work_quantity_switch_gclbj is "1",
                                // column 5 is rewritten even if it already has a value; an empty
                                // column is always filled.
                                UserSettingSection uss = (UserSettingSection) ConfigurationManager.GetSection("CxXmSettings/UserSetting");
                                if (string.IsNullOrEmpty(wk.Value.ToString()) || uss.Settings["listing_guide_work_content_work_quantity_switch_gclbj"].Value == "1")
                                {
                                    if (nzgcl == 0)
                                    {
                                        // A zero result stores "0" in both the Formula attribute
                                        // and the shown value.
                                        wk.Attributes["Formula"] = "0";
                                        wk.Value = "0";
                                    }
                                    else
                                    {   //取费专业的情况下，且定额只套取了一个工作内容，就将这个工作内容的名称赋值为定额的名称
                                        if (WorkContent == QuerySource.取费专业 &&
                                            ration.Parent.ChildCount == 1)
                                            ((XmStringColumnItem)ration).Parent.Columns.Name = ration.DataView[0, 0];
                                        wk.Attributes["Formula"] = XmModelUtility.GetGclBds(Convert.ToDouble(zbsl)).ToString();
                                        wk.Value = Notations.EncodeAttributeFulltemFromPan(zbsl);
                                    }
                                }
                            }
                        }
                    }

                }
                else
                {
                    if (WorkContent == QuerySource.清单)
                    {
                        //清单指引区工作内容灰色XZGCLL和清单清单指引区定额灰色XZGCLL的数值错误 bug编号：18821
                        pipeXh= pipeXh < 0 ? 0 : pipeXh;
                        // pipeXh was clamped to 0 just above, so with no work content selected the
                        // first work row's column 5 is cleared, and the later pipeXh > -1 checks
                        // pass.
                        var wk = QdItem.Works[pipeXh][5];
                        wk.Value = "0";
                        wk.Attributes["Formula"] = "0";
                    }
                    else
                    {
                        if (RunTimeCallBackService.GetCurentRation(XmWorkspace) == null)
                            return;
                        // A zero amount is written to the current ration.
                        RunTimeCallBackService.SetValueBills(XmWorkspace, 0);
                    }
                }

                TreeListNode node;
                if (WorkContent == QuerySource.清单)
                {
                    //刷新清单指引下工作内容的灰色XZGCLL
                    foreach (XmStringRowItem item in QdItem.LGItems)
                    {
                        // Rows with a blank first column are skipped; matching compares column 4,
                        // decoded and trimmed, with xmBh.
                        var firstColumn = item.Columns[0];
                        if (string.IsNullOrEmpty(firstColumn.Value.ToString().Trim())) continue;
                        var keyColumn = item.Columns[4];
                        // A null column 4 ends the scan, so rows after it are not reset.
                        if (keyColumn.Value == null)
                            break;
                        if (Notations.DecodeAttributeFromPan(keyColumn.Value.ToString()).Trim() == xmBh)
                        {
                            var xe1 = item.Columns[5];
                            //刷新指引下工作内容的灰色XZGCLL
                            xe1.Attributes["Formula"] = "0";
                            xe1.Value = "0";
                            // Also copies the reset value into every QdWorkContent row whose code
                            // appears in this row's column 4.
                            RefreshAssociated(xe1, this.Manager);
                        }
                    }

                    // The guidance item of the selected work content; its column 5 gets workNzgcl
                    // when the loop meets the tree node of the current item.
                    var index = XmModelUtility.GetLGItemByPid(QdItem, pipeXh);
                    string XzGcl;
                    foreach (TreeListNode treeListNode in qdzyListing.Nodes)
                    {
                        // Tag is compared by reference with the current item.
                        if (treeListNode.Tag == RunTimeCallBackService.GetCurentQd(XmWorkspace) && pipeXh > -1)
                            index.Columns[5].Value = workNzgcl.ToString();
                        else
                        {
                            //遍历子节点映射清单指引区的XZGCLL
                            foreach (TreeListNode childOne in treeListNode.Nodes)
                            {
                                XmStringRowItem temproty = (XmStringRowItem)childOne.Tag;
                                var tempc = temproty.Columns[0];
                                if (string.IsNullOrEmpty(tempc.Value.ToString().Trim())) continue;
                                var tempb = temproty.Columns[4];
                                if (tempb.Value == null) break;
                                if (Notations.DecodeAttributeFromPan(tempb.Value.ToString()).Trim() == xmBh)
                                {
                                    if (treeListNode.HasChildren)
                                        temproty.Columns[5].Value = workNzgcl.ToString();
                                }


                            }

                        }

                        // When the first child's column 5 reads "0", the top node's XZGCLL is set
                        // to "0" as well.
                        XzGcl = treeListNode.Nodes[0].GetValue(5).ToString();
                        if (XzGcl == "0")
                        {
                            treeListNode.SetValue("XZGCLL",
                                          "0");
                        }
                    }


                    int count = 0;
                    // count walks Works in step with LGItems, so both lists must share the same
                    // order; items with a blank first column and the clicked code get their Works
                    // column 5 recomputed with CalcRationXZGCLL.
                    foreach (XmStringRowItem item in QdItem.LGItems)
                    {
                        var keyColumn = item.Columns[4];
                        if (item.Columns[0].Value.Trim() == "")
                        {
                            if (Notations.DecodeAttributeFromPan(keyColumn.Value.ToString()).Trim() == xmBh)
                            {
                                QdItem.Works[count][5].Attributes["Formula"] = XmModelUtility.CalcRationXZGCLL(item).ToString();
                                QdItem.Works[count][5].Value = (Notations.EncodeAttributeFulltemFromPan((XmModelUtility.CalcRationXZGCLL(item).ToString()))).ToString();
                            }
                        }

                        count++;
                    }

                }
                else
                {
                    // Outside bill mode, each top node other than the current item's has its first
                    // child's XZGCLL replaced by the decoded form when CalcRationXZGCLL gives 0
                    // for that child.
                    foreach (TreeListNode treeListNode in qdzyListing.Nodes)
                    {
                        if (treeListNode.Tag == RunTimeCallBackService.GetCurentQd(XmWorkspace))
                            continue;
                        node = treeListNode.Nodes[0];
                        if (XmModelUtility.CalcRationXZGCLL((XmStringRowItem)node.Tag) == 0)
                        {
                            node.SetValue("XZGCLL",
                                          XmModelUtility.DecodeAttribute(node.GetValue("XZGCLL").ToString()));
                        }
                    }
                }

                // After the writes, the document's work contents are reset, the current item's
                // node copies its first child's XZGCLL, and the main view is refreshed.
                this.XmWorkspace.XmDocument.ResetWorkContent();
                var objTree = (from TreeListNode treeNode in qdzyListing.Nodes where treeNode.Tag is XmStringRowItem where (XmStringRowItem)treeNode.Tag == RunTimeCallBackService.GetCurentQd(XmWorkspace) select treeNode).FirstOrDefault();
                if (objTree != null && objTree.Nodes[0].GetValue("XZGCLL")!=null)
                    objTree.SetValue("XZGCLL", objTree.Nodes[0].GetValue("XZGCLL"));

                XmDocumentService.CurrentRefreshMainView();
            }
        }
        #endregion
        private void rbQdTzRow_CheckedChanged(object sender, EventArgs e)
        {
        }
        #region 数据处理：调用类型
        /// <summary>
        /// Always NOEQD.
        /// </summary>
        public RaldaZa.QD2013.QDCommon.InvokeDataActionKind Kind
        {
            get { return InvokeDataActionKind.NOEQD; }
        }
        #endregion
        #region 数据处理：主窗体设置字体大小
        /// <summary>
        /// Grids use 宋体 and the tree uses Segoe UI at the given size; RefreshAppearance redraws the
        /// tree with them.
        /// </summary>
        public override void SetFontSize(int size)
        {
            FontSize = size;
            grdWorkContent.AlternatingRowsDefaultCellStyle.Font = new System.Drawing.Font("宋体", FontSize, System.Drawing.FontStyle.Regular);
            grdWorkContent.DefaultCellStyle.Font = new System.Drawing.Font("宋体", FontSize, System.Drawing.FontStyle.Regular);
            grdDeGroup.AlternatingRowsDefaultCellStyle.Font = new System.Drawing.Font("宋体", FontSize, System.Drawing.FontStyle.Regular);
            grdDeGroup.DefaultCellStyle.Font = new System.Drawing.Font("宋体", FontSize, System.Drawing.FontStyle.Regular);
            qdzyListing.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", FontSize, System.Drawing.FontStyle.Regular);
            qdzyListing.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", FontSize, System.Drawing.FontStyle.Regular); 
            qdzyListing.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", FontSize, System.Drawing.FontStyle.Regular);
            qdzyListing.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", FontSize, System.Drawing.FontStyle.Regular);
            qdzyListing.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Segoe UI", FontSize, System.Drawing.FontStyle.Regular);
            qdzyListing.Appearance.ColumnFilterButtonActive.Font = new System.Drawing.Font("Segoe UI", FontSize, System.Drawing.FontStyle.Regular);
            qdzyListing.Appearance.ColumnFilterButton.Font = new System.Drawing.Font("Segoe UI", FontSize, System.Drawing.FontStyle.Regular);
            qdzyListing.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", FontSize, System.Drawing.FontStyle.Regular);
            qdzyListing.RefreshAppearance();
        }
        #endregion
        private void grdRation_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {

        }
        private void grdRation_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {

        }
        private void grdRation_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {

        }

        private void grdRation_RowPostPaint_1(object sender, DataGridViewRowPostPaintEventArgs e)
        {
        }
        #region 清单做法自定义绘制表头标题
        /// <summary>
        /// Replaces short column captions with Chinese headers when they are drawn. The XZGCLL
        /// header reads 联系工程量 when the first top node that has children has a non-empty column 5 in
        /// its first child, and 工程量 otherwise or when no node has children.
        /// </summary>
        private void qdzyListing_CustomDrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
            if (e.Column == null) return;
            if (e.Column.Caption == "BH")
                e.Info.Caption = "编号";
            if (e.Column.Caption == "Mc")
                e.Info.Caption = "工作内容";
            if (e.Column.Caption == "DW")
                e.Info.Caption = "单位";
            if (e.Column.Caption == "DJ")
                e.Info.Caption = "单价";
            if (e.Column.Caption == "SL")
                e.Info.Caption = "工程量";
            if (e.Column.Caption == "ZHJ")
                e.Info.Caption = "合计";
            if (e.Column.Caption == "ZBLX")
                e.Info.Caption = "";
            if (e.Column.Caption == "Ration")
                e.Info.Caption = "定额";

            if (e.Column.Caption == "XZGCLL")
            {
                List<TreeListNode> grid = qdzyListing.Nodes.Cast<TreeListNode>().ToList();
                string GCLTEMP = null;
                foreach (var list in grid)
                {
                    if (list.Nodes.Count != 0)
                    {
                        GCLTEMP = list.Nodes[0].GetValue(5) == null ? null : list.Nodes[0].GetValue(5).ToString();
                        break;

                    }
                }
                e.Info.Caption = string.IsNullOrEmpty(GCLTEMP) ? "工程量" : "联系工程量";

            }
        }
        #endregion
        #region 清单做法自定义绘制行号指示器
        private void qdzyListing_CustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
        {
            System.Drawing.Rectangle ee = e.Bounds;
            // The drawn area starts 3 px lower and is 3 px shorter.
            ee.Y = ee.Y + 3;                        //修改清单做法行编号显示区域
            ee.Height = ee.Height - 3;

            try
            {
                e.Cache.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.White), ee);
                // Draws the node's AbsoluteIndex in black on white and marks the event handled; if
                // drawing throws, Handled stays false and the default indicator is drawn.
                e.Cache.DrawString(e.Node.AbsoluteIndex + "", e.Appearance.Font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), ee);
                e.Handled = true;
            }
            catch
            {

            }
        }
        #endregion
        #region 事件：双击清单做法，绑定定额
        /// <summary>
        /// Runs only when the focused node's Tag is a DataRow (set by TagRows) and its column 3 is
        /// not all Latin letters; the pattern also matches empty text, so an empty column 3 does
        /// nothing. The row's RaldaZa_QuDingBianHao, split on '^', goes to the 定额调整 action, then a
        /// Hide action is sent for QdzyForm.
        /// </summary>
        private void qdzyListing_DoubleClick(object sender, EventArgs e)
        {
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^[a-zA-Z]*$");
            DataRow row = qdzyListing.FocusedNode != null ? qdzyListing.FocusedNode.Tag as DataRow : null;
            if (row != null && !reg.IsMatch(row[3].ToString()))
            {
                RunTimeCallBackService.ExpansionViewInvokeManager.Invoke(XmWorkspace, actionNames.定额调整, false, false,false, RationInfo.CreateRis(false, true, false), row["RaldaZa_QuDingBianHao"].ToString().Split('^'));
                RunTimeCallBackService.ExpansionViewInvokeManager.Invoke("Hide", XmWorkspace, "QdzyForm", true);
            }

        }
        #endregion
        /// <summary>
        /// Checking focuses the first child of the first tree node when the convenient bill has any
        /// guidance item with a value, then sets isRationHs. Unchecking gives the first empty item
        /// the value 是, clears the focus and clears isRationHs. With no ConvenientQd only the flag
        /// changes.
        /// </summary>
        private void ckbXmtzHs_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbXmtzHs.Checked)
            {
                if (XmDocumentService.GetCurrent().XmDocument.ConvenientQd != null)
                {
                    foreach (XmStringRowItem item in XmDocumentService.GetCurrent().XmDocument.ConvenientQd.LGItems)
                    {
                        if (item.Value != "")
                        {
                            qdzyListing.FocusedNode = qdzyListing.Nodes[0].Nodes[0];
                            break;
                        }
                    }
                }
                XmDocumentService.GetCurrent().XmDocument.XmTzStatus.isRationHs = true;
            }
            else
            {
                if (XmDocumentService.GetCurrent().XmDocument.ConvenientQd != null)
                {
                    foreach (XmStringRowItem item in XmDocumentService.GetCurrent().XmDocument.ConvenientQd.LGItems)
                    {
                        if (item.Value == "")
                        {
                            item.Value = "是";
                            break;
                        }
                    }
                    qdzyListing.FocusedNode = null;
                }
                XmDocumentService.GetCurrent().XmDocument.XmTzStatus.isRationHs = false;
            }
        }

        /// <summary>
        /// Shows the checkbox only when a guidance row has a value and its RaldaZa_Key_Str is
        /// "XzGcl". The checkbox is never hidden here.
        /// </summary>
        public void ckbXmtzHsCheckState()
        {
            if (XmDocumentService.GetCurrent().XmDocument.ConvenientQd != null)
            {
                foreach (XmStringRowItem item in XmDocumentService.GetCurrent().XmDocument.ConvenientQd.LGItems)
                {
                    if (item.Value != "" && item.Attributes["RaldaZa_Key_Str"] != null && item.Attributes["RaldaZa_Key_Str"] != "" && item.Attributes["RaldaZa_Key_Str"] == "XzGcl")
                    {
                        ckbXmtzHs.Visible = true;
                        ckbXmtzHs.Checked = XmDocumentService.GetCurrent().XmDocument.XmTzStatus.isRationHs;
                        return;
                    }
                }
            }
        }

        #region 窗体控件设计器安排
        /// <summary>
        /// components also owns timer1, created with it in InitializeComponent, so disposing
        /// components stops and frees the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Lays out a fixed 150 px 项目信息 box on top; below it, the 清单做法 box (tree, checkbox, hidden
        /// mode radios, work-content grid) sits over the 定额 box (write-back radios and ration
        /// grid). It also wires NodesReloaded to TagRows and sets timer1 to 300 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.qdzyListing = new DevExpress.XtraTreeList.TreeList();
            this.colBH = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colMc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDW = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDJ = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ckbXmtzHs = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioBtnAdd = new System.Windows.Forms.RadioButton();
            this.radioBtnReplace = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.grdDeGroup = new System.Windows.Forms.DataGridView();
            this.colXh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNr = new System.Windows.Forms.DataGridViewLinkColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.grdWorkContent = new System.Windows.Forms.DataGridView();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbQdGroup = new System.Windows.Forms.RadioButton();
            this.rbQdTzRow = new System.Windows.Forms.RadioButton();
            this.colWorkXh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWorkNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qdzyListing)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDeGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdWorkContent)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(285, 792);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.splitContainer2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(285, 792);
            this.panel2.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainer2.Size = new System.Drawing.Size(285, 792);
            this.splitContainer2.SplitterDistance = 150;
            this.splitContainer2.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(285, 150);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "项目信息";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel1.Controls.Add(this.groupBox2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBox3);
            this.splitContainer1.Size = new System.Drawing.Size(285, 638);
            this.splitContainer1.SplitterDistance = 268;
            this.splitContainer1.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.qdzyListing);
            this.groupBox2.Controls.Add(this.ckbXmtzHs);
            this.groupBox2.Controls.Add(this.flowLayoutPanel1);
            this.groupBox2.Controls.Add(this.grdWorkContent);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(285, 268);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "清单做法";
            // 
            // qdzyListing
            // 
            this.qdzyListing.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colBH,
            this.colMc,
            this.colDW,
            this.colDJ});
            this.qdzyListing.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.qdzyListing.Location = new System.Drawing.Point(4, 92);
            this.qdzyListing.Name = "qdzyListing";
            this.qdzyListing.Size = new System.Drawing.Size(172, 170);
            this.qdzyListing.TabIndex = 0;
            this.qdzyListing.CustomDrawColumnHeader += new DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler(this.qdzyListing_CustomDrawColumnHeader);
            this.qdzyListing.DoubleClick += new System.EventHandler(this.qdzyListing_DoubleClick);
            this.qdzyListing.NodesReloaded += new System.EventHandler(this.TagRows);
            this.qdzyListing.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.qdzyListing_CustomDrawNodeIndicator);
            // 
            // colBH
            // 
            this.colBH.Caption = "编号";
            this.colBH.FieldName = "RaldaZa_QuDingBianHao";
            this.colBH.Name = "colBH";
            this.colBH.OptionsColumn.FixedWidth = true;
            this.colBH.Visible = true;
            this.colBH.VisibleIndex = 0;
            this.colBH.Width = 64;
            // 
            // colMc
            // 
            this.colMc.Caption = "工作内容";
            this.colMc.FieldName = "RaldaZa_QuDingMingCheng";
            this.colMc.Name = "colMc";
            this.colMc.OptionsColumn.FixedWidth = true;
            this.colMc.Visible = true;
            this.colMc.VisibleIndex = 1;
            this.colMc.Width = 169;
            // 
            // colDW
            // 
            this.colDW.Caption = "单位";
            this.colDW.FieldName = "RaldaZa_DanWei";
            this.colDW.Name = "colDW";
            this.colDW.OptionsColumn.FixedWidth = true;
            this.colDW.Visible = true;
            this.colDW.VisibleIndex = 2;
            this.colDW.Width = 88;
            // 
            // colDJ
            // 
            this.colDJ.Caption = "单价";
            this.colDJ.FieldName = "RaldaZa_DanJia";
            this.colDJ.Name = "colDJ";
            this.colDJ.OptionsColumn.FixedWidth = true;
            this.colDJ.Visible = true;
            this.colDJ.VisibleIndex = 3;
            this.colDJ.Width = 112;
            // 
            // ckbXmtzHs
            // 
            this.ckbXmtzHs.AutoSize = true;
            this.ckbXmtzHs.Location = new System.Drawing.Point(157, 20);
            this.ckbXmtzHs.Name = "ckbXmtzHs";
            this.ckbXmtzHs.Size = new System.Drawing.Size(15, 14);
            this.ckbXmtzHs.TabIndex = 5;
            this.ckbXmtzHs.UseVisualStyleBackColor = true;
            this.ckbXmtzHs.Visible = false;
            this.ckbXmtzHs.CheckedChanged += new System.EventHandler(this.ckbXmtzHs_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButton1);
            this.groupBox3.Controls.Add(this.radioBtnReplace);
            this.groupBox3.Controls.Add(this.radioBtnAdd);
            this.groupBox3.Controls.Add(this.grdDeGroup);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(285, 366);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "定额";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 145);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "label1";
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(200, 100);
            this.panel3.TabIndex = 0;
            // 
            // radioBtnAdd
            // 
            this.radioBtnAdd.AutoSize = true;
            this.radioBtnAdd.Checked = true;
            this.radioBtnAdd.Location = new System.Drawing.Point(5, 19);
            this.radioBtnAdd.Name = "radioBtnAdd";
            this.radioBtnAdd.Size = new System.Drawing.Size(71, 16);
            this.radioBtnAdd.TabIndex = 8;
            this.radioBtnAdd.TabStop = true;
            this.radioBtnAdd.Text = "叠加回写";
            this.radioBtnAdd.UseVisualStyleBackColor = true;
            // 
            // radioBtnReplace
            // 
            this.radioBtnReplace.AutoSize = true;
            this.radioBtnReplace.Location = new System.Drawing.Point(114, 19);
            this.radioBtnReplace.Name = "radioBtnReplace";
            this.radioBtnReplace.Size = new System.Drawing.Size(71, 16);
            this.radioBtnReplace.TabIndex = 9;
            this.radioBtnReplace.Text = "覆盖回写";
            this.radioBtnReplace.UseVisualStyleBackColor = true;
            this.radioBtnReplace.CheckedChanged += new System.EventHandler(this.rbQdTzRow_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(223, 19);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(59, 16);
            this.radioButton1.TabIndex = 8;
            this.radioButton1.Text = "不回写";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.rbQdTzRow_CheckedChanged);
            // 
            // grdDeGroup
            // 
            this.grdDeGroup.AutoGenerateColumns = false;
            this.grdDeGroup.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdDeGroup.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.grdDeGroup.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.grdDeGroup.ColumnHeadersHeight = 38;
            this.grdDeGroup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colXh,
            this.colNr});
            this.grdDeGroup.Location = new System.Drawing.Point(6, 45);
            this.grdDeGroup.MultiSelect = false;
            this.grdDeGroup.Name = "grdDeGroup";
            this.grdDeGroup.RowHeadersVisible = false;
            this.grdDeGroup.RowTemplate.Height = 23;
            this.grdDeGroup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdDeGroup.ShowCellToolTips = false;
            this.grdDeGroup.Size = new System.Drawing.Size(273, 298);
            this.grdDeGroup.TabIndex = 1;
            this.grdDeGroup.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.grdRation_RowStateChanged);
            this.grdDeGroup.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdDeGroup_CellContentClick);
            this.grdDeGroup.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.grdRation_RowPostPaint_1);
            this.grdDeGroup.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.grdRation_RowPrePaint);
            // 
            // colXh
            // 
            this.colXh.DataPropertyName = "RaldaZa_DeBianHao";
            this.colXh.FillWeight = 26.14525F;
            this.colXh.HeaderText = "编号";
            this.colXh.Name = "colXh";
            this.colXh.ReadOnly = true;
            // 
            // colNr
            // 
            this.colNr.DataPropertyName = "RaldaZa_DingEMingCheng";
            this.colNr.FillWeight = 173.8548F;
            this.colNr.HeaderText = "工程量";
            this.colNr.Name = "colNr";
            this.colNr.ReadOnly = true;
            // 
            // timer1
            // 
            this.timer1.Interval = 300;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // grdWorkContent
            // 
            this.grdWorkContent.AutoGenerateColumns = false;
            this.grdWorkContent.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdWorkContent.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.grdWorkContent.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.grdWorkContent.ColumnHeadersHeight = 38;
            this.grdWorkContent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colWorkXh,
            this.colWorkNr});
            this.grdWorkContent.Location = new System.Drawing.Point(4, 61);
            this.grdWorkContent.MultiSelect = false;
            this.grdWorkContent.Name = "grdWorkContent";
            this.grdWorkContent.RowHeadersVisible = false;
            this.grdWorkContent.RowTemplate.Height = 23;
            this.grdWorkContent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdWorkContent.ShowCellToolTips = false;
            this.grdWorkContent.Size = new System.Drawing.Size(275, 202);
            this.grdWorkContent.TabIndex = 3;
            this.grdWorkContent.SelectionChanged += new System.EventHandler(this.grdWorkContent_SelectionChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.rbQdGroup);
            this.flowLayoutPanel1.Controls.Add(this.rbQdTzRow);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(2, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(94, 58);
            this.flowLayoutPanel1.TabIndex = 5;
            this.flowLayoutPanel1.Visible = false;
            // 
            // rbQdGroup
            // 
            this.rbQdGroup.AutoSize = true;
            this.rbQdGroup.Checked = true;
            this.rbQdGroup.Location = new System.Drawing.Point(0, 0);
            this.rbQdGroup.Margin = new System.Windows.Forms.Padding(0);
            this.rbQdGroup.Name = "rbQdGroup";
            this.rbQdGroup.Size = new System.Drawing.Size(93, 28);
            this.rbQdGroup.TabIndex = 90;
            this.rbQdGroup.TabStop = true;
            this.rbQdGroup.Text = "清单";
            this.rbQdGroup.UseVisualStyleBackColor = true;
            // 
            // rbQdTzRow
            // 
            this.rbQdTzRow.AutoSize = true;
            this.rbQdTzRow.Location = new System.Drawing.Point(0, 30);
            this.rbQdTzRow.Margin = new System.Windows.Forms.Padding(0);
            this.rbQdTzRow.Name = "rbQdTzRow";
            this.rbQdTzRow.Size = new System.Drawing.Size(93, 28);
            this.rbQdTzRow.TabIndex = 91;
            this.rbQdTzRow.Text = "统筹项";
            this.rbQdTzRow.UseVisualStyleBackColor = true;
            this.rbQdTzRow.CheckedChanged += new System.EventHandler(this.rbQdTzRow_CheckedChanged);
            // 
            // colWorkXh
            // 
            this.colWorkXh.DataPropertyName = "RaldaZa_GongZuoBianHao";
            this.colWorkXh.FillWeight = 25.3731F;
            this.colWorkXh.HeaderText = "编号";
            this.colWorkXh.Name = "colWorkXh";
            this.colWorkXh.ReadOnly = true;
            // 
            // colWorkNr
            // 
            this.colWorkNr.DataPropertyName = "RaldaZa_GongZuoNeiRong";
            this.colWorkNr.FillWeight = 174.6269F;
            this.colWorkNr.HeaderText = "工作内容";
            this.colWorkNr.Name = "colWorkNr";
            this.colWorkNr.ReadOnly = true;
            // 
            // QdZyForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panel1);
            this.Name = "QdZyForm";
            this.Size = new System.Drawing.Size(285, 792);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qdzyListing)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDeGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdWorkContent)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private Panel panel1;
        private Panel panel2;
        private SplitContainer splitContainer2;
        private GroupBox groupBox1;
        private SplitContainer splitContainer1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private DataGridView grdDeGroup;
        private DataGridViewTextBoxColumn colXh;
        private DataGridViewLinkColumn colNr;
        private System.Windows.Forms.Timer timer1;
        private DataGridView grdWorkContent;
        private RadioButton rbQdGroup;
        private RadioButton rbQdTzRow;
        private DataGridViewTextBoxColumn colWorkXh;
        private DataGridViewTextBoxColumn colWorkNr;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panel3;
        private RadioButton radioButton1;
        private RadioButton radioBtnReplace;
        private RadioButton radioBtnAdd;
        private Label label1;
        private TreeList qdzyListing;
        private TreeListColumn colBH;
        private TreeListColumn colMc;
        private TreeListColumn colDW;
        private TreeListColumn colDJ;
        private CheckBox ckbXmtzHs;

        /// <summary> 窗格所读的工作区（Init 给的工作区）；未给时为 null </summary>
        public XmWorkspace XmWorkspace
        {
            get
            {
                // Every read sets XmDocumentService.Current to the pane's workspace when there is
                // one, so even property reads switch the current document service.
                XmWorkspace workspace = XmWorkspace.Of(this.Workspace);
                if (workspace != null)
                    XmDocumentService.Current = workspace;
                return workspace;
            }
        }

        /// <summary> 窗格所查的数据：清单（默认）或定额 </summary>
        public QuerySource WorkContent { get; set; } = QuerySource.清单;

        /// <summary> 大于 0 时按所选的工作内容行（pipeXh）刷新指引 </summary>
        private int pipe;

        /// <summary> 所选的工作内容行；-1 为未选 </summary>
        private int pipeXh = -1;

        /// <summary>
        /// 把指引表放进清单做法树：每行一个节点，节点的 Tag 为它的行（树按数据源重建节点后亦然，TagRows）
        /// </summary>
        private void DataPageView(DataTable dt)
        {
            // TagRows runs right after binding as well as on NodesReloaded, so the tags exist even
            // before any reload event.
            qdzyListing.DataSource = dt;
            TagRows(qdzyListing, EventArgs.Empty);
        }

        private void TagRows(object sender, EventArgs e)
        {
            // The always-true predicate visits every node, children included; a node gets its
            // DataRow when the record is a DataRowView, and the record itself otherwise.
            foreach (TreeListNode node in qdzyListing.FindNodes(p => true))
            {
                DataRowView view = node.DataRecord as DataRowView;
                node.Tag = view != null ? view.Row : node.DataRecord;
            }
        }

        /// <summary>
        /// 指引行的工程量改动后：指引表中同定额编号（行的第 4 格）各行的 XZGCLL 随之改为该值
        /// </summary>
        private void RefreshAssociated(XmStringColumnItem column, ListingGuideManager manager)
        {
            // Without a QdWorkContent table there is nothing to update.
            if (manager.QdWorkContent == null)
                return;
            // Column 4 may hold several codes joined by '^'; with "A^B", rows whose
            // RaldaZa_QuDingBianHao is A or B get the value.
            string code = Notations.DecodeAttributeFromPan(column.Parent.Columns[4].Value);
            foreach (DataRow row in manager.QdWorkContent.Rows)
                if (code.Split('^').Contains(row["RaldaZa_QuDingBianHao"].ToString()))
                    row["XZGCLL"] = column.Value;
        }

        /// <summary>
        /// 窗格随工作区：此后工作区中成为当前的清单（或其下的定额）由窗格读入指引
        /// </summary>
        public override void Init(IDocumentWorkspace workspace)
        {
            base.Init(workspace);
            XmWorkspace xmWorkspace = this.XmWorkspace;
            DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
            if (documentWorkspace != null)
                documentWorkspace.ActiveXmItemChanged += (sender, e) =>
                {
                    if (e != null && e.Arg != null && !this.IsDisposed)
                        this.RefreshData();
                };
        }
    }
}
