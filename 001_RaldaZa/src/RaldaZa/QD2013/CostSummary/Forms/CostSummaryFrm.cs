/*
 * Shows the active catalog's cost summary table in a banded tree list, with a toolbar for the fee
 * template, a contract-price coefficient, the contract-price template and the non-uniform
 * calculation switch. Init hooks the workspace's page and catalog events, and LoadData reloads the
 * tree and its captions whenever this page is the active view. The tree's events decide what may
 * be edited, and the base column's popup panel sends edited expressions back through
 * PerformValueChange. A template change writes three tax codes on the static WjtzXmCalc2.Obj
 * before recalculating. The two expansion classes at the end publish the form as a document page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using FeeTemplate = RaldaZa.QD2013.QDBusiness.FeeTemplate;
using RaldaZa.UIControl;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RaldaZa.QD2013.费用编辑.Forms.Shared;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.CostSummary.Forms
{
    public partial class CostSummaryFrm : global::费用编辑.Forms.BaseFeeForm, ISysVarPopup
    {
        #region Declare
        //一些选项改变后不需要调整树，
        //下拉窗体内方法中使用此哈希表判断一下是否需要调整树
        private Hashtable ht;

        /// <summary>
        /// GetInfoItems returns this list, or a new empty list while it is null.
        /// </summary>
        private IEnumerable<IInfoItem> _lst;

        //用于展开功能选择下拉菜单控件
        public DevExpress.XtraEditors.PopupContainerControl PopControl;

        //下拉展开的界面
        private SysVarsPopForm _mypop1;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnAddDelete;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnAddUpdate;
        private System.Windows.Forms.Panel pnlCenter;
        private System.Windows.Forms.Panel pnlBottom;
        private DevExpress.XtraTab.XtraTabControl tabCostSumarry;
        private DevExpress.XtraTab.XtraTabPage tpProjectList;
        //新增子项菜单
        private DevExpress.XtraBars.PopupMenu pmAddX;
        private DevExpress.XtraBars.BarManager bmAddX;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barBtnAddDWGC;
        private DevExpress.XtraBars.BarButtonItem barBtnAddFXGC;
        private RaldaZa.UIControl.cxTreeList tlProjectList;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbJS;
        private System.Windows.Forms.ContextMenuStrip cmsCostSummary;
        private System.Windows.Forms.ToolStripMenuItem 插入ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddDWGC;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddFXGC;
        private System.Windows.Forms.ToolStripMenuItem tsmiImport;
        private System.Windows.Forms.ToolStripMenuItem tmsiExport;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButton11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// Parsed as the coefficient that turns the total (zj) into the contract price (fbj);
        /// InitializeComponent starts it at "1".
        /// </summary>
        public System.Windows.Forms.ToolStripTextBox edt发包价系数;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit40;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit41;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit42;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit43;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit44;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit45;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit46;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit47;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit48;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit49;
        private System.Windows.Forms.ToolStripButton toolStripButton12;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn226;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn227;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn228;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn229;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn230;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn231;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn232;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn235;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn236;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn237;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn238;
        /// <summary>
        /// Editor of the 计算基础 column; its popup holds _mypop1, and its events load and save the
        /// focused fee's base.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit _popEdit;
        public RaldaZa.UIControl.cxTreeList tlCostSummary;
        private System.Windows.Forms.ToolStripButton toolStripButton13;
        private RaldaZa.UIControl.cxSplitter cxSplitter2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand8;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand7;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand9;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand23;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand10;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand24;
        /// <summary>
        /// CheckOnClick is set, so Checked has already flipped when its Click handler runs and
        /// tells that handler which branch to take.
        /// </summary>
        public System.Windows.Forms.ToolStripButton btn仅应用本单位工程;
        public System.Windows.Forms.ToolStripButton btn执行发包价;
        public System.Windows.Forms.ToolStripLabel lbl百分比;
        public System.Windows.Forms.ImageList checkStateImages;
        public System.Windows.Forms.ToolStripLabel lbFymb;
        public System.Windows.Forms.ToolStripComboBox FymbItems;
        private System.Windows.Forms.ToolStripButton toolStripButton10;

        #endregion

        #region Constructor

        /// <summary>
        /// Bands are switched on before Init loads any rows.
        /// </summary>
        public CostSummaryFrm()
        {
            InitializeComponent();

            tlCostSummary.BandsEnabled = true;
            tlCostSummary.CollapseAll();
        }

        /// <summary>
        /// 参照方法层级列表-----计算文字转换成列表需要的编码
        /// </summary>
        /// <returns></returns>
        public override string GetFyTableType()
        {
            // Each test gets the real ration of the active catalog, and the first one that matches
            // picks the table kind; when none matches, the base class decides.
            if (BiaoZhunHelper.IsTjdBz(curFxgc.GetRealRation()))
                return "费用汇总表";
            else if (BiaoZhunHelper.IsGljsYuebbz(curFxgc.GetRealRation()))
                return "管理计算月报表";
            else if (BiaoZhunHelper.IsGljqDiaoBoBiaoNew(curFxgc.GetRealRation()))
                return "管理费股份制南苏(超概)";
            else if (BiaoZhunHelper.IsGljsma(curFxgc.GetRealRation()))//管理计算明安361
                return "管理费汇总表";
            else if (BiaoZhunHelper.IsJgclManHs(curFxgc.GetRealRation()))//加工材料135
                return "加工材料简易计算";
            else if (BiaoZhunHelper.IsWzhtHs(curFxgc.GetRealRation()))//物资行天15
                return "物资行天15营业税0.0314%";
            else
                return base.GetFyTableType();
        }

        #endregion



        /// <summary>
        /// Brings the tree in step with the recalculated data, then repaints it.
        /// </summary>
        public override void ReCalcUpdate()
        {
            FormationTreeHelper.UpdateSyncUp(tlCostSummary);
            tlCostSummary.Refresh();
        }

        public override FyTable FyTable
        {
            get
            {
                // Null when there is no active catalog or it has no table; GetFyList and
                // RefreshColumnsSetting check for this.
                if (curFxgc == null || curFxgc.FyTable == null) return null;

                return curFxgc.FyTable;
            }
        }

        public override cxTreeList OperatingTreeList
        {
            get { return tlCostSummary; }
        }

        /// <summary>
        /// Column captions are reset only when the table passes CheckFyTable; otherwise an error is
        /// shown and the captions stay as they were.
        /// </summary>
        public override void AfterRefreshData()
        {
            if (!bllCom.CheckFyTable(FyTable))
                ShowError("费用表数据可能存在错误！");
            else RefreshColumnsSetting();//刷新时重新设置列名
        }

        /// <summary>
        /// The base setup runs first, then band mode is forced on and node dragging is turned off.
        /// </summary>
        public override void BandActions()
        {
            base.BandActions();
            tlCostSummary.OptionsView.ShowBandsMode = true;
            tlCostSummary.BandsEnabled = true;
            tlCostSummary.OptionsBehavior.DragNodes = false;//不允许拖拽单位工程
        }
        private void tlCostSummary_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {

        }

        //计取费用明细子弹窗需要处理的
        public override List<FyTable> GetFyTablesInCurDWGC()
        {
            // Returns null, not an empty list, unless the active catalog is a sub-project (Fxgc);
            // then it returns a list with that catalog's one table.
            if (!IsCurrentNodeFxgc) return null;

            return new List<FyTable>() { curFxgc.FyTable };
        }

        private void btnModifyOther_Click(object sender, EventArgs e)
        {
        }

        private void btnIncludeFbjMb_Click(object sender, EventArgs e)
        {
            // Only tables that pass IsRenderXfFb take the contract-price template; the others get
            // a notice and nothing changes.
            if (!bllCom.IsRenderXfFb(curFxgc))
            {
                ShowMessage("仅发包类汇总表可以应用二次费用模板~");
                return;
            }

            // The tree is reloaded after the fee item is added, so the new rows show.
            bllCom.OprIncludeFeeItem(curFxgc, true);
            FormationTreeHelper.LoadFyTreeData(tlCostSummary, curFxgc);
        }

        private void edtFbXs_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter (key value 13) applies the coefficient; SuppressKeyPress keeps the key
            // from reaching the text box.
            if (e.KeyValue != 13) return;

            e.SuppressKeyPress = true;
            var value = edt发包价系数.Text.Trim().ToDouble(0);
            curFxgc.gczj.fbj = StringHelper.DoubleToStr(curFxgc.gczj.zj * value, 2);
            tlCostSummary.Refresh();
        }

        private void edtFbXs_Leave(object sender, EventArgs e)
        {
            // Same calculation as on Enter, so a coefficient typed in and then left by tabbing or
            // clicking away is applied as well.
            var value = edt发包价系数.Text.Trim().ToDouble(0);
            curFxgc.gczj.fbj = StringHelper.DoubleToStr(curFxgc.gczj.zj * value, 2);
            tlCostSummary.Refresh();
        }

        /// <summary>
        /// RunNewCalc is set first; the reload is skipped while the tree's data-source list is
        /// null.
        /// </summary>
        public override void RefreshData()
        {
            RunNewCalc = true;
            if (FormationTreeHelper.GetDataSourceAsList(tlCostSummary) == null) return;
            FormationTreeHelper.LoadFyTreeData(tlCostSummary, curFxgc);

            RefreshColumnsSetting();
        }

        private void tlCostSummary_CustomDrawNodeCell(object sender,CustomDrawNodeCellEventArgs e)
        {
         
        }

        private void tlCostSummary_ShowingEditor(object sender,CancelEventArgs e)
        {
            // The number column cannot be edited when the editor setting ShowAsGdei is "N".
            if (Resources.EditorSetting.GetInstance().ShowAsGdei == "N" && tlCostSummary.FocusedColumn==this.序号列)
            {
                e.Cancel = true;
            }

            // In the node column only fee rows can be edited, and then only while
            // IsFyNodeNameReadOnly returns false; every other row is refused.
            if (tlCostSummary.FocusedColumn == tlCostSummary.NodesColumn)
            {
                if (isCurrentNodeFy)
                {
                    e.Cancel = IsFyNodeNameReadOnly();
                }
                else
                {
                    e.Cancel = true;
                }
            }

           
        }

        private void tlCostSummary_CustomNodeCellEdit(object sender,GetCustomNodeCellEditEventArgs e)
        {
            // Only tables for which IsFyFchTable is true, and only rows whose 专业 is 非发包, get the
            // read-only editor below.
            if (bllCom.IsFyFchTable(FyTable))
            {
                if (e.Node["专业"] != null && e.Node["专业"].ToString() == "非发包")
                {
                    // Columns are picked by their position in Columns, so adding or reordering
                    // columns changes which ones get locked.
                    if (e.Column == tlCostSummary.Columns[2] || e.Column == tlCostSummary.Columns[6])                    
                        e.RepositoryItem = readonlyEdit;
                    // The amounts are compared as text, so a value of "0.00" is not equal to "0"
                    // and still locks the cell.
                    if (e.Node["金额"] != null && e.Node["金额"].ToString() != "0" && e.Column == tlCostSummary.Columns[4])
                        e.RepositoryItem = readonlyEdit;
                    if (e.Node["实得金额"] != null && e.Node["实得金额"].ToString() != "0" && e.Column == tlCostSummary.Columns[10])
                        e.RepositoryItem = readonlyEdit;
                }
            }
        }

        /// <summary>
        /// The focused row is the one the fee commands act on, so the tree is repainted when the
        /// focus moves.
        /// </summary>
        private void tlCostSummary_FocusedNodeChanged(object sender,FocusedNodeChangedEventArgs e)
        {
            RefreshFocusedNode();
        }

     
        /// <summary>
        /// The local cmbJS is the sender and hides the field of the same name; values other than
        /// the two checked here leave the colour unchanged.
        /// </summary>
        private void repositoryItemComboBox1_EditValueChanged(object sender, EventArgs e)
        {
            ComboBoxEdit cmbJS = (ComboBoxEdit)sender;
            String BZQF = cmbJS.EditValue.ToString();
            if (BZQF == "广东省") cmbJS.BackColor = System.Drawing.Color.Yellow;
            if (BZQF == "扬州市") cmbJS.BackColor = System.Drawing.Color.White;
        }

        private void tlCostSummary_DoubleClick(object sender,EventArgs e)
        {
        
        }

        #region 已经类化处理
        /// <summary>
        /// Each call makes new Font objects, for the tree and for every column header, keeping
        /// their font families.
        /// </summary>
        public override void SetFontSize(int size)
        {
            SetFontSizeInternal(tlCostSummary, size);
            foreach (TreeListColumn col in tlCostSummary.Columns)
            {
                col.AppearanceHeader.Font = new System.Drawing.Font(col.AppearanceHeader.Font.FontFamily, size);
            }
        }

        /// <summary>
        /// Only the column at index 1 is switched; the others keep their own ReadOnly settings.
        /// </summary>
        public override void SetEditState(bool readOnly)
        {
            TreeListColumn col = tlCostSummary.Columns[1];
            col.OptionsColumn.ReadOnly = readOnly;
        }

        public override void GoTofocus(IQList list)
        {
            FormationTreeHelper.GoTofocus(tlCostSummary, list);
        }

        public override void GoTofocus(Element element)
        {
            FormationTreeHelper.GoTofocus(tlCostSummary, element);
        }
        #endregion

        public override void Notify(ViewNotifyState state)
        {

        }

        private void btn仅应用本单位工程_Click(object sender, EventArgs e)
        {
            // The check runs before the wait cursor and BeginUpdate, so a failed check changes
            // nothing.
            if (!bllCom.CheckFyTable(curFxgc.FyTable))
            {
                ShowError("费用表数据可能存在错误！");
                return;
            }

            Cursor = Cursors.WaitCursor;
            this.tlCostSummary.BeginUpdate();

            if (btn仅应用本单位工程 != null && btn仅应用本单位工程.Checked)
            {
                #region 动态非均匀关系计算
                //处理系数 直接费 税金 差额 三个步骤合并为一个
                var temp = bllCom.GetFyItemsWithFxCol(curFxgc.FyTable);
                // Works out the non-uniform results from the catalog's type, its Jjyj, the rows
                // with coefficient columns, the total zj and the Jjgd items that pass
                // FyItemInJjgd.
                var BlAndSqDic = WjtzXmCalc2.CalcFegldWithType(curFxgc.GType, curFxgc.Doc.Jjyj, temp,
                    curFxgc.gczj.zj,
                    curFxgc.Doc.Jjyj.JjgdItems.Where(x => bllCom.FyItemInJjgd(x.IndexName)), false);

                // Afterwards each of these rows gets sqbl 0 and takes je2021 as its Amount,
                // because the non-uniform calculation reads the amount and not the rate.
                temp.ForEach(fy =>
                    {
                        fy.sqbl = 0;
                        fy.Amount = StringHelper.DoubleToStr(fy.je2021.ToDouble());//费率不送到金额里去,但是非均匀计算又要用金额
                    });
                #endregion
            }
            else
            {
                #region 取消动态均匀
                // Select with ToList is used only to run the lambda, clearing sqbl on every row of
                // the table.
                curFxgc.FyTable.FyItems.Select(x =>
                {
                    x.sqbl = 0;
                    return x;
                }).ToList();

                #endregion
            }

            // The whole project is recalculated before the columns are set and the tree is
            // reloaded.
            CommonOperations.RecalcUpdate();

            // When ShowFegl does not parse as a bool, the column layout is left as it is;
            // RefreshData, called next, sets these columns' Visible again from the same setting.
            var a = bool.TryParse(Resources.SysParams.GetInstance().ShowFegl, out bool b);
            if (a)
            {
                if (b)
                {
                    tlCostSummary.Columns["分部非均匀系数"].VisibleIndex = 24;
                    tlCostSummary.Columns["措施非均匀系数"].VisibleIndex = 24;
                    tlCostSummary.Columns["非均匀系数"].VisibleIndex = 24;
                    tlCostSummary.Columns["非均匀系数税金"].VisibleIndex = 25;
                }
                else
                {
                    tlCostSummary.Columns["分部非均匀系数"].VisibleIndex =-1;
                    tlCostSummary.Columns["措施非均匀系数"].VisibleIndex =-1;
                    tlCostSummary.Columns["非均匀系数"].VisibleIndex =-1;
                    tlCostSummary.Columns["非均匀系数税金"].VisibleIndex =-1;
                }
            }

            RefreshData();

            this.tlCostSummary.EndUpdate();
            Cursor = Cursors.Default;
        }

        private void tlCostSummary_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects all rows of the tree, and the key is not passed on to the tree's own
            // handling.
            if (e.KeyData == (Keys.Control | Keys.A))
            {
                e.SuppressKeyPress = true;
                FormationTreeHelper.SelectAll(tlCostSummary);
            }
        }


        /// <summary>
        /// 切换模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FymbItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The empty choice, put back when the notice is cancelled before any template was
            // chosen, changes nothing.
            if (this.FymbItems.SelectedItem == null)
            {
                return;
            }
            // A dialog result other than OK puts back OldSelectedItem and returns before the shared codes
            // or the variables are touched.
            if (this.FymbItems.SelectedItem.ToString().Contains("服务等相关费用"))
            {
                // Picking 服务等相关费用 first asks for confirmation in a modal notice.
                int result = ShowFwChangeOpr();
                if (result != (int)DialogResult.OK)
                {
                    this.FymbItems.SelectedItem = this.OldSelectedItem;
                    return;
                }
            }

            #region 如果选择是非出口品，清空量税费金额
            // The export template uses the codes 0103/0107/0119, and every other template uses
            // 0104/0108/0120. They are written to the static WjtzXmCalc2.Obj, so later
            // calculations read the set that belongs to the chosen template.
            if (this.FymbItems.SelectedItem.ToString().Contains("限额内出口货物、劳务和服务"))
            {
                QDBusiness.WjtzXmCalc2.Obj.LinshuiBm = "0103";
                QDBusiness.WjtzXmCalc2.Obj.LinFeiBm = "0107";
                QDBusiness.WjtzXmCalc2.Obj.LinjiaoshuifujiaBm = "0119";
            }
            else
            {
                QDBusiness.WjtzXmCalc2.Obj.LinshuiBm = "0104";
                QDBusiness.WjtzXmCalc2.Obj.LinFeiBm = "0108";
                QDBusiness.WjtzXmCalc2.Obj.LinjiaoshuifujiaBm = "0120";
            }
            #endregion


            //费用模板切换
            if (!HtIsWzsbxt)
            {
                // HtIsWzsbxt stays true after the notice has been refused once, until a later
                // confirmation clears it. For example, after refusing the notice and then picking
                // 一般计税模板, the variables are not refreshed.
                VarsHelper.RefreshSetNewValue(curFxgc);//此处是费用模板切换用到的地方所以放入核心中
            }

            // Recalculates with the new codes first, then Reselect runs.
            ReCalc();//费用模板replaceItem
            CommonOperations.Reselect();
        }

        private int ShowFwChangeOpr()
        {
            // The notice's close box is hidden, and the dialog is shown at full size.
            FrmMsgLable2 f = new FrmMsgLable2("温馨提示");
            f.SetHiddenColse();
            f.SetMsg("<a>您选择的服务模板出错，请重新选择模板！</a></br>该模板只用于编制不属于出口退税服务模板，具体内容如下：<lable>其他现代服务（不含现代服务业），属于出口退税服务指规定：<br/>境内单位和个人提供的向境外收取外汇的《销售服务、 无形资产、不动产注释》范围内的税目（以下称“应税服务”）适用免抵退税或免退税政策，但适用简易办法征税的除外。<br/>必要时，国家税务局可以根据经济运行情况和应税服务的整体税负情况，调整应税服务的退税政策。</lable></br>请了解政策文件后再选择！");
            f.SetMaxSize();
            f.ShowDialog();
            // On OK, the text to write is chosen by XtmbNoXz; when none of the three names
            // matches, xzkj stays empty.
            if (f.DialogResult == DialogResult.OK)
            {
                //如果是专注应税模板，对应的模板需要是应税模板

                string xzkj = "";
                if (curFxgc.FyTable.XtmbNoXz == "应税服务模板-无形资产不动产")
                {
                    xzkj = "证券机构以质押式卖出回购方式买入的股票alianba";
                }
                else if (curFxgc.FyTable.XtmbNoXz == "应税服务模板")
                {
                    xzkj = xzkj = "交通运输业建筑安装劳务公路管理部门征收的公路运输管理费";
                }
                else if (curFxgc.FyTable.XtmbNoXz == "应税服务模板-死亡赔偿金")
                {
                    xzkj = xzkj = "除铁路建设基金免征外其他都征收";
                }

                // Clearing HtIsWzsbxt lets the caller refresh the variables again.
                HtIsWzsbxt = false;
                // The caller's template branch runs after this method returns and sets LinshuiBm
                // again; for 服务等相关费用 it writes the non-export code set.
                QDBusiness.WjtzXmCalc2.Obj.LinshuiBm = "0103";

                // Select with ToList only runs the lambda: every Jjgd item whose linshui contains
                // 补征税金 is set to "0.00".
                curFxgc.Doc.Jjyj.JjgdItems.Where(i => i.linshui.Contains("补征税金")).Select(i =>
                {
                    i.linshui = "0.00";
                    return i;
                }).ToList();

                // Rows whose name contains 补征税金 take xzkj as their Amount, which may be the empty
                // text.
                curFxgc.FyTable.FyItems.Where(fy => fy.MC.Contains("补征税金")).Select(fy => { fy.Amount = xzkj; return fy; }).ToList();

                curFxgc.Doc.Jjyj.JjgdItems.Where(i => i.linshui.Contains("补征附加费")).Select(i =>
                {
                    i.linshui = "0.00";
                    return i;
                }).ToList();
                curFxgc.FyTable.FyItems.Where(fy => fy.MC.Contains("补征附加费")).Select(fy =>
                {
                    fy.Amount = "0.00";
                    return fy;
                }).ToList();

                // Here linFei, not linshui, is tested and cleared.
                curFxgc.Doc.Jjyj.JjgdItems.Where(i => i.linFei.Contains("补征附加费")).Select(i =>
                {
                    i.linFei = "0.00";
                    return i;
                }).ToList();
            }
            else
            {
                // When the notice is refused, HtIsWzsbxt is set and the project is recalculated
                // before the caller puts back OldSelectedItem.
                HtIsWzsbxt = true;
                CommonOperations.RecalcUpdate();
            }

            // The caller compares this cast value with DialogResult.OK.
            return (int)f.DialogResult;
        }

        #region Methods

        ///
        /// 发包价切换 -> 切换发包类汇总表中的费用模板
        /// 本方法是FbjChange的一个具体实现，切换发包类汇总表模板
        /// 切换第一第二个条目
        /// 切换的时候需要匹配名字
        public void ChangeFlMb(Fxgc fx)
        {
            //标准行中费用模版 第一第二个条目应该对应.工程竣工结算汇总表中的规费项目中的规费模块 第一个是工程排污费 第二个是社会保障费
            var mingzhang1 = bllFeeTemplate.GetFeeItemsByBiaoZhun(curFxgc.GetRealRation(),
                FeeTemplate.TemplateFeeType.工程竣工结算汇总).Take(1).FirstOrDefault().Type;

            // The template items are read for the active catalog's ration, not for fx; the second
            // item is taken with Skip(1).Take(1).
            var mingzhang2 = bllFeeTemplate.GetFeeItemsByBiaoZhun(curFxgc.GetRealRation(),
                FeeTemplate.TemplateFeeType.工程竣工结算汇总).Skip(1).Take(1).FirstOrDefault().Type;

            // Jjgd items whose text contains the template item's type name.
            var xm1 = fx.Doc.Jjyj.JjgdItems.Where(i => i.Text.Contains(mingzhang1));
            var xm2 = fx.Doc.Jjyj.JjgdItems.Where(i => i.Text.Contains(mingzhang2));

            // The switch runs once for each fee item found under each matching Jjgd item; the Keep
            // methods check before adding or removing, so repeating it changes nothing more. When
            // both names match, the second loop runs last and only 0202 remains: 0201 is added,
            // then removed again.
            foreach (var item in xm1.SelectMany(i => bllJjgdFee.GetItemsByTitle(i.IndexName)))
                SwitchFirstGfItem(fx);
            foreach (var item in xm2.SelectMany(i => bllJjgdFee.GetItemsByTitle(i.IndexName)))
                SwitchSecondGfItem(fx);
        }

        ///
        /// 发包价切换 -> 切换发包类汇总表中的费用模板
        /// 本方法是FbjChange的一个具体实现，切换发包类汇总表模板
        /// 切换第三个条目
        /// 切换的时候需要匹配名字
        public void ChangeJeMb(Fxgc fx)
        {
            // The third template item, taken with Skip(2).
            var mingzhang = bllFeeTemplate.GetFeeItemsByBiaoZhun(curFxgc.GetRealRation(),
                FeeTemplate.TemplateFeeType.工程竣工结算汇总).Skip(2).Take(1).FirstOrDefault().Type;
            var xm1 = fx.Doc.Jjyj.JjgdItems.Where(i => i.Text.Contains(mingzhang));
        }


        public void ChangeJgclMb(Fxgc fx)
        {
            // Each Jjgd item whose text contains 甲供主材费 takes the catalog's jgclhsf as its glf;
            // ToList forces the Select to run.
            fx.Doc.Jjyj.JjgdItems.Where(i => i.Text.Contains("甲供主材费")).Select(i => { i.glf = fx.gczj.jgclhsf; return i; }).ToList();
        }



        /// <summary>
        /// Removes 0201 and 0202 if they are present; it returns true in every case.
        /// </summary>
        private bool RemoveGfItems(Jjyj x)
        {
            if (x.JjgdItems.Any(i => i.IndexName.Equals("0201")))
                bllJjgdFee.RemoveItem(x, "0201");
            if (x.JjgdItems.Any(i => i.IndexName.Equals("0202")))
                bllJjgdFee.RemoveItem(x, "0202");
            return true;
        }

        /// <summary>
        /// Adds 0201 (工程排污费) if it is missing and removes 0202, so only the first one remains; it
        /// always returns true.
        /// </summary>
        private bool KeepPwfOnly(Jjyj x)
        {
            if (!x.JjgdItems.Any(i => i.IndexName.Equals("0201")))
                bllJjgdFee.AddItem(x, "0201", "工程排污费");
            if (x.JjgdItems.Any(i => i.IndexName.Equals("0202")))
                bllJjgdFee.RemoveItem(x, "0202");
            return true;
        }

        /// <summary>
        /// The mirror of KeepPwfOnly: only 0202 (社会保障费) remains.
        /// </summary>
        private bool KeepSbfOnly(Jjyj x)
        {
            if (x.JjgdItems.Any(i => i.IndexName.Equals("0201")))
                bllJjgdFee.RemoveItem(x, "0201");
            if (!x.JjgdItems.Any(i => i.IndexName.Equals("0202")))
                bllJjgdFee.AddItem(x, "0202", "社会保障费");
            return true;
        }
        #endregion

        private void CacheOldValues(Fxgc x)
        {
            // Every row name gets an entry in ht, keeping an existing value and using 0.0
            // otherwise; rows with the same name share one entry. ht must not be null, so the
            // button handler creates it before hooking this method.
            x.FyTable.FyItems.Select(i => new { itemname = i.MC, old = this.ht[i.MC] == null ? 0.0 : this.ht[i.MC] }).ToList().ForEach(j => this.ht[j.itemname] = j.old);
        }

        private void repositoryItemPopupContainerEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only the popup width changes, to 126; its height is kept.
            _popEdit.PopupFormSize = new System.Drawing.Size(126, this._popEdit.PopupFormSize.Height);

            // A fresh table for each click, which CacheOldValues fills when the panel initializes.
            this.ht = new System.Collections.Hashtable();
            this._mypop1.Init += this.CacheOldValues;

            this._mypop1.InitializeObject();
            this.Popup();
        }


        #region 页面成员
        /// <summary>
        /// The catalog the page shows (a sub-project, 分项工程, or a unit or single work): the workspace's active catalog.
        /// </summary>
        private GcCatalog curFxgc
        {
            // The as cast gives null when the active catalog is not a GcCatalog.
            get { return Workspace == null ? null : Workspace.ActiveCatalog as GcCatalog; }
        }

        /// <summary>
        /// The page stands on a sub-project (分项工程).
        /// </summary>
        private bool IsCurrentNodeFxgc
        {
            get { return curFxgc is Fxgc; }
        }

        /// <summary>
        /// The focused row is a fee row (费用项).
        /// </summary>
        private bool isCurrentNodeFy
        {
            get { return GetCurFyItem() != null; }
        }

        /// <summary>
        /// Set when the data is loaded anew, so the next calculation starts from the new rows.
        /// </summary>
        public bool RunNewCalc { get; set; }

        /// <summary>
        /// Set when 服务等相关费用's notice was not confirmed: the template change then leaves the variables as they are.
        /// </summary>
        public bool HtIsWzsbxt { get; set; }

        /// <summary>
        /// The fee template (费用模板) chosen before the present one; put back when a change is refused.
        /// </summary>
        public object OldSelectedItem { get; set; }

        /// <summary>
        /// Business helpers owned by this form; each form creates its own.
        /// </summary>
        private readonly BllCommon bllCom = new BllCommon();
        private readonly BllFeeTemplate bllFeeTemplate = new BllFeeTemplate();
        private readonly BllJjgdFee bllJjgdFee = new BllJjgdFee();

        /// <summary>
        /// 造价汇总 page: the active catalog's cost summary table (FyTableType.FyZjhz), worked out by the calculation.
        /// </summary>
        public override void Init(IDocumentWorkspace workspace)
        {
            // The base Init runs first, before the events are hooked and the data is loaded.
            base.Init(workspace);
            DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
            if (documentWorkspace != null)
            {
                // Switching pages and switching catalogs both go to the same reload handler.
                documentWorkspace.TcExpansions.SelectedPageChanged += this.Workspace_SelectedPageChanged;
                documentWorkspace.ActiveCatalogChanged += this.Workspace_SelectedPageChanged;
            }
            // The context menu items are bound before BandActions sets up the tree and before the
            // first load.
            BandControls(cmsCostSummary.Items);
            BandActions();
            LoadData();
        }

        /// <summary>
        /// The page was brought to the front, or another catalog was chosen while it is: the catalog's rows are
        /// shown as they are now (the page is made before the calculation gives the table its rows).
        /// </summary>
        private void Workspace_SelectedPageChanged(object sender, EventArgs e)
        {
            // Only reloads while this page is the workspace's active view, so hidden pages are
            // left as they are.
            if (this.Workspace != null && this.Workspace.ActiveExpansionView == this)
                LoadData();
        }

        private void LoadData()
        {
            // Unlike RefreshData, there is no data-source check here, so this is the call that
            // binds the tree the first time.
            RunNewCalc = true;
            FormationTreeHelper.LoadFyTreeData(tlCostSummary, curFxgc);
            RefreshColumnsSetting();
        }

        /// <summary>
        /// A fee row's name is read-only when the row is (IsReadOnly) or its list is locked (锁定控制价).
        /// </summary>
        private bool IsFyNodeNameReadOnly()
        {
            FyItem item = GetCurFyItem();
            FyList list = item == null ? null : item.Owner as FyList;
            // A missing row counts as read-only, so ShowingEditor also refuses the edit when no
            // fee row is focused.
            return item == null || item.IsReadOnly || (list != null && list.LockModel);
        }

        private void ShowError(string message)
        {
            MessageBoxEx.Show(this, message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ShowMessage(string message)
        {
            MessageBoxEx.Show(this, message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The column captions of the table's kind (the bands' captions name the table), and the non-uniform
        /// (非均匀) columns shown only when the setting shows them.
        /// </summary>
        private void RefreshColumnsSetting()
        {
            // With no table the caption is "造价汇总"; a table with an empty name is named by
            // GetFyTableType; otherwise the table's own name is used.
            treeListBand1.Caption = FyTable == null ? "造价汇总" : (string.IsNullOrEmpty(FyTable.Name) ? GetFyTableType() : FyTable.Name);
            bool show;
            // If the setting does not parse, show stays false and the four columns are hidden,
            // unlike the click handler, which leaves them as they are.
            bool.TryParse(Resources.SysParams.GetInstance().ShowFegl, out show);
            foreach (string name in new[] { "分部非均匀系数", "措施非均匀系数", "非均匀系数", "非均匀系数税金" })
                tlCostSummary.Columns[name].Visible = show;
        }

        /// <summary>
        /// The focused row's fee is the one the fee commands act on; the page is repainted to show it.
        /// </summary>
        private void RefreshFocusedNode()
        {
            // Invalidate only marks the tree for repainting; no data is reloaded.
            tlCostSummary.Invalidate();
        }

        private void SetFontSizeInternal(cxTreeList tree, int size)
        {
            tree.Font = new System.Drawing.Font(tree.Font.FontFamily, size);
        }

        /// <summary>
        /// Works the catalog out again (its cost summary with it) and shows the new amounts.
        /// </summary>
        private void ReCalc()
        {
            CommonOperations.RecalcUpdate();
        }

        /// <summary>
        /// Opens the focused row's base (计算基础) editor with its variable panel.
        /// </summary>
        private void Popup()
        {
            // Does nothing unless the tree's active editor is a PopupContainerEdit.
            var editor = tlCostSummary.ActiveEditor as PopupContainerEdit;
            if (editor != null)
                editor.ShowPopup();
        }

        /// <summary>
        /// 规费模板的第一条: keeps only the 工程排污费 item (0201).
        /// </summary>
        private void SwitchFirstGfItem(Fxgc fx)
        {
            KeepPwfOnly(fx.Doc.Jjyj);
        }

        /// <summary>
        /// 规费模板的第二条: keeps only the 社会保障费 item (0202).
        /// </summary>
        private void SwitchSecondGfItem(Fxgc fx)
        {
            KeepSbfOnly(fx.Doc.Jjyj);
        }

        /// <summary>
        /// Builds the toolbar, the twelve-column tree under one band, the read-only editor and the
        /// variable popup, and wires every handler. The template list's DropDown event records
        /// OldSelectedItem, which the change handler puts back when a change is refused. Each
        /// context menu item's Tag carries its command name for BandControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.toolStrip1 = new ToolStrip();
            this.lbFymb = new ToolStripLabel("费用模板");
            this.FymbItems = new ToolStripComboBox();
            this.FymbItems.Name = "FymbItems";
            this.FymbItems.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FymbItems.Items.AddRange(new object[] { "一般计税模板", "限额内出口货物、劳务和服务", "服务等相关费用" });
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.lbl百分比 = new ToolStripLabel("发包价系数");
            this.edt发包价系数 = new ToolStripTextBox();
            this.edt发包价系数.Name = "edt发包价系数";
            this.edt发包价系数.Text = "1";
            this.edt发包价系数.KeyDown += this.edtFbXs_KeyDown;
            this.edt发包价系数.Leave += this.edtFbXs_Leave;
            this.btn执行发包价 = new ToolStripButton("执行发包价");
            this.btn执行发包价.Name = "btn执行发包价";
            this.btn执行发包价.Click += this.btnIncludeFbjMb_Click;
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.btn仅应用本单位工程 = new ToolStripButton("仅应用本单位工程");
            this.btn仅应用本单位工程.Name = "btn仅应用本单位工程";
            this.btn仅应用本单位工程.CheckOnClick = true;
            this.btn仅应用本单位工程.Click += this.btn仅应用本单位工程_Click;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.lbFymb, this.FymbItems, this.toolStripSeparator1, this.lbl百分比, this.edt发包价系数, this.btn执行发包价, this.toolStripSeparator2, this.btn仅应用本单位工程 });
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Dock = DockStyle.Top;

            this.tlCostSummary = new RaldaZa.UIControl.cxTreeList();
            this.tlCostSummary.Name = "tlCostSummary";
            this.tlCostSummary.Dock = DockStyle.Fill;
            this.treeListColumn1 = this.tlCostSummary.AddColumn("序号", "Xh", 50, false, true);
            this.treeListColumn2 = this.tlCostSummary.AddColumn("名称", "MC", 180, false, true);
            this.treeListColumn226 = this.tlCostSummary.AddColumn("计算基础", "Jsjg", 160, false, true);
            this.treeListColumn227 = this.tlCostSummary.AddColumn("费率(%)", "FLBL", 70, false, true);
            this.treeListColumn228 = this.tlCostSummary.AddColumn("金额", "HJ", 100, false);
            this.treeListColumn228.Name = "金额";
            this.treeListColumn229 = this.tlCostSummary.AddColumn("代号", "BL", 80, false, true);
            this.treeListColumn230 = this.tlCostSummary.AddColumn("费用类别", "Fylb", 80, false, true);
            this.treeListColumn231 = this.tlCostSummary.AddColumn("分部非均匀系数", "分部非均匀系数", 90, true);
            this.treeListColumn231.Name = "分部非均匀系数";
            this.treeListColumn232 = this.tlCostSummary.AddColumn("措施非均匀系数", "措施非均匀系数", 90, true);
            this.treeListColumn232.Name = "措施非均匀系数";
            this.treeListColumn235 = this.tlCostSummary.AddColumn("非均匀系数", "非均匀系数", 90, true);
            this.treeListColumn235.Name = "非均匀系数";
            this.treeListColumn236 = this.tlCostSummary.AddColumn("非均匀系数税金", "非均匀系数税金", 90, true);
            this.treeListColumn236.Name = "非均匀系数税金";
            // 项目编号: the fee commands hide it when they reset the view.
            this.treeListColumn237 = this.tlCostSummary.AddColumn("项目编号", "XMBH", 80, true);
            this.序号列 = this.treeListColumn1;
            this.treeListBand1 = new TreeListBand { Caption = "造价汇总" };
            this.tlCostSummary.Bands.Add(this.treeListBand1);
            foreach (TreeListColumn column in this.tlCostSummary.Columns)
                this.treeListBand1.Columns.Add(column);

            this.readonlyEdit = new RepositoryItemTextEdit();
            this.readonlyEdit.ReadOnly = true;
            this.repositoryItemComboBox1 = new RepositoryItemComboBox();
            this.repositoryItemComboBox1.EditValueChanged += this.repositoryItemComboBox1_EditValueChanged;

            this.PopControl = new PopupContainerControl();
            this._mypop1 = new SysVarsPopForm(this);
            this._mypop1.Dock = DockStyle.Fill;
            this._mypop1.PopControl = this.PopControl;
            this.PopControl.Size = this._mypop1.Size;
            this.PopControl.Controls.Add(this._mypop1);
            this._popEdit = new RepositoryItemPopupContainerEdit();
            this._popEdit.PopupControl = this.PopControl;
            this._popEdit.ButtonClick += this.repositoryItemPopupContainerEdit1_ButtonClick;
            this._popEdit.QueryPopUp += this._popEdit_QueryPopUp;
            this._popEdit.QueryResultValue += this._popEdit_QueryResultValue;
            this.treeListColumn226.ColumnEdit = this._popEdit;

            this.tlCostSummary.SetNodeValue += this.SetNodeValueAsStep;
            this.tlCostSummary.NodeCellStyle += this.tlCostSummary_NodeCellStyle;
            this.tlCostSummary.CustomDrawNodeCell += this.tlCostSummary_CustomDrawNodeCell;
            this.tlCostSummary.ShowingEditor += this.tlCostSummary_ShowingEditor;
            this.tlCostSummary.CustomNodeCellEdit += this.tlCostSummary_CustomNodeCellEdit;
            this.tlCostSummary.FocusedNodeChanged += this.tlCostSummary_FocusedNodeChanged;
            this.tlCostSummary.DoubleClick += this.tlCostSummary_DoubleClick;
            this.tlCostSummary.KeyDown += this.tlCostSummary_KeyDown;
            this.FymbItems.SelectedIndexChanged += this.FymbItems_SelectedIndexChanged;
            this.FymbItems.DropDown += (sender, e) => this.OldSelectedItem = this.FymbItems.SelectedItem;

            // The fee commands of the cost summary, each item carrying its command's name.
            this.cmsCostSummary = new ContextMenuStrip(this.components);
            this.cmsCostSummary.Name = "cmsCostSummary";
            this.插入ToolStripMenuItem = new ToolStripMenuItem("插入") { Name = "插入ToolStripMenuItem", Tag = "费用编辑.造价汇总_插入" };
            this.cmsCostSummary.Items.AddRange(new ToolStripItem[]
            {
                new ToolStripMenuItem("增加") { Name = "tsmiAdd", Tag = "造价汇总_增加" },
                this.插入ToolStripMenuItem,
                new ToolStripMenuItem("增加子项") { Name = "tsmiAddChild", Tag = "费用编辑.造价汇总_增加子项" },
                new ToolStripMenuItem("插入到所有分项") { Name = "tsmiInsertAll", Tag = "费用编辑.造价汇总_插入到所有分项" },
                new ToolStripMenuItem("删除") { Name = "tsmiDelete", Tag = "费用编辑.造价汇总_删除" },
                new ToolStripMenuItem("重置") { Name = "tsmiReset", Tag = "费用编辑.造价汇总_重置" },
            });
            this.tlCostSummary.ContextMenuStrip = this.cmsCostSummary;

            this.OperatingTreeList = this.tlCostSummary;
            this.Text = "造价汇总";
            this.Controls.Add(this.tlCostSummary);
            this.Controls.Add(this.toolStrip1);
        }

        /// <summary>
        /// The focused fee's base (计算基础) goes into the variable panel before it opens.
        /// </summary>
        private void _popEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            // With no focused fee row the popup is cancelled.
            FyItem item = GetCurFyItem();
            if (item == null)
            {
                e.Cancel = true;
                return;
            }
            // The panel's fields are set before InitializeObject, so it opens with this fee's
            // current base and no earlier selection.
            _mypop1.Item = item;
            _mypop1.UsuaJss = null;
            _mypop1.JssString = item.Jsjg;
            _mypop1.InitializeObject();
        }

        /// <summary>
        /// The panel closed: the fee takes the edited expression as its base, one step of the history (the project is
        /// worked out again with it).
        /// </summary>
        private void _popEdit_QueryResultValue(object sender, QueryResultValueEventArgs e)
        {
            FyItem item = _mypop1.Item;
            // A closed panel with no change, or with no fee, leaves the cell as it is.
            if (item == null || !_mypop1.IsJssChanged) return;
            PerformValueChange(item, "Jsjg", _mypop1.EditedJssString, "计算基础");
            // The editor shows what the row holds after the change, not the panel's raw text.
            e.Value = item.Jsjg;
        }

        /// <summary>
        /// The editor that CustomNodeCellEdit gives to locked cells.
        /// </summary>
        private RepositoryItemTextEdit readonlyEdit;
        /// <summary>
        /// Set to the 序号 column in InitializeComponent; ShowingEditor compares against it.
        /// </summary>
        private TreeListColumn 序号列;
        #endregion

        #region ISysVarPopup
        public FyList GetFyList()
        {
            // Null when there is no table to take the rows from.
            return FyTable == null ? null : FyTable.FyItems;
        }

        public string GetDefaultOriginFilter()
        {
            return "造价汇总";
        }

        public IEnumerable<IInfoItem> GetInfoItems()
        {
            return _lst ?? new List<IInfoItem>();
        }

        public bool IsOriginFilterVisible
        {
            get { return true; }
        }

        public string GetOriginFilterByInfoItemOriginType(InfoItemOriginType originType)
        {
            // The origin type 无 maps to the default filter; every other type uses its enum name.
            return originType == InfoItemOriginType.无 ? GetDefaultOriginFilter() : originType.ToString();
        }

        public int ExcuteDataReader(string sql, params object[] parameters)
        {
            int count;
            // Returns 0 when the scalar result does not parse as an integer.
            return int.TryParse(FyItem.Database.ExecuteScalarString(sql, parameters), out count) ? count : 0;
        }

        /// <summary>
        /// The cost summary's rows may name the other rows of the table in their base.
        /// </summary>
        public bool CanCalcExtendVar
        {
            get { return true; }
        }

        public System.Drawing.Color ForeColorFalse
        {
            get { return System.Drawing.Color.Black; }
        }

        /// <summary>
        /// Only Button controls count as having a key.
        /// </summary>
        public bool GetHasGuifanKey(Control control)
        {
            return control is Button;
        }

        public EventHandler KeyClick
        {
            get { return null; }
        }

        public void Tongji()
        {
            // Tallying just reloads the rows and captions through RefreshData.
            RefreshData();
        }
        #endregion
    }
}

namespace RaldaZa.QD2013.CostSummary.Forms
{
    /// <summary>
    /// 造价汇总 document page: each generated control is a new CostSummaryFrm.
    /// </summary>
    public class CostSummaryExpansion : DocumentViewExpansion
    {
        /// <summary>
        /// Each call makes a new form, so every document gets its own page.
        /// </summary>
        public override System.Windows.Forms.Control GenerateControl()
        {
            return new CostSummaryFrm();
        }

        public override string GetName()
        {
            return "造价汇总";
        }
    }

    public class CostSummaryExpansions : RaldaZa.Framework.Common.IExpansionFactory<IDocumentViewExpansion>
    {
        /// <summary>
        /// One static instance shared by all factories.
        /// </summary>
        private static readonly IDocumentViewExpansion[] expansions = new IDocumentViewExpansion[]
        {
            new CostSummaryExpansion()
        };

        public IDocumentViewExpansion[] GetExpansionInstances()
        {
            // Returns the same array on every call.
            return expansions;
        }
    }
}
