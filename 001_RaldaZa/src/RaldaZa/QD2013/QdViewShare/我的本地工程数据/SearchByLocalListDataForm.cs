/*
 * Searches local history list data and shows the matching QdInfo rows in the tlItems tree. Control
 * events go through BeginSearch to DoSearch. DoSearch builds a ListDataSearchParam from the
 * free-text box or the match boxes, skips it when it equals _lastSearchPar unless forced, queries
 * DataManager.GroupQuotaSearch and hands the rows to ShowResult. The CurSearchParam setter writes
 * a parameter back into the controls, and SetFilter checks the match boxes named in a
 * '│'-separated mode string. A host embeds the window with AddPageToViewControl and drives it
 * through ExecSearch, PrepShowWindow and ReloadData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;
using RaldaZa.QD2013.QDBusiness.工程历史数据查询;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.UIBase;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.QD2013.QdViewShare;
using RaldaZa.UIControl;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.QdViewShare.我的本地工程数据 {
	public partial class SearchByLocalListDataForm : Form , ILocalListDataSearch {
        /// <summary>
        /// Model handed in by the constructor. The second constructor builds it from a config and
        /// an invoke action.
        /// </summary>
        GcDataSearchModel searchModel=null;
        int _initing=0;
        /// <summary>
        /// Parameters of the last search run. DoSearch skips an equal request unless forced, and
        /// the CurSearchParam setter clears this field so that the next search is not skipped as a
        /// repeat.
        /// </summary>
        ListDataSearchParam _lastSearchPar=null;
        /// <summary>
        /// While this is above zero, BeginSearch and DoSearch(param) return without searching.
        /// </summary>
        int _lockSeachEv=0;
        /// <summary>
        /// Started by ShowResult after rows are shown. Its DoWork only honours a pending cancel,
        /// which DoSearch and StopSearch request.
        /// </summary>
        BackgroundWorker _worker;
        ListDataSearchParam _searchPar;
        /// <summary>
        /// Row font, read from the tree's appearance in the constructor.
        /// </summary>
        Font QdFont;
        TreeViewHitTestInfo hitInfo;
        /// <summary>
        /// X of the last mouse-down on a cell, set by tlItems_MouseDown.
        /// </summary>
        float beginColumnX;
        private IContainer components;
        private SplitContainer splitContainer1;
        private GroupBox groupBox1;
        private TextBox txtTZ;
        private Label label2;
        private Label label1;
        private ComboBox cbBH;
        private TextBox txtDW;
        private TextBox txtMC;
        private Panel flowLayoutPanel2;
        private InvokeDataActionKindPanle invokeDataActionKindPanel1;
        private CheckBox chkUseSl;
        private Button button1;
        private Label label4;
        private Label label3;
        private Panel panel1;
        private CheckBox ckbNextQd;
        private CheckBox ckbKeepDj;
        public cxTreeListPlus tlItems;
        private TreeListColumn treeListColumn1;
        private RepositoryItemTextEdit InplaceDefaultEditor;
        private TreeListColumn treeListColumn3;
        private RepositoryItemMemoEdit _XMMC_;
        private TreeListColumn treeListColumn4;
        private RepositoryItemComboBox riDW;
        private TreeListColumn treeListColumn14;
        private TreeListColumn treeListColumn16;
        private TreeListColumn treeListColumn17;
        private RepositoryItemComboBox ComboBoxForLB;
        private RepositoryItemCheckEdit CheckEditForZYXM;
        private TreeListColumn treeListColumn28;
        private TreeListColumn treeListColumn5;
        private RepositoryItemComboBox ComboBoxForDW;
        private RepositoryItemTextEdit riNone;
        private TreeListColumn treeListColumn2;
        private Button btnDyde;
        private TreeListBand treeListBand1;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand6;
        private TreeListBand treeListBand3;
        private TreeListBand treeListBand4;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand12;
        private TreeListBand treeListBand17;
        private TreeListBand treeListBand18;
        private TreeListBand treeListBand19;
        private TreeListBand treeListBand20;
        private TreeListBand treeListBand21;
        private TreeListBand treeListBand22;
        private TreeListBand treeListBand23;
        private TreeListBand treeListBand24;
        private TreeListBand treeListBand25;
        private TreeListBand treeListBand26;
        private TreeListBand treeListBand27;
        private TreeListBand treeListBand28;
        private TreeListBand treeListBand29;
        private TreeListBand treeListBand30;
        private TreeListBand treeListBand31;
        private TreeListBand treeListBand7;
        private FlowLayoutPanel flowLayoutPanel1;
        private RadioButton rbtSearch;
        private ComboBox cbFilter;
        private TextBoxEx tbSearch;
        private Button btnSearch;
        private RadioButton rbtMatch;
        private CheckBox ckbMatchDW;
        private CheckBox ckbMatchTZ;
        private CheckBox ckbMatchMC;
        private ComboBox cbMatchBHRange;
        private CheckBox ckbMatchBH;
        private CheckBox ckbMatchDJ;
        private CheckBox ckbMatchSL;
        private Label label5;
        private Label label6;

        /// <summary>
        /// RegistEvents runs before SetFilter, so the box changes SetFilter makes already reach
        /// Match_CheckedChanged. The initial match boxes come from the saved
        /// QDBusiness.Var.SearchByLocalListDataForm_FilterMode.
        /// </summary>
        public SearchByLocalListDataForm(GcDataSearchModel model) {
            InitializeComponent();
            this.RegistEvents();
            searchModel = model;
            _worker = new BackgroundWorker();
            SetFilter(QDBusiness.Var.SearchByLocalListDataForm_FilterMode);
            
            _worker.WorkerReportsProgress = true;
            _worker.WorkerSupportsCancellation = true;
            _worker.DoWork += new DoWorkEventHandler(_worker_DoWork);
            tlItems.GetNodeValue += OnGetNodeValue;
            // Publishing UnLockDyDeEv, as button1_Click does, calls OnUnLockDyDeAction on this
            // window.
            TrainApplication.EventBus.GetEvent<UnLockDyDeEv>().Subscribe(x => OnUnLockDyDeAction());
            QdFont = this.tlItems.Appearance.Row.GetFont();
            

            this.tlItems.ViewStyle = DevExpress.XtraTreeList.TreeListViewStyle.TreeView;
            
            // The window floats as a tool window owned by the main form. AddPageToViewControl
            // replaces these settings when the window is embedded.
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.Owner = TrainApplication.MainForm;
            this.MinimizeBox = false;
            this.MaximizeBox = true;
            this.Shown += new EventHandler(SearchByLocalListDataForm_Shown);
            
        }
        void SearchByLocalListDataForm_Shown(object sender, EventArgs e) {
        }
        /// <summary>
        /// Returns only one key: the first checked box in the order MC, TZ, BH, DW, DJ, SL, and the
        /// ckbMatchMC key when none is checked. Example: with MC and BH checked it gives the MC
        /// key, so a parameter built here and set back through CurSearchParam leaves only
        /// ckbMatchMC checked.
        /// </summary>
        string FilterMode {
            get {
                if (this.ckbMatchMC.Checked)
                    return "子目名称";
                if (this.ckbMatchTZ.Checked)
                    return "子目特征";
                if (this.ckbMatchBH.Checked)
                    return "子目编号";
                if (this.ckbMatchDW.Checked)
                    return "子目单位";
                if (this.ckbMatchDJ.Checked)
                    return "子目单价";
                if (this.ckbMatchSL.Checked)
                    return "定额消耗量";
                
                return "子目名称";
            }
        } 
        /// <summary>
        /// The tree stays in update mode while the controls are filled and the search runs. The
        /// setter's control changes raise their handlers, so BeginSearch may run before the final
        /// DoSearch.
        /// </summary>
        public void Search(ListDataSearchParam param) {
            using (this.DoLockItem()) {
                this.CurSearchParam = param;
                this.DoSearch();
            }
        }
        /// <summary>
        /// Uses the current controls. It returns without searching when the parameters equal the
        /// last search.
        /// </summary>
        public void InvokeDefaultData() {
            DoSearch();
        }
        public void OnUnLockDyDeAction() {
        }

        public void Demo()
        {
            this.tlItems.Appearance.Row.Font = new System.Drawing.Font("宋体", 13.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        }

        /// <summary>
        /// Entry point for control events: it honours _lockSeachEv, then searches with the current
        /// controls.
        /// </summary>
        void BeginSearch()
        {
            if (_lockSeachEv > 0)
                return;
            
            this.DoSearch();
        }
        ListDataSearchParam CurSearchParam
        {
            get
            {
                // Reading the getter records the result as _lastSearchPar, so a following unforced
                // DoSearch skips conditions that Equals reports as the same.
                this._lastSearchPar = GetParamClass().ToSearchParam();
                
                return GetParamClass().ToSearchParam();
            }
            set
            {
                // Cleared first so that the search which follows is not skipped as a repeat.
                this._lastSearchPar = null;
                ListDataSearchParamClass par = value.ToClass();
                // A non-blank SearchText selects free-text mode and adds the text to the history
                // list once. Otherwise the match controls are filled.
                if (!string.IsNullOrWhiteSpace(par.SearchText))
                {
                    cbFilter.Text = par.SearchText;
                    bool hasFilter=cbFilter.Items.Cast<string>().Any(x => x == par.SearchText);
                    if(!hasFilter)
                        cbFilter.Items.Add(par.SearchText);

                    rbtSearch.Checked = true;
                }
                else//如果是匹配搜索
                {
                    rbtMatch.Checked = true;
                    txtMC.Text = par.MatchMCText;
                    txtTZ.Text = par.MatchTzText;
                    // MatchBHRange is the list index minus one, the inverse of GetParamClass, so
                    // range 1 selects index 2. The value -2 selects the last item and restores the
                    // raw text from OribeMatchBHText.
                    if (par.MatchBHRange.Value != -2)
                    {
                        cbMatchBHRange.SelectedIndex = par.MatchBHRange.Value + 1;
                        cbBH.Text = par.MatchBHStart.ToString();
                    }
                    else
                    {
                        cbMatchBHRange.SelectedIndex = cbMatchBHRange.Items.Count - 1;
                        cbBH.Text = par.OribeMatchBHText;
                    }
                    ckbMatchBH.Checked = par.MatchBHAnd;
                    txtDW.Text = par.MatchDWText;
                    ckbMatchDW.Checked = par.MatchDWAnd;

                    ckbMatchDJ.Checked = par.MatchPriceAnd;

                    ckbMatchSL.Checked = par.MatchSlAnd;

                }

                // Checks the match boxes named in MatchMode and clears the rest.
                SetFilter(par.MatchMode);
            }
        }
        /// <summary>
        /// Builds the parameters from the controls. Free-text mode sets only SearchText. Match mode
        /// leaves SearchText null and fills each text field only when its box is checked.
        /// </summary>
        ListDataSearchParamClass GetParamClass()
        {
            var par = new ListDataSearchParamClass();


            if (!rbtMatch.Checked)
            {
                par.SearchText = this.cbFilter.Text;
            }
            else
            {
                par.SearchText = null;
                if (ckbMatchMC.Checked)
                {
                    par.MatchMCText=txtMC.Text.Trim();
                }

                if (ckbMatchTZ.Checked)
                {
                    par.MatchTzText = txtTZ.Text.Trim();
                }

                // The range is SelectedIndex minus one. Index 8 stores -2 together with the raw
                // cbBH text instead of a number, and index 0 gives -1, which sets no bound. Blank
                // cbBH text gives null bounds. Non-numeric text makes int.Parse throw, and
                // DoSearch(bool) catches and logs that exception.
                if (cbMatchBHRange.SelectedIndex != 8)
                {
                    int bhrange = (cbMatchBHRange.SelectedIndex - 1);
                    if (bhrange == 0)//等于
                    {
                        // Equal: start and end hold the same number, so "5" gives 5..5.
                        par.MatchBHStart = string.IsNullOrWhiteSpace(cbBH.Text) ? (int?)null : int.Parse(cbBH.Text);
                        par.MatchBHEnd  = par.MatchBHStart;
                    }
                    if (bhrange == 1)//大于等于
                    {
                        par.MatchBHStart = string.IsNullOrWhiteSpace(cbBH.Text) ? (int?)null : int.Parse(cbBH.Text);
                        par.MatchBHEnd = null;
                    }
                    if (bhrange == 2)//小于等于
                    {
                        par.MatchBHStart = null;
                        par.MatchBHEnd = string.IsNullOrWhiteSpace(cbBH.Text) ? (int?)null : int.Parse(cbBH.Text);
                    }
                    if (bhrange == 3)//大于
                    {
                        par.MatchBHStart = string.IsNullOrWhiteSpace(cbBH.Text) ? (int?)null : int.Parse(cbBH.Text);
                        par.MatchBHEnd = null;
                    }
                    if (bhrange == 4)//小于
                    {
                        par.MatchBHStart =null;
                        // Strictly less becomes an inclusive end one lower: "10" gives MatchBHEnd
                        // 9.
                        par.MatchBHEnd = string.IsNullOrWhiteSpace(cbBH.Text) ? (int?)null : int.Parse(cbBH.Text)-1;
                    }
                    // Ranges 5 and 6 set only MatchBHStart from cbBH.
                    if (bhrange == 5)//包括区间
                    {
                        par.MatchBHStart = string.IsNullOrWhiteSpace(cbBH.Text) ? (int?)null : int.Parse(cbBH.Text);
                    }
                    if (bhrange == 6)//不包括区间
                    {
                        par.MatchBHStart = string.IsNullOrWhiteSpace(cbBH.Text) ? (int?)null : int.Parse(cbBH.Text);
                    }

                    par.MatchBHRange = bhrange;

                    par.MatchBHAnd = ckbMatchBH.Checked;
                }
                else
                {
                    par.MatchBHRange = -2;
                    par.MatchBHAnd=ckbMatchBH.Checked;
                    par.OribeMatchBHText = cbBH.Text;
                }


                if (this.ckbMatchDW.Checked)
                {
                    par.MatchDWAnd = ckbMatchDW.Checked;
                    par.MatchDWText = txtDW.Text;
                }

                
                // The price and quantity flags carry only the box state, with no text.
                if (this.ckbMatchDJ.Checked)
                {
                    par.MatchPriceAnd = ckbMatchDJ.Checked;
                }



                if (this.ckbMatchSL.Checked)
                {
                    par.MatchSlAnd = ckbMatchSL.Checked;
                }

                // Only match mode records MatchMode here.
                par.MatchMode = FilterMode;
            }

            return par;
        }

        ListDataSearchParam GetListDataSearchParam(ListDataSearchParamClass listDataSearchParamClass)
        {
            // Records the converted parameters as the last search and returns them.
            this._lastSearchPar = listDataSearchParamClass.ToSearchParam();
            return this._lastSearchPar;
        }

        /// <summary>
        /// Searches with the current controls. In free-text mode a new filter text joins the
        /// history list only when the tree shows at least one row afterwards. Any exception,
        /// including a FormatException from the number box, is logged and not rethrown.
        /// </summary>
        void DoSearch(bool force = false)
        {
            try
            {
                var param = this.GetParamClass().ToSearchParam();
                this.DoSearch(param, force);

                if (rbtSearch.Checked&&cbFilter.Items.Cast<string>().All(x => x != cbFilter.Text))
                {
                    if (tlItems.Nodes.Count > 0)
                    {
                        cbFilter.Items.Add(cbFilter.Text);
                    }
                }
            }
            catch (Exception exc)
            {
                TrainApplication.LogError(exc);
            }
            
            
           
        }
        void DoSearch(ListDataSearchParam param,bool force = false)
        {
            // Unless forced, parameters equal to _lastSearchPar stop here. They are recorded
            // before the query, so an identical request during or after it is skipped.
            if (_lockSeachEv > 0)
                return;
            if (force == false)
            {
                if (Equals(_lastSearchPar, param) )
                    return;
            }
            this._lastSearchPar = param;
            IList<QdInfo> list = null;
            //以下代码弹出假的进度条
            using (SearchWait search=new SearchWait(this))
            {
               
                    // SearchWait as shown returns false from GetIsCanceled, so the search always
                    // continues after this 200 ms pause, which blocks the caller.
                    Thread.Sleep(200);
                    if (search.GetIsCanceled())
                    {
                        return;
                    }
                 
                // The delegate reads QdMinHour each time the search calls it.
                param.GetMinHours = () => TrainApplication.Current.SystemInfo.QdMinHour;
                // The query runs synchronously, and its rows go to ShowResult below.
                list = DataManager.GroupQuotaSearch.invokeQuotaSearch(param);
              

            }
            
            // A still-running worker is asked to cancel. ShowResult starts it again only once it
            // is no longer busy.
            if (_worker.IsBusy)
            {
                _worker.CancelAsync();
            }

            //执行异步查询
            ShowResult(list);
        }

        /// <summary>
        /// Supplies the values of the columns tagged YsUplimit, YsLowerlimit and YsValue from the
        /// row's QdInfo, and a missing limit shows as an empty string. Non-data cells, rows without
        /// a QdInfo tag and other columns are left alone.
        /// </summary>
        private void OnGetNodeValue(object sender, RaldaZa.UIControl.GetNodeValueEventArgs e)
        {
            if (!e.IsDataCell)
                return;
            var info = e.Node.Tag as QdInfo;
            if (info == null)
                return;
            switch (e.Column.Tag.ToString())
            {
                case "YsUplimit":
                    {
                        if (info.YsUplimit == null)
                        {
                            e.Value = "";
                        }
                        else
                            e.Value = info.YsUplimit.Value;

                        break;
                    }
                case "YsLowerlimit":
                {
                    if (info.YsLowerlimit == null)
                    {
                        e.Value = "";
                    }
                    else
                        e.Value = info.YsLowerlimit.Value;

                    break;
                }
                case "YsValue":
                {
                        e.Value = info.YsValue;

                        break;
                }
            }

        }

        void StopSearch()
        {
            // DoWork sets e.Cancel when it sees this request.
            _worker.CancelAsync();
        }

        /// <summary>
        /// Fills the percentage strings only for positive values, rounded to whole numbers: a ZjlCb
        /// of 12.4 gives "12%". Zero or negative values leave the strings as they were.
        /// </summary>
        void ShowResult(IEnumerable<QdInfo> list)
        {
            foreach (var item in list)
            {
                if(item.ZjlCb>0)
                    item.ZjlCbString = item.ZjlCb.ToString("f0") + "%";
                if (item.ZjlRg > 0)
                    item.ZjlRgString = item.ZjlRg.ToString("f0") + "%";
            }
            using (this.DoLockItem())
            {
                // The tree binds to the list under an update lock, so it redraws once when the
                // lock ends.
                this.tlItems.DataSource = list;


                if (this._worker.IsBusy == false)
                {
                    this._worker.RunWorkerAsync();
                }
            }
        }

        private void SearchParam_TextChanged(object sender, EventArgs e)
        {

            this.BeginSearch();
            
            
        }

        private void tvData_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            
            // Keeps every node expanded by cancelling each collapse.
            e.Cancel = true;

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Every subscriber receives the event, this window included, before the window closes.
            TrainApplication.EventBus.GetEvent<UnLockDyDeEv>().Publish(new EventArgs());
            this.Close();
        }

        /// <summary>
        /// Styles each cell from its row's QdInfo and logs the node id on every call. The category
        /// column gets the colour of the row kind, and other columns get the row font when the row
        /// is changed. The replacement flags are then tested in order: market, features, flat,
        /// wendu, then IsQeyJBRRow. A row with none of them ends in Reset, which clears the colours
        /// and font set above.
        /// </summary>
        void tlItems_NodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            QdInfo info = ((QdInfo)e.Node.Tag);
            TrainApplication.LogInfo(e.Node.Id);

            if (e.Column.ColumnEdit == this.ComboBoxForLB)
            {
                if (QBusiness.IsFbfx(info))
                    e.Appearance.ForeColor = QBusiness.fbfxColor;
                else if (QBusiness.IsJsxm(info))
                    e.Appearance.ForeColor = QBusiness.jsxmColor;
                else if (QBusiness.IsCsf(info))
                    e.Appearance.ForeColor = QBusiness.csfColor;
            }
            else
            {

                if (info.IsChanged)
                {
                    e.Appearance.Font = tlItems.Appearance.Row.GetFont();
                }
                else
                {
                    e.Appearance.Reset();
                }
            }
            if (info.IsReplaceMarket)
            {
                e.Appearance.ForeColor = Color.DarkRed;
                // A market replacement in Like mode is yellow, and any other mode is orange.
                if(info.MarketMode==ReplaceMarketMode.Like)
                    e.Appearance.BackColor = Color.Yellow;
                else
                {
                    e.Appearance.BackColor = Color.Orange;
                }
            }
            else if (info.IsReplaceFeatures)
            {
                e.Appearance.ForeColor = Color.FromArgb(255, 97, 18);
                e.Appearance.BackColor = Color.Yellow;
            }
            else if (info.IsReplaceFlat)
            {
                e.Appearance.ForeColor = Color.FromArgb(255, 97, 18);
                e.Appearance.BackColor = Color.Yellow;
            }
            else if (info.IsReplaceWenDu)
            {
                e.Appearance.ForeColor = Color.FromArgb(255, 255, 255);
                e.Appearance.BackColor = Color.Yellow;
            }
            else if (QBusiness.IsQeyJBRRow(info.Qdbh))
            {
                e.Appearance.ForeColor = Color.Blue;
                e.Appearance.Font = QBusiness.DefaultFont;
            }
            else
            {
                e.Appearance.Reset();
            }

        }

        private void Match_CheckedChanged(object sender, System.EventArgs e)
        {
            
            // A box change re-searches only while one of the two modes is selected.
            if (rbtMatch.Checked||rbtSearch.Checked)
            {
                this.BeginSearch();
            }

            

        }

        private void tlItems_MouseDown(object sender, MouseEventArgs e)
        {
            var info = this.tlItems.CalcHitInfo(new Point(e.X, e.Y));
            // Only a press on a cell updates beginColumnX.
            if (info.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell)
            {
                this.beginColumnX = e.X;
            }
        }

        /// <summary>
        /// Returns the indicator letter for a row, and the first test that matches wins. FileFlag 1
        /// or 2 outranks IsQeyJBRRow, which outranks ZjType. Nodes without a QdInfo and unlisted
        /// types give null.
        /// </summary>
        private string DoGetIndicatorDrawedString(TreeListNode node)
        {
            if (node == null)
                return null;
            var info = node.Tag as QdInfo;
            if (info == null)
                return null;
            if (info.FileFlag == 1)
                return "草";
            if (info.FileFlag == 2)
                return "重";
            if (QBusiness.IsQeyJBRRow(info.Qdbh))
                return "完";//完整
            if (info.ZjType == "子目")
                return "子";
            if (info.ZjType == "标题")
                return "标";

            if (info.ZjType == "序号")
                return "号";
            return null;
        }

        /// <summary>
        /// Needs a focused row with a tag. It publishes DyHsEv with that row as a single
        /// DocRowInfo, 指定定额选择方式.指定定额 and true, and leaves the handling to the subscribers.
        /// </summary>
        private void btnDyde_Click(object sender, EventArgs e)
        {
            if (this.tlItems.FocusedNode == null||this.tlItems.FocusedNode.Tag==null)
            {
                TrainApplication.ShowError("请选中你需要替换的工程量清单");
                return;
            }

            var info = this.tlItems.FocusedNode.Tag as QdInfo;
            TrainApplication.EventBus.GetEvent<DyHsEv>().Publish(new DyHsEvArgs(null,
                new List<DocRowInfo>() { info.AsDocRowInfo() }, 指定定额选择方式.指定定额, true));
        }

        /// <summary>
        /// This handler and the two below write their box state straight into the QBusiness key
        /// data on every toggle.
        /// </summary>
        private void ckbKeepDj_CheckedChanged(object sender, EventArgs e)
        {
            QBusiness.SetKeyDataKeepDjWhenHs(this.ckbKeepDj.Checked);
        }



        private void chkUseSl_CheckedChanged(object sender, EventArgs e)
        {
            QBusiness.SetKeyDataReplaceSl(chkUseSl.Checked);
        }

        private void ckbNextQd_CheckedChanged(object sender, EventArgs e)
        {
            QBusiness.SetKeyDataContinue(ckbNextQd.Checked);
        }

        void tlItems_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
        }

        void tlItems_DoubleClick(object sender, EventArgs e)
        {
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            BeginSearch();
        }

        private void rbtMatchOrFilter_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears all six match boxes first, so entries missing from mode end unchecked, and
        /// unknown entries are ignored. Example: a mode holding the MC and DW keys leaves
        /// ckbMatchMC and ckbMatchDW checked. Each Checked change raises Match_CheckedChanged, so
        /// searches may start while the boxes are set.
        /// </summary>
        private void SetFilter(string mode)
        {
            var values = mode.ToEnumerable('│').ToArray();
            
            this.ckbMatchMC.Checked=false;
            this.ckbMatchTZ.Checked = false;
            this.ckbMatchBH.Checked = false;
            this.ckbMatchDW.Checked = false;

            this.ckbMatchDJ.Checked = false;
            this.ckbMatchSL.Checked = false;



            foreach (var item in values)
            {
                switch (item)
                {
                    case "子目名称":
                        this.ckbMatchMC.Checked = true;
                        break;
                    case "子目特征":
                        this.ckbMatchTZ.Checked = true;
                        break;
                    case "子目编号":
                        this.ckbMatchBH.Checked = true;
                        break;
                    case "子目单位":
                        this.ckbMatchDW.Checked = true;
                        break;
                    case "子目单价":
                        this.ckbMatchDJ.Checked = true;
                        break;
                    case "定额消耗量":
                        this.ckbMatchSL.Checked = true;
                        break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wait-dialog object used by DoSearch. Its dialog members do nothing, GetIsCanceled and
        /// UserCanceled return false, and only WaitText keeps the last text passed in.
        /// </summary>
        internal sealed class SearchWait : IWaitDialogChanger, IDisposable
        {
            private readonly SearchByLocalListDataForm searchByLocalListDataForm;

            internal SearchWait(SearchByLocalListDataForm searchByLocalListDataForm)
            {
                this.searchByLocalListDataForm = searchByLocalListDataForm;
            }

            public void Close()
            {
            }

            public void Dispose()
            {
            }

            public bool GetIsCanceled()
            {
                return false;
            }

            public string WaitText { get; set; }

            public void InvokeWaitText(int done)
            {
                WaitText = "已完成 " + done;
                SetDescription(WaitText);
            }

            public System.Threading.Tasks.ParallelOptions ParallelOptions { get; } = new System.Threading.Tasks.ParallelOptions();

            public void ProgressChanged(string text, int percent)
            {
                WaitText = text;
                SetDescription(text);
            }

            public bool UserCanceled { get { return GetIsCanceled(); } }

            public void NextStep()
            {
                // Steps are not counted by this dialog: the next step's text comes with ProgressChanged.
            }

            public void SetCaption(string caption)
            {
            }

            public void SetDescription(string description)
            {
            }
        }
            /// <summary>
        /// The search view of a navigation pane: its model takes the pane's history configuration and
        /// hands a chosen row to the pane's invoke action.
        /// </summary>
        public SearchByLocalListDataForm(GcDataSearchConfig config, GcDataSearchModel.InovkeDataAction execute)
            : this(new GcDataSearchModel { Config = config, OnInvokeData = execute })
        {
        }

        /// <summary>Searches with the given conditions (as the navigation pane asks).</summary>
        public void ExecSearch(ListDataSearchParam param)
        {
            // Goes through Search, so the controls show the parameters before the search runs.
            this.Search(param);
        }

        /// <summary>Places this view inside the given control, filling it.</summary>
        public void AddPageToViewControl(Control control)
        {
            // A Form must have TopLevel false before it can join another control's Controls. No
            // border and fill docking make it fill the host.
            this.TopLevel = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Dock = DockStyle.Fill;
            control.Controls.Add(this);
            this.Show();
        }

        /// <summary>Before the host shows the view: the search runs with the conditions shown.</summary>
        public void PrepShowWindow(object sender, EventArgs e)
        {
            // Goes through BeginSearch, so an unchanged search is skipped.
            this.BeginSearch();
        }

        /// <summary>The host asks for the data again: the search runs even with unchanged conditions.</summary>
        public void ReloadData(object sender, EventArgs e)
        {
            // force bypasses the equality check against _lastSearchPar.
            this.DoSearch(true);
        }

        /// <summary>Another history project was chosen in the host's list: the search runs again.</summary>
        public void addselectoxrchangeevent(object selected)
        {
            // Forced like ReloadData. The selected value is not read here.
            this.DoSearch(true);
        }

        /// <summary>The tree draws nothing while its rows are replaced.</summary>
        IDisposable DoLockItem()
        {
            // EndUpdate runs when the returned object is disposed. Callers use it in a using block
            // so that the tree is released even when the body throws.
            this.tlItems.BeginUpdate();
            return new DisposeAction(() => this.tlItems.EndUpdate());
        }

        /// <summary>After a search shows: the worker only honours a cancel.</summary>
        void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The work does nothing else: a pending cancel only marks the run as cancelled.
            if (_worker.CancellationPending)
                e.Cancel = true;
        }

        /// <summary>The handlers of the window's controls.</summary>
        void RegistEvents()
        {
            // These search controls share SearchParam_TextChanged, so each edit or range change
            // goes through BeginSearch.
            this.cbFilter.TextChanged += SearchParam_TextChanged;
            this.txtMC.TextChanged += SearchParam_TextChanged;
            this.txtTZ.TextChanged += SearchParam_TextChanged;
            this.txtDW.TextChanged += SearchParam_TextChanged;
            this.cbBH.TextChanged += SearchParam_TextChanged;
            this.cbMatchBHRange.SelectedIndexChanged += SearchParam_TextChanged;
            this.btnSearch.Click += btnSearch_Click;
            this.rbtSearch.CheckedChanged += rbtMatchOrFilter_CheckedChanged;
            this.rbtMatch.CheckedChanged += rbtMatchOrFilter_CheckedChanged;
            // rbtMatch has two handlers. rbtSearch reaches only the empty
            // rbtMatchOrFilter_CheckedChanged.
            this.rbtMatch.CheckedChanged += Match_CheckedChanged;
            foreach (var ckb in new[] { ckbMatchMC, ckbMatchTZ, ckbMatchBH, ckbMatchDW, ckbMatchDJ, ckbMatchSL })
                ckb.CheckedChanged += Match_CheckedChanged;
            this.button1.Click += button1_Click;
            this.btnDyde.Click += btnDyde_Click;
            this.ckbKeepDj.CheckedChanged += ckbKeepDj_CheckedChanged;
            this.chkUseSl.CheckedChanged += chkUseSl_CheckedChanged;
            this.ckbNextQd.CheckedChanged += ckbNextQd_CheckedChanged;
            this.tlItems.NodeCellStyle += tlItems_NodeCellStyle;
            this.tlItems.MouseDown += tlItems_MouseDown;
            this.tlItems.CustomDrawNodeCell += tlItems_CustomDrawNodeCell;
            this.tlItems.DoubleClick += tlItems_DoubleClick;
        }

        /// <summary>
        /// Runs the action on every Dispose call, so a second Dispose runs it again.
        /// </summary>
        sealed class DisposeAction : IDisposable
        {
            private readonly Action _action;

            public DisposeAction(Action action)
            {
                _action = action;
            }

            public void Dispose()
            {
                _action();
            }
        }
    }
}
