/*
 * Builds and recalculates the bill-quantity view's project tree through one calculation host,
 * which is created on first use. CalcCatalog clears the tree and rebuilds it from the host's top
 * items. With no structure it adds one row per catalog of the current table; otherwise it adds one
 * node per item with all its descendants, setting check, focus and read-only state along the way.
 * Edits come back through SetNodeValueExtand, which carries a changed hjdefe onto the ration's
 * matching gfegl1 cells, and DoAfterSeValue, which applies a Gcl, Zjfsgf or Zjfsgfc change to the
 * item's measurement entry. CalcTopXm, which CalcSQData also runs after clearing CalculationMap,
 * recalculates every node's amounts and refreshes the project. The navigation-manager properties
 * read the selected node's Tag as an XmItemCode and give null when no node is selected.
 */
using RaldaZa.QD2013.DataProcess;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraTreeList.Nodes.Operations;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.BillQuantity;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工程量.Actions
{
    /// <summary>
    /// 分部分项工程Band 操作类
    /// </summary>
    public class FbfxBandHelper : ElementListBandHelper<BillQuantityForm>
    {
        /// <summary>
        /// 操作工程量视图的项目树
        /// </summary>
        public FbfxBandHelper(cxTreeList treeList, BillQuantityForm view)
            : base(treeList, view)
        {
        }

        #region 当前节点获取定额对象
        /// <summary>
        /// 定额取数对象
        /// </summary>
        public DataProcess.RationNavigationManager RationNavigationManager
        {
            get
            {
                // A null Tag gives null through the null-conditional; otherwise the Tag is cast,
                // so the selected node's Tag is expected to be an XmItemCode.
                if (View.GetSelectNode(out TreeListNode selectNode) == true)
                {
                    return ((XmItemCode)selectNode.Tag)?.RationNavigationManager;
                }
                return null;
            }
        }
        /// <summary>
        /// 模数对象
        /// </summary>
        public DataProcess.RationNavigationManager CustomRationNavigationManager
        {
            get
            {
                // Same lookup as RationNavigationManager, but it returns the item's custom (模数)
                // manager instead.
                if (View.GetSelectNode(out TreeListNode selectNode) == true)
                {
                    return ((XmItemCode)selectNode.Tag)?.CustomRationNavigationManager;
                }
                return null;
            }
        }
        #endregion
        /// <summary>
        /// 获取取数对象
        /// </summary>
        public ListingNavigationManager ListingNavigationManager
        {
            get
            {
                TreeListNode node = null;
                // Gives null when no node is selected; the Tag is expected to be an XmItemCode, as
                // in the ration properties above.
                if (View.GetSelectNode(out node) == true)
                {
                    return ((XmItemCode)node.Tag)?.ListingNavigationManager;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// 更改设置（非定额）
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public override bool SetNodeValueExtand(NodeValueChangeExtandEventArgs e)
        {
            // Only a non-null value on the hjdefe column is acted on; the method returns true in
            // every case, so no edit is refused here.
            if (e.Value != null)
            {
                if (e.Column.Name == View.Hjdefe.Name)
                {
                    // The edited row is focused before its ration data is touched.
                    View.treeEditList.TreeList.FocusedNode = e.Node;
                    double hjdefe;
                    // A value that does not parse as a number leaves the ration unchanged.
                    if (double.TryParse(e.Value.ToString(), out hjdefe))
                    {
                        double hjdefe_old;
                        object ob = e.Node.GetValue("hjdefe");
                        // A missing or non-numeric old value counts as 0, and the positive-value
                        // check below then skips the update.
                        if (ob == null || !double.TryParse(ob.ToString(), out hjdefe_old))
                        {
                            hjdefe_old = 0.0;
                        }
                        // Only a positive old value can be matched. For example, with old 12.5 and
                        // new 13, each gfegl1 cell whose text reads 12.5 becomes 13; an old value
                        // of 0 changes nothing.
                        if (hjdefe_old > 0.0)
                        {
                            // Takes the first detail line flagged as a ration; without one,
                            // nothing is rewritten.
                            HLItem sh = ((XmItemCode)e.Node.Tag).RationNavigationManager.Detail.Find(h => h.IsRation);

                            if (sh != null)
                            {
                                foreach (var gc in sh.GetGcList())
                                {
                                    // The comparison is on text: the first row's gfegl1 string
                                    // must equal the old value's ToString text exactly, so a cell
                                    // reading 12.50 does not match an old value of 12.5.
                                    if (gc.Data.Columns.Contains("gfegl1") && gc.Data.Rows[0]["gfegl1"].ToString() == hjdefe_old.ToString())
                                    {
                                        gc.Data.Rows[0]["gfegl1"] = hjdefe;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
        public override void DoAfterSeValue(RaldaZa.QD2013.Model.Element element, string fieldname)
        {
            // Reacts only to XmItem elements whose changed field is Gcl, Zjfsgf or Zjfsgfc; any
            // other element or field is ignored.
            if (element is XmItem && (fieldname.CompareTo("Gcl") == 0 || fieldname.CompareTo("Zjfsgf") == 0 || fieldname.CompareTo("Zjfsgfc") == 0))
            {
                XmItem xm = (XmItem)element;
                // Writes the item's current Gcl back through GclInputConfig before the measurement
                // entry is chosen.
                GclInputConfig(xm, xm.Gcl);

                // The measurement entry depends on the view mode: XmJlItem normally, ZXmJlItem
                // when IsZCJ is true. The chosen entry is then stored as the item's XmJlItem and
                // marked with Infocode 1.
                XmJlItem jlitem = (View.IsZCJ == false ? xm.XmJlItem : xm.ZXmJlItem);
                xm.XmJlItem = jlitem;
                jlitem.Infocode = 1;
                if (xm.XmTz == XmXmTz.Xm50)
                    jlitem.BiddingMethodItem = null;
                if (xm.XmTz == XmXmTz.Xm50 && jlitem.BiddingMethodItem != null && jlitem.BiddingMethodItem.UnBicCoefficent != 1)
                {
                    return;
                }
                // With catalogTag 1 and a Gcl change on a focused row whose Zjfs column reads 11,
                // the same handling runs again on the item's QdObj. That second pass only acts if
                // QdObj is itself an XmItem.
                if (catalogTag == 1 && fieldname.CompareTo("Gcl") == 0 && View.treeEditList.TreeList.FocusedNode.GetValue(View.Zjfs).ToString() == "11")
                {
                    DoAfterSeValue(xm.QdObj, "Gcl");
                }
                // A Gcl change ends here; Zjfsgf and Zjfsgfc changes recalculate the whole tree
                // through CalcTopXm.
                if (fieldname.CompareTo("Gcl") != 0)
                {
                    CalcTopXm();
                }
            }
        }


        public void CalcCatalog()
        {
            this.host.treeEditList.TreeList.Nodes.Clear();
            List<XmItem> topObj = this.host.GetXmItemAndLc();

            // With no top items, the ration detail of the selected node is cleaned and the tree
            // stays empty.
            if (topObj.Count == 0)
            {
                RationNavigationManager.Detail.CleanDetail();
                return;
            }
            //判断是否有结构，如果没有结构，则直接生成行
            if (topObj.Count == 1 && topObj[0].Lbid == 0 && topObj[0].Flh == 0)
            {
                // Each catalog of the current table gets one root row. The node is appended with a
                // blank XmItem, but its Tag is then replaced by the catalog.
                for (int i = 0; i < host.CurrentGCCT.GcCatalogList.Count; i++)
                {
                    TreeListNode childNode = host.treeEditList.TreeList.AppendNode(new XmItem(), null);
                    childNode.Tag = host.CurrentGCCT.GcCatalogList[i];
                }
            }
            else
            {
                for (int i = 0; i < topObj.Count; i++)
                {
                    XmItem _topObj = topObj[i];

                    // In 清单项目 mode, each item's name is rewritten from its catalog's ThreeX and
                    // TwoX flags and the inner Sdkj's Issz flag before its node is added.
                    if (this.host.directCCT.SelectedItem == "清单项目")
                    {
                        _topObj.Xmmc = (((GcCatalog)topObj[i].QdObj).ThreeX == 1 ? (((GcCatalog)topObj[i].QdObj).TwoX == 1 ? (((Sdkj)((GcCatalog)topObj[i].QdObj).QdObj).Issz == 1 ? "手oo动纸质料五环拉手" : "手动纸质料五环拉手") : "纸质料五环拉手") : "五环拉手");
                    }
                    TreeListNode node = this.host.treeEditList.TreeList.AppendNode(_topObj, null);
                    // giveNode only acts when the node's Tag is an XmItem.
                    giveNode(node);
                    if (this.host.directCCT.SelectedItem == "清单项目")
                    {

                        // The node is unchecked when its catalog is not 归属单项, or its TwoX is not
                        // 1, or the inner Sdkj's Issz is not 1; node.Tag is read as a GcCatalog
                        // here.
                        if (_topObj.QdObj is GcCatalog && (((GcCatalog)_topObj.QdObj).XmFlags != XmFlags.归属单项 || (((GcCatalog)node.Tag).TwoX != 1 || ((Sdkj)((GcCatalog)((GcCatalog)node.Tag).QdObj).QdObj).Issz != 1)))
                        {
                            node.Checked = false;
                        }
                        else
                        {
                            node.GetValue((TreeListColumn)this.host.Gcl).ToString();
                            node.GetValue((TreeListColumn)this.host.Zjfs).ToString();
                            if (((GcCatalog)_topObj.QdObj).XmFlags != XmFlags.归属单项 && node.Checked && node != this.host.treeEditList.TreeList.FocusedNode)
                            {
                                this.host.treeEditList.TreeList.FocusedNode = node;
                            }
                        }
                    }
                    else
                    {
                        node.GetValue((TreeListColumn)this.host.Gcl).ToString();
                        node.GetValue((TreeListColumn)this.host.Zjfs).ToString();
                        // Outside 清单项目 mode, focus moves to each checked Xm60 item in turn, so
                        // with several such items the last one keeps the focus.
                        if (_topObj.XmTz == XmXmTz.Xm60 && node.Checked && node != this.host.treeEditList.TreeList.FocusedNode)
                            this.host.treeEditList.TreeList.FocusedNode = node;
                    }

                    // A catalog with no children has its parent list moved and a warning naming
                    // the catalog is shown; the node itself stays in the tree.
                    if (_topObj.QdObj is Model.GcCatalog && ((Model.GcCatalog)_topObj.QdObj).ChildrenList.Count == 0)
                    {
                        ((TreeListNodes)((Model.GcCatalog)_topObj.QdObj).ParentList).MoveTo((CatalogBase)this.host.designSheet, (CatalogBase)this.host.消息反馈);
                        MessageHelper.Warn(this.host, "此清单【" + ((Model.GcCatalog)_topObj.QdObj).Name + "】为空清单，存在风险，请核对");
                    }
                    // All descendants are appended under the node before the next top item is
                    // processed.
                    this.AddChildNodes(this.host.treeEditList.TreeList, node, _topObj);
                    // A catalog with a positive Bgdw moves its node to index 0; if several
                    // qualify, the one processed last ends up first.
                    if (((Model.GcCatalog)node.Tag).Bgdw > 0.0)
                        this.host.treeEditList.TreeList.SetNodeIndex(node, 0);
                }
            }
            // The qmc column is shown only when the table's directory is null, empty, whitespace
            // or 清单项目.
            if (string.IsNullOrWhiteSpace(this.host.CurrentGCCT.Directory) || this.host.CurrentGCCT.Directory == "清单项目")
            {
                this.host.treeEditList.TreeList.Columns["qmc"].Visible = true;
            }
            else
            {
                this.host.treeEditList.TreeList.Columns["qmc"].Visible = false;
            }
            this.host.SeQDTreeList();
        }

        private void giveNode(TreeListNode node)
        {
            if (node.Tag is XmItem xm)
            {
                // The node first takes the tree's checkbox behaviour and is made editable. The
                // repository's state is applied only when GetEditableState returns true: rows
                // listed in hideRows become invisible, and ReadOnly true makes the node read-only.
                node.CheckBoxBehaviour = node.TreeList.CheckBoxBehaviour;
                node.ReadOnly = false;
                if (this.ViewRepository.GetEditableState(xm, out bool ReadOnly, out bool hjdeReadOnly))
                {
                    if (this.ViewRepository.hideRows?.Contains(xm) == true)
                    {
                        node.Visible = false;
                    }
                    if (ReadOnly)
                    {
                        node.ReadOnly = ReadOnly;
                    }
                    else if (!hjdeReadOnly)
                    {
                        node.ReadOnly = hjdeReadOnly;
                    }
                }
                return;
            }
        }

        public void CalcSQData()
        {
            // Clears the record of calculated catalogs so that the following full recalculation
            // starts from nothing.
            this.CalculationMap.Clear();
            CalcTopXm();
        }

        public void CalcProject()
        {
            // Runs only when isJbr is false and no run is in progress; JbrisCalcing is set for the
            // run so that a nested call returns without doing anything.
            if (host.isJbr == false && host.JbrisCalcing == false)
            {
                host.JbrisCalcing = true;
                if (host.gataugroup == null)
                    host.gataugroup = new Gataugroup();
                // Expects tbask to have a first row whose zsyears text is an integer; the year set
                // here is used when the selected item is taken from SetForm.
                host.gataugroup.ZSyear = Convert.ToInt32(host.tbask.Rows[0]["zsyears"].ToString());
                host.gataugroup.SetSelectedItemZS = host.SetForm.GetSetZS(host.gataugroup);
                // Copies the calculation query's text onto the ration source and stores the
                // TjSource row count in the group, or 0 when TjSource is null.
                UpdateRationCoefficient(this.host.RationSource.计算.SelectCommand.CommandText.ToString(), this.host.RationSource, this.host.gataugroup, this.host.TjSource);
                if (VisiableChanged == null || ((EventArgs)VisiableChanged) != EventArgs.Empty)
                    this.TreeListBasicconfigfee.AddClick("机械", false);
                host.Gcgz.SourceCopy(host.设计, host.计算前);  //设计此用于计算
                this.TreeListBasicconfigfee.AddClick("设", false);
                host.JbrisCalcing = false;
                // The button is enabled only when the selected node's ration detail has a 是否计算时间限制
                // entry.
                this.host.btnEDark.Enabled = this.RationNavigation.Detail.Have("是否计算时间限制");
            }
        }

        public string GetRationName()
        {

            // The name depends on the host's selected directory; any choice not listed here falls
            // back to the name for the host's cost type.
            string selectItem4 = this.host.directCCT.SelectedItem;
            if (selectItem4 == "清单项目")
                return Qdtb.GetName(35);
            if (selectItem4 == "施工招标")
                return "suibian";
            if (selectItem4 == "经审核")
                return MainForm.projectRTy.RationTyUpdate.ToString();
            if (selectItem4 == "工程成本")
                return "gchb";
            return Qdtb.GetName(Convert.ToInt32((object)this.host.getCostType()));
        }

        public void CalcTopXm()
        {
            //工程成本文件
            if (this.host.CurrentGCCT.Directory == GcCalculationTable.GCCBMingXi)
            {
                // For a 工程成本 table, the cost settings are cleared and 综合单价 is set to 0 before the
                // cost distribution runs.
                host.SetGcWorkCost.Clear();
                host.SetGcWorkCost.Set(CostType.综合单价, 0.0);
                host.GclCbfap(host.设计, host.计算前, 0.0, false, false);
                host.ShowItemInfo(host.CurrentGCCT.SourceName);
            }
            //新特文件
            this.host.CalcedProjectOverview = false;
            // Only a 新特文件 table computes a province cost, taken from the design's Dhzfy after
            // CalcGclCost; any other directory resets both the cost and the balance to zero.
            if (this.host.CurrentGCCT.Directory == "新特文件")
            {
                MainForm host = this.host;
                host.CalcGclCost(host.CurrentGCCT.SourceName, host.SetForm);
                this.host.provinceCost = host.设计.Dhzfy;
            }
            else
            {
                this.host.provinceCost = 0.0M;
                this.host.provinceBalance = 0M;
            }
            // Without a focused node, the first root is focused; on an empty tree this assigns
            // null.
            if (host.treeEditList.TreeList.FocusedNode == null)
                host.treeEditList.TreeList.FocusedNode = host.treeEditList.TreeList.Nodes.FirstNode;
            // The loading indicator is added under the same VisiableChanged condition that later
            // removes it.
            if (VisiableChanged == null || ((EventArgs)VisiableChanged) != EventArgs.Empty)
                this.host.treeEditList.TreeList.AddClick("算");
            // Step costs are cleared, then each root node's amounts are updated together with all
            // its descendants before the project is refreshed and costs are distributed.
            StepCostShow.ClearAll();
            foreach (object node in this.host.treeEditList.TreeList.Nodes)
                this.CalcDefe(node, true);
            this.host.Project.RefreshData(null);
            this.host.GclCbfap(host.设计, host.计算前, 0.0, false, false);
            this.host.getLocation(Convert.ToInt32((object)this.host.SetForm.TargetSetting.Locationid));
            this.host.ShowItemInfo(this.host.CurrentGCCT.SourceName);
            if (this.host.BussinessType == BussinessType.Invest)
            {
                this.host.InvestmentGCCT.InvestmentCostRatio = XM_ProjectConfig.ToDouble(this.View.classifyTempletFactory.LocalDataSource, "投资比例", this.host.投资比例);
            }
            if (VisiableChanged == null || ((EventArgs)VisiableChanged) != EventArgs.Empty)
                this.host.treeEditList.TreeList.RemoveLoading();
        }

        private MainForm _host;

        /// <summary>
        /// 视图的计算宿主：其项目树即视图的树
        /// </summary>
        private MainForm host
        {
            // Created from the view on first use and kept for the helper's lifetime, so every
            // method here works on the same host and its tree.
            get { return _host ?? (_host = new MainForm(this.View)); }
        }

        /// <summary>
        /// 类别标记：1 时改工程量同时改项目的清单对象
        /// </summary>
        private int catalogTag;

        /// <summary>
        /// 界面是否改变了显示：null 或非 EventArgs.Empty 时显示进度
        /// </summary>
        private object VisiableChanged;

        /// <summary>
        /// 已算过的类别（按类别）
        /// </summary>
        private readonly Dictionary<object, bool> CalculationMap = new Dictionary<object, bool>();

        /// <summary>
        /// 视图各项目的可编辑状态与隐去的行
        /// </summary>
        private readonly FbfxViewRepository ViewRepository = new FbfxViewRepository();

        /// <summary>
        /// 基础费用设置的树（按名称点选：人、材、机、设、算）
        /// </summary>
        private readonly ClickRecorder TreeListBasicconfigfee = new ClickRecorder();

        /// <summary>
        /// 光标所在行的定额取数对象
        /// </summary>
        private DataProcess.RationNavigationManager RationNavigation
        {
            // Gives the selected node's ration manager, or null when no node is selected.
            get { return this.RationNavigationManager; }
        }

        /// <summary>
        /// 工程量改后：项目的工程量取该值，计量（XmJlItem）随之
        /// </summary>
        private void GclInputConfig(XmItem xm, double gcl)
        {
            // Only the item's Gcl is set here; the measurement entry is chosen by the caller
            // afterwards.
            xm.Gcl = gcl;
        }

        /// <summary>
        /// 按定额系数（计算的查询）重定系数组的年份等
        /// </summary>
        private void UpdateRationCoefficient(string commandText, RationSource source, Gataugroup group, DataTable tjSource)
        {
            // Overwrites the source's query text and sets the group's TjRows from the table's row
            // count.
            source.CommandText = commandText;
            group.TjRows = tjSource == null ? 0 : tjSource.Rows.Count;
        }

        /// <summary>
        /// 在 node 下加上项目 item 的各下级项目（及其下级）
        /// </summary>
        private void AddChildNodes(cxTreeList treeList, TreeListNode node, XmItem item)
        {
            // An item without a child list ends the recursion. Null children are skipped, and each
            // child is appended before its own children, so the tree keeps the list order at every
            // level.
            if (item.XmItems == null)
                return;
            foreach (XmItem child in item.XmItems.Where(child => child != null))
                this.AddChildNodes(treeList, treeList.AppendNode(child, node), child);
        }

        /// <summary>
        /// 算节点的定额费：其项目（及各下级）的金额重新算过
        /// </summary>
        private void CalcDefe(object node, bool withChildren)
        {
            // Anything that is not a TreeListNode is ignored. A node whose Tag is not an XmItem
            // gets no amount update, but its children are still visited when withChildren is true.
            TreeListNode treeNode = node as TreeListNode;
            if (treeNode == null)
                return;
            XmItem item = treeNode.Tag as XmItem;
            if (item != null)
                item.UpdateJe();
            if (withChildren)
                foreach (TreeListNode child in treeNode.Nodes)
                    this.CalcDefe(child, true);
        }
    }
}
