
/*
 * Lets the user pick catalogs in a checkbox tree, match imported Excel rows against the bill and
 * ration items of the active catalog, and refresh rations from the ration library. The constructor
 * builds the controls and then calls InitData, which reads the keep-name setting, builds the
 * catalog tree for the bill level and fills both field combos. The 匹配数据 button runs BindData,
 * GetExcelMaterial and then GetMatchedExcelData1, and copies each result into the RowData tag of
 * its tlData node. The 更新 button runs UpdateRations over the checked catalogs. The InitingData
 * flag, InitCatalogType versus CatalogType, and the detached AfterCheck handler keep reloads and
 * check changes from cascading into each other.
 */
using RaldaZa.Framework.UIBase.CustomComboBox;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.工程量.Helps;
using RaldaZa.UIControl;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.Framework.Extension;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Interface;


namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    public partial class UpdateRationForm : Form
    {

        CsDeMatchHelper _helper;
        /// <summary>
        /// Set by tcbIgnoreUnmatch_Click; GetExcelMaterial writes 字符 as "0" when it is set and
        /// "100" otherwise.
        /// </summary>
        bool bIgnore = false;//忽略未匹配过数据
        /// <summary>
        /// Written by tsbHighLight_Click and chkHighlight_CheckedChanged; tcbIgnoreUnmatch_Click
        /// reads it to decide whether ignore may stay on.
        /// </summary>
        bool bHighLight = false;//高亮不一样的地方
        /// <summary>
        /// Backing field of OnlyShowDifferentData; tsbIgnore_Click and
        /// tcbOnlyShowDifferentData_Click both set it to true.
        /// </summary>
        bool bOnlyShowDifference = false;//只显示不一样的地方
        ElementType eType;
        bool _updateKzj;
        /// <summary>
        /// Tree selection captured when the match-field drop-down opens; both DropDownClosed
        /// handlers rebuild the tree from its GcCatalog tag, or from null when nothing was
        /// captured.
        /// </summary>
        TreeNode nodeSel;
        IDocumentWorkspace _ws;
        ElementType ceType;
        /// <summary>
        /// Excel rows behind ExcelDatas; GetExcelMaterial hands this field to GetMatchedExcelData1
        /// by ref.
        /// </summary>
        List<CDataRow> dtExcel;
        /// <summary>
        /// Bill-level Excel rows; the ExcelDatas setter fills it, and GetExcelMaterial overwrites
        /// it through an out parameter with the rows left unmatched by the first pass.
        /// </summary>
        List<CDataRow> dtExcelXm;
        /// <summary>
        /// Match fields in order; the MatchFields setter also shows them comma-joined in
        /// cbbMatchField and they are passed to the Match2 matchers.
        /// </summary>
        List<string> _mstchFields;
        List<string> _showFields;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox4;
        private RaldaZa.Framework.UIBase.CustomComboBox.CustomComboBox cbbMatchField;
        private RaldaZa.Framework.UIBase.CustomComboBox.CustomComboBox cbbShowingField;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Label lbMatchField;
        private System.Windows.Forms.Label lbShowField;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Label lbMaterialCount;
        private System.Windows.Forms.Button btnGetExcelData;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tvCatalog;
        public cxTreeList tlData;
        private TreeListColumn tlcXz;
        private TreeListColumn tlcFx;
        private TreeListColumn tlcExcel;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit memoEdit;
        private System.Windows.Forms.RadioButton rbFx;
        private System.Windows.Forms.RadioButton rbDw;
        private System.Windows.Forms.RadioButton rbDx;
        private System.Windows.Forms.RadioButton rbGc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton tsbQx;
        private System.Windows.Forms.ToolStripButton tsbBx;
        private System.Windows.Forms.ToolStripButton tsbFx;

        #region 属性

        /// <summary>
        /// 定额不修改名称
        /// </summary>
        bool 定额不改名称
        {
            // Filled from the "IdeNotUpdateName" project setting (true only for value "1"); given
            // to the matchers and used by UpdateRations to leave ration names out.
            get;
            set;
        }
        
        /// <summary>
        /// 是否更新控制价的子目
        /// </summary>
        bool UpdateKzj
        {
            get { return _updateKzj; }
            set { _updateKzj = value; }
        }
        /// <summary>
        /// 只现实不一样的数据
        /// </summary>
        bool OnlyShowDifferentData
        {
            get { return bOnlyShowDifference; }
            set { bOnlyShowDifference = value; }
        }

        /// <summary>
        /// 初始类型
        /// </summary>
        ElementType InitCatalogType
        {
            // Catalog type the tree was last built for; RefreshDataByRootCata compares it with
            // CatalogType, and tvCatalog_AfterCheck cascades to child nodes only when it is Hl.
            get;
            set;
        }

        /// <summary>
        /// 是否正在初始化数据
        /// </summary>
        bool InitingData
        {
            // True only while InitTvCatalog runs, so the combo DropDownClosed handlers return
            // early instead of starting another rebuild.
            get;
            set;
        }

        /// <summary>
        /// 顶级目录节点
        /// </summary>
        TreeNode RootCataNode
        {
            get;
            set;
        }
        /// <summary>
        /// 工作空间
        /// </summary>
        public IDocumentWorkspace WorkSpace
        {
            get { return _ws; }
            set { _ws = value; }
        }
        /// <summary>
        /// 选择的类别
        /// </summary>
        ElementType CatalogType
        {
            get { return ceType; }
            set { ceType = value; }
        }
        /// <summary>
        /// Excel 数据
        /// </summary>
        List<CDataRow> ExcelDatas
        {
            get
            {
                return this.dtExcel;
            }
            set
            {
                // Assigning null also clears dtExcelXm, and the material count label is then not
                // updated.
                this.dtExcel = value;
                if (this.dtExcel == null)
                {
                    this.dtExcelXm = null;
                    return;
                }
                // Counts rows with text in any of Cell1..Cell27; each group is concatenated, so
                // one non-empty cell makes the group non-empty. A row with only Cell3 = "x"
                // counts, a row with only Cell28 filled does not.
                var dtMatch = this.dtExcel.Where(
                   p => p.Cell1.Text + p.Cell2.Text + p.Cell3.Text + p.Cell4.Text + p.Cell5.Text != ""
                       || p.Cell6.Text + p.Cell7.Text + p.Cell8.Text + p.Cell9.Text + p.Cell10.Text != ""
                       || p.Cell11.Text + p.Cell12.Text + p.Cell13.Text + p.Cell14.Text + p.Cell15.Text != ""
                       || p.Cell16.Text + p.Cell17.Text + p.Cell18.Text + p.Cell19.Text + p.Cell20.Text != ""
                       || p.Cell21.Text + p.Cell22.Text + p.Cell23.Text + p.Cell24.Text + p.Cell25.Text != ""
                       || p.Cell26.Text + p.Cell27.Text != ""
                   ).ToList();
                lbMaterialCount.Text = "材料项:" + dtMatch.Count;
                // Without preset ExcelXmItems, bill rows are those with Cell1..Cell27 all empty
                // and Cell28 filled, so they never overlap the material rows; a row with every
                // cell empty falls in neither list.
                if (this.ExcelXmItems == null || this.ExcelXmItems.Count == 0)
                {
                    this.dtExcelXm = this.dtExcel.Where(
                   p => p.Cell1.Text == "" && p.Cell2.Text == "" && p.Cell3.Text == ""
                    && p.Cell4.Text == "" && p.Cell5.Text == ""
                    && p.Cell6.Text == "" && p.Cell7.Text == "" && p.Cell8.Text == ""
                    && p.Cell9.Text == "" && p.Cell10.Text == ""
                    && p.Cell11.Text == "" && p.Cell12.Text == "" && p.Cell13.Text == ""
                    && p.Cell14.Text == "" && p.Cell15.Text == ""
                    && p.Cell16.Text == "" && p.Cell17.Text == "" && p.Cell18.Text == ""
                    && p.Cell19.Text == "" && p.Cell20.Text == ""
                    && p.Cell21.Text == "" && p.Cell22.Text == "" && p.Cell23.Text == ""
                    && p.Cell24.Text == "" && p.Cell25.Text == ""
                    && p.Cell26.Text == "" && p.Cell27.Text == "" && p.Cell28.Text != ""
                   ).ToList();
                }
                else
                {
                    this.dtExcelXm = this.ExcelXmItems;
                }
                
            }
        }

        

        /// <summary>
        /// Optional preset bill rows; they only take effect if assigned before ExcelDatas, because
        /// the ExcelDatas setter is where they are copied into dtExcelXm.
        /// </summary>
        List<CDataRow> ExcelXmItems
        {
            get;
            set;
        }

        /// <summary>
        /// 匹配的字段
        /// </summary>
        public List<string> MatchFields
        {
            get
            {
                return this._mstchFields;
            }
            set
            {
                // Joins the list with commas, e.g. ["编码","名称"] gives "编码,名称", and replaces the
                // combo items with that single string. A null list throws on Count.
                this._mstchFields = value;
                string vstr = "";

                for (int i = 0; i < this._mstchFields.Count; i++)
                {
                    string item = this._mstchFields[i];
                    vstr += (!string.IsNullOrEmpty(vstr) ? "," : "") + item;
                }
                this.cbbMatchField.Items.Clear();
                this.cbbMatchField.Items.Add(vstr);
                this.cbbMatchField.SelectedIndex = 0;
                this.cbbMatchField.Refresh();
                this.cbbMatchField.Text = vstr;
            }
        }

        /// <summary>
        /// 显示的字段
        /// </summary>
        public List<string> ShowFields
        {
            get
            {
                return this._showFields;
            }
            set
            {
                // Same joining as MatchFields, shown in cbbShowingField; the list is only stored
                // and displayed here.
                this._showFields = value;
                string vstr = "";
                for (int i = 0; i < this._showFields.Count; i++)
                {
                    string item = this._showFields[i];
                    vstr += (!string.IsNullOrEmpty(vstr) ? "," : "") + item;
                }
                this.cbbShowingField.Items.Clear();
                this.cbbShowingField.Items.Add(vstr);
                this.cbbShowingField.Refresh();
                this.cbbShowingField.SelectedIndex = 0;
                this.cbbShowingField.Text = vstr;
            }
        }



        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="workSpace"></param>
        /// <param name="updateKzj"></param>
        public UpdateRationForm(IDocumentWorkspace workSpace, bool updateKzj = false)
        {
            // Must precede InitData, which writes to the combo boxes and the catalog tree that
            // this creates.
            InitializeComponent();
            InitData(workSpace);
        }


        /// <summary>
        /// 修改高亮显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkHighlight_CheckedChanged(object sender, EventArgs e)
        {
            bHighLight = true;
        }



        #region 数据初始化事件

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="workSpace"></param>
        void InitData(IDocumentWorkspace workSpace)
        {
            // With a null workspace nothing is loaded, and the combos and tree stay empty.
            if (workSpace != null)
            {
                this.WorkSpace = workSpace;
                bool isChecked = false;
                ProjectItemConfig item = ProjectItemConfigHelper.GetProjectItemConfig("IdeNotUpdateName");
                if (item != null && item.ConfigValue == "1")
                {
                    isChecked = true;
                }

                // CatalogType and InitCatalogType both start at Xm, so RefreshDataByRootCata
                // reloads only once a radio button picks another type.
                this.CatalogType = ElementType.Xm;
                this.定额不改名称 = isChecked;
                this.InitCatalogType = ElementType.Xm;

                // The tree is built before the field lists are assigned; InitingData is already
                // false again when the combo setters run.
                this.InitTvCatalog(null);

                // The default fields come as one comma-separated string; each piece becomes one
                // field name.
                List<string> mstchFields = BuildDataManager.GetDefaultMatchExcelFields().Split(new char[] { ',' }).ToList();

                this.MatchFields = mstchFields;

                List<string> showFields = BuildDataManager.GetDefaultExcelShowingFields().Split(new char[] { ',' }).ToList<string>();

                this.ShowFields = showFields;
            }
        }

        /// <summary>
        /// 初始化目录树节点
        /// </summary>
        /// <param name="catalog"></param>
        void InitTvCatalog(GcCatalog catalog,bool isSameCata = true)
        {
            // Raised for the whole rebuild so combo handlers fired by control changes in the
            // meantime do nothing.
            this.InitingData = true;
            // Local copy shadows the eType field; only the current CatalogType decides which level
            // the tree preselects.
            var eType = this.CatalogType;
            TreeNode rootNode = this.GetInitRootNode(catalog,eType, isSameCata);

            this.RootCataNode = rootNode;

            this.InitingData = false;


        }

        /// <summary>
        /// 获取初始化的根节点
        /// </summary>
        /// <param name="catalog"></param>
        /// <param name="isSameCata"></param>
        /// <returns></returns>
        TreeNode GetInitRootNode(GcCatalog catalog,ElementType eType, bool isSameCata = true)
        {
            // CataNodeManager fills tvCatalog from the workspace document, starting at the given
            // catalog or, for null, at the top, with nodes of eType preselected.
            TreeNode rootNode = CataNodeManager.InitCataTreeNode(this.tvCatalog, this.WorkSpace.Document, catalog, defaultSelValueElementType: eType, isSameCata: isSameCata);

            return rootNode;
        }

        /// <summary>
        /// 获取匹配过的数据
        /// </summary>
        /// <param name="excelDatas"></param>
        /// <returns></returns>
        List<RowData> GetMatchedExcelData1(GcCatalog cata, ref List<CDataRow> excelDatas,out List<CDataRow> ndExcelDatas, bool isChecked = true)
        {
            // dataList keeps every row considered, in input order; rdList1 collects the final
            // results; match2Dats holds rows for the second pass.
            List<RowData> dataList = new List<RowData>();

            List<RowData> rdList1 = new List<RowData>();

            List<CDataRow> match2Dats = new List<CDataRow>();

            // Starts as a copy of the input; only rows matched in the first pass are removed, so
            // it ends with the unmatched and the skipped rows.
            ndExcelDatas = excelDatas.ToList();

            #region 第一：位置和编号相同且检测过为匹配的数据
            foreach (var excel in excelDatas)
            {
                string msg1, msg2;
                // Rows that are neither a checked material nor a bill row are skipped entirely and
                // stay in ndExcelDatas.
                if (!excel.IsCheckedMaterial && !excel.IsCheckExcelXm()) continue;
                // Looks for a catalog item recorded earlier as the match of this row; msg2 carries
                // the field-match text shown for the row.
                XmItem gcd = MatchManager.IsTheSameDataBefore(excel, cata.GetXmItems(true), out msg1, out msg2, isChecked);

                RowData rData = new RowData();
                rData.ExcelColumnData = excel;
                rData.FxColumnData = gcd;
                rData.fieldMatchs = msg2;
                if (gcd != null)
                {

                    // A first-pass match counts as selected only when the matched item has a
                    // non-blank Remark.
                    rData.Checked = !string.IsNullOrWhiteSpace(gcd.Remark);

                    ndExcelDatas.Remove(excel);
                    rdList1.Add(rData);
                    dataList.Add(rData);
                    continue;
                }

                // With isChecked true, which GetExcelMaterial always passes, every unmatched row
                // goes straight to the second pass with no field matching here.
                if (isChecked)
                {
                    match2Dats.Add(excel);
                    dataList.Add(rData);
                    continue;
                }

                if (msg1 == "位置" || msg1 == "编码")
                {
                    // Strips the object-match prefix for that field, e.g. "对象匹配:编码+名称" becomes
                    // "名称".
                    rData.fieldMatchs = rData.fieldMatchs.Replace("对象匹配:" + msg1 + "+", "");

                    match2Dats.Add(excel);
                    dataList.Add(rData);
                    continue;
                }
                else
                {



                    // Bill rows are tried against Xm items with XmItemXmMatch2, material rows
                    // against Hl items with XmItemMatch2; a row that is both is treated as a bill
                    // row.
                    List<XmItem> gbList = null;
                    XmItemMatch2 pm = null;
                    if (excel.IsCheckExcelXm())
                    {
                        gbList = cata.GetXmItems(true).Where(p => p.ElementType == ElementType.Xm).ToList();

                        pm = new XmItemXmMatch2(this.MatchFields, this.定额不改名称);
                    }
                    else if (excel.IsCheckedMaterial)
                    {
                        gbList = cata.GetXmItems(true).Where(p => p.ElementType == ElementType.Hl).ToList();
                        pm = new XmItemMatch2(this.MatchFields, this.定额不改名称);
                    }
                    // Match3 runs only with a non-empty candidate list; its first hit becomes the
                    // row's item, but the row is still passed to the second pass.
                    if (gbList != null && gbList.Count > 0 && pm != null)
                    {
                        List<int> rowSfs = null;
                        string msg3;
                        List<XmItem> gdList = pm.Match3(gbList, excel, out rowSfs, out msg3);
                        rData.FxColumnData = gdList != null && gdList.Count > 0 ? gdList.CxFirst() : null;
                        rData.fieldMatchs = msg3;
                    }

                    match2Dats.Add(excel);
                    dataList.Add(rData);
                }
            }
            #endregion

            #region 第二：没有检测过为匹配的进行详细匹配


            if (match2Dats!=null && match2Dats.Count >0)
            {
                // Rows sent here survive the join below only if GetMatchedExcelData2 returns a
                // RowData for the same Excel row.
                rdList1.AddRange(this.GetMatchedExcelData2(cata, match2Dats, isChecked));
            }

            // The join keeps the order of dataList but takes each entry from rdList1. Rows matched
            // in the first pass are in both lists, so they appear here. A row
            // that occurs twice in rdList1 yields two results.
            dataList = (from p in dataList join pj in rdList1 on p.ExcelColumnData equals pj.ExcelColumnData select pj).ToList();

            // Renumbers the joined rows 0, 1, 2... in dataList order; GetExcelMaterial copies this
            // index into the tree rows.
            for (int i = 0; i < dataList.Count; i++)
            {
                RowData item = dataList[i];
                item.index = i;
            }

            #endregion

          
            return dataList;
        }

        /// <summary>
        /// 获取匹配过的数据
        /// </summary>
        /// <param name="excelDatas"></param>
        /// <returns></returns>
        List<RowData> GetMatchedExcelData2(GcCatalog cata, List<CDataRow> excelDatas, bool isChecked = true)
        {
            // Returns a new empty list whatever the input, so the join in GetMatchedExcelData1
            // keeps only rows matched in the first pass.
            List<RowData> dataList = new List<RowData>();

            return dataList;
        }

        private void InitCbbFieldSize()
        {

            // Keeps both field combos between 150 and 250 pixels wide and between 21 and 150
            // pixels high.
            cbbMatchField.MinimumSize = new System.Drawing.Size(150, 21);
            cbbMatchField.MaximumSize = new System.Drawing.Size(250, 150);

            cbbShowingField.MinimumSize = new System.Drawing.Size(150, 21);
            cbbShowingField.MaximumSize = new System.Drawing.Size(250, 150);
        }

        /// <summary>
        /// 获取EXCEL数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetExcelData_Click(object sender, EventArgs e)
        {

            this.BindData();

        }

        private void GetExcelMaterial()
        {
            // Needs dtExcel to be set; a null list throws in ToList. The out argument replaces
            // dtExcelXm without going through the ExcelDatas setter.
            var exlData = this.GetMatchedExcelData1(this.WorkSpace.ActiveCatalog, ref this.dtExcel, out this.dtExcelXm, true);

            // Results with a matched item are looked up first, and the full result list is the
            // fallback for the same Excel row.
            var match1 = exlData.Where(p => p.FxColumnData != null).ToList();

            var nd = this.tlData.GetAllNodeList();

            foreach (var item in nd)
            {
                var rd = (RowData)item.Tag;
                if (rd == null) continue;
                // SingleOrDefault throws InvalidOperationException if two results share the same
                // Excel row, which the join produces when rdList1 holds it twice.
                var tryM = match1.SingleOrDefault(p => p.ExcelColumnData == rd.ExcelColumnData);
                if (tryM == null)
                {
                    tryM = exlData.SingleOrDefault(p => p.ExcelColumnData == rd.ExcelColumnData);
                }
                if (tryM != null)
                {
                    // Copies the match onto the node's own RowData; nodes whose Excel row has no
                    // result keep their earlier values.
                    rd.字符 = this.bIgnore ? "0" : "100";
                    rd.数量 = "导入的Excel文件";
                    rd.Checked = tryM.Checked;
                    rd.selData = tryM.FxColumnData;
                    rd.FxColumnData = tryM.FxColumnData;
                    rd.fieldMatchs = tryM.fieldMatchs;
                    rd.index = tryM.index;
                }

                if (item.Tag != null)
                {
                    // Fills the 分项 and Excel columns (field names 子目编号 and 子目名称) with the matched
                    // code and name, or empty text when there is no match.
                    item.SetValue("子目编号", rd.selData != null ? rd.selData.BH : "");
                    item.SetValue("子目名称", rd.selData != null ? rd.selData.MC : "");
                }


            }
            // Checks the checked root and all its children without letting tvCatalog_AfterCheck
            // propagate the change.
            this.RefreshTvCatalogCheckState(true);
            this.tlData.ExpandAll();
            return;

        }



        #endregion

        /// <summary>
        /// 数据绑定事件
        /// </summary>
        void BindData()
        {
            GetExcelMaterial();
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        void RefreshData()
        {
            // Needs a selected node; with none, parentNode.Nodes throws. Each checked child with a
            // catalog tag triggers its own InitTvCatalog call.
            var parentNode = this.tvCatalog.SelectedNode;
            var tnList = from p in parentNode.Nodes.Cast<TreeNode>() where p.Checked select p;

            foreach (TreeNode item in tnList)
            {
                var rd = (GcCatalog)item.Tag;
                if (rd == null) continue;
                InitTvCatalog(rd);

            }

            this.tlData.ExpandAll();
        }

        /// <summary>
        /// 修改树目录节点的选择状态
        /// </summary>
        /// <param name="checkState"></param>
        void RefreshTvCatalogCheckState(bool checkState)
        {
            // The handler is detached so these checks do not run parent and Hl-cascade logic; it
            // is reattached on the last line.
            TreeViewEventHandler dol = this.tvCatalog_AfterCheck;

            this.tvCatalog.AfterCheck -= dol;

            // Looks only at top-level nodes: nothing changes when no root is checked, and two
            // checked roots make SingleOrDefault throw.
            var checkedNode = this.tvCatalog.Nodes.Cast<TreeNode>().SingleOrDefault(p => p.Checked);
            if (checkedNode != null) checkedNode.Checked = checkState;
            // The children of the root that was checked are then brought into line with
            // checkState.
            this.tvCatalog.Nodes.Cast<TreeNode>().Where(p => p == checkedNode).SelectMany(p => p.Nodes.Cast<TreeNode>().Where(p2 => p2.Checked != checkState)).ToList().ForEach(p2 => p2.Checked = checkState);
            this.tvCatalog.AfterCheck += dol;
        }

        /// <summary>
        /// 树形表格设置节点值事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoSetNodeValueEvent(object sender, SetNodeValueEventArgs e)
        {
            RowData data = e.DataItem as RowData;
            // Only edits of the selection column on rows that already have a matched item are
            // mirrored into the tree.
            if (data != null && e.FieldName == CataConstant.TC_CATAXZ_NAME)
            {

                if (data.selData != null)
                {
                    try
                    {

                        // The node counts as checked only when the new value is a boxed int 0.
                        // Exceptions from the lookup are caught and ignored, which leaves the tree
                        // unchanged.
                        this.ChangeCheckedFromTlToTv(data, Equals(e.Value, 0));
                    }
                    catch (System.Exception ex)
                    {

                    }
                }


            }
        }

        private void ChangeCheckedFromTlToTv(RowData nd, bool isChecked)
        {
            // Fx rows look up the child of the selected node tagged with this RowData; no such
            // child gives a null reference, which the caller catches.
            if (nd.selData.ElementType == ElementType.Fx)
            {
                var selectFx = ((TreeNode)this.tvCatalog.SelectedNode).Nodes.Cast<TreeNode>().SingleOrDefault(p => ((RowData)p.Tag) == nd);
                selectFx.Checked = isChecked;
            }
            else if (nd.selData.ElementType != ElementType.Xm && nd.selData.ElementType != ElementType.ZFx)
            {
                TreeNode selectNode;

                if (this.tvCatalog.SelectedNode.Level == 0)
                {
                    selectNode = this.tvCatalog.SelectedNode;
                }
                else
                {
                    selectNode = this.tvCatalog.SelectedNode.Nodes.Cast<TreeNode>().Single(p => ((RowData)p.Tag) == nd);
                }
                selectNode.Checked = isChecked;
            }


        }

        private void ChangeCheckedFromTlToTv()
        {
            // Snapshot of every tagged row in tlData, compared by reference with the tree tags
            // below.
            var nds = this.tlData.GetAllNodeList().Where(p => p.Tag != null).Select(p => (RowData)p.Tag).ToList();

            int index = 0;

            foreach (var item in this.tvCatalog.SelectedNode.Nodes.Cast<TreeNode>())
            {
                var rd = (RowData)item.Tag;
                // Single throws unless exactly one row is the same object as this child's tag.
                // These programmatic checks arrive at AfterCheck as Unknown and are ignored there.
                item.Checked = nds.Single(p => p == rd).Checked;
                if (item.Checked)
                {
                    index++;
                }
            }

            // Example: 3 children all checked checks the selected node; with 2 of 3 checked it
            // keeps its state, because this method never unchecks it.
            if (index == this.tvCatalog.SelectedNode.Nodes.Count)
            {
                this.tvCatalog.SelectedNode.Checked = true;
            }
        }

        /// <summary>
        /// 树形表格获取节点值事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoGetNodeValueEvent(object sender, GetNodeValueEventArgs e)
        {

        }

        /// <summary>
        /// 显示的字段框下滑框拉下 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbbShowingField_DropDown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 显示的字段框下滑框闭合 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbbShowingField_DropDownClosed(object sender, EventArgs e)
        {
            // Skipped during a tree rebuild so setting the combo text cannot start another
            // rebuild.
            if (this.InitingData) return;

            // The text is split on commas, the inverse of the ShowFields setter's join.
            List<string> fields = ((string) this.cbbShowingField.Text).Split(new char[] {','}).ToList();

            this.ShowFields = fields;
            // Clears the rows first, then rebuilds the tree from the catalog captured by
            // cbbMatchField_DropDown, then reloads the checked children.
            this.tlData.ClearAll();
            this.InitTvCatalog(this.nodeSel != null ? this.nodeSel.Tag as GcCatalog : null);
            this.RefreshData();
        }

        /// <summary>
        /// 匹配字段下滑框拉下  事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbbMatchField_DropDown(object sender, EventArgs e)
        {
            // Only this drop-down captures nodeSel; cbbShowingField_DropDownClosed reuses whatever
            // node was last captured here.
            nodeSel = this.tvCatalog.SelectedNode;
        }

        /// <summary>
        /// 匹配字段下滑框闭合  事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbbMatchField_DropDownClosed(object sender, EventArgs e)
        {
            // Same sequence as the show-field handler, but the split text becomes MatchFields.
            if (this.InitingData) return;

            List<string> fields = ((string) this.cbbMatchField.Text).Split(new char[] {','}).ToList();

            this.MatchFields = fields;
            this.tlData.ClearAll();

            this.InitTvCatalog(this.nodeSel != null ? this.nodeSel.Tag as GcCatalog : null);

            this.RefreshData();


        }

        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbQx_Click(object sender, EventArgs e)
        {
            // ExcelDatas is cleared through its setter so dtExcelXm is dropped too; clearing
            // ExcelXmItems then lets a later ExcelDatas derive bill rows again.
            this.ExcelDatas = null;
            this.ExcelXmItems = null;
            this.tlData.ClearAll();
        }

        /// <summary>
        /// 全部不获取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbBx_Click(object sender, EventArgs e)
        {
            // Unchecks the checked root and its children silently, then sets each child of the
            // selected node from its row's Checked value; a selected node is required.
            this.RefreshTvCatalogCheckState(false);
            this.ChangeCheckedFromTlToTv();
            this.tlData.ClearAll();
        }

        /// <summary>
        /// 全部获取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbFx_Click(object sender, EventArgs e)
        {
            // Same as tsbBx_Click with every state set to true.
            this.RefreshTvCatalogCheckState(true);
            this.ChangeCheckedFromTlToTv();
            this.tlData.ClearAll();
        }

        /// <summary>
        /// 修改是否有变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbHighLight_Click(object sender, EventArgs e)
        {
            //修改工具栏中的 工具颜色 的状态
            ToolStripButton button = sender as ToolStripButton;
            // Toggles the button and mirrors its state into bHighLight; red read-only text marks
            // the changed cells.
            if (button == null) return;
            button.Checked = !button.Checked;
            bHighLight = button.Checked;

            //显示修改项
            if (button.Checked)
            {
                this.tlData.repItemMemoEditForNameContent5Red.AppearanceReadOnly.ForeColor = Color.Red;
                if (bIgnore)
                {
                    // With ignore on, the nested call toggles the button back off and restores
                    // black text, so highlight cannot stay on while ignore is on.
                    tlData.ClearAndRefreshData();

                    tsbHighLight_Click(sender, e);
                }
            }
            else
            {

                this.tlData.repItemMemoEditForNameContent5Red.AppearanceReadOnly.ForeColor = Color.Black;
            }



        }

        /// <summary>
        /// 只显示不一样数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbIgnore_Click(object sender, EventArgs e)
        {
            // Sets the flag to true on every click, while the button's own checked state flips
            // each time.
            this.bOnlyShowDifference = true;
            //修改工具栏中的 工具颜色 的状态
            ToolStripButton button = sender as ToolStripButton;
            if (button != null) button.Checked = !button.Checked;

            RefreshData();
        }

        #region 树形表格事件

        private void tlData_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            TreeListNode n = e.Node;

            // Collapses the node when only differences are shown, or when its row has a non-empty
            // 字符 and highlight is off; after GetExcelMaterial 字符 is "0" or "100", so matched rows
            // collapse.
            if (this.tlData.OtherInfo.OnlyShowDifferentData ||
                (n.Tag != null && ((RowData)n.Tag).字符 != "" && this.tlData.OtherInfo.HighLight == false))
            {
                n.Expanded = false;

            }
        }

        /// <summary>
        /// 编辑框拉下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popEdit_BeforePopup(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 单元格编辑框闭合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popEdit_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {

        }

        /// <summary>
        /// 单元格编辑框关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void popEdit_Closed(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 自定义绘制单元格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlData_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
        }

        /// <summary>
        /// Treelist大小改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlData_SizeChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// 自定义绘制行号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlData_CustomDrawNodeIndicator(object sender, DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventArgs e)
        {
            // The row header shows the row's 编号; nodes without a RowData keep the default
            // indicator.
            TreeList treeList = sender as TreeList;
            if (treeList == null) return;
            RowData data = treeList.GetDataRecordByNode(e.Node) as RowData;
            if (data == null) return;

            IndicatorObjectInfoArgs args = e.ObjectArgs as IndicatorObjectInfoArgs;
            if (args == null) return;
            args.DisplayText = data.编号;

        }

        #endregion

        /// <summary>
        /// 目录文件更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            this.UpdateRations();
        }




        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the radio losing its check and for the one gaining it; only
            // the newly checked one acts, with the ElementType stored in its Tag.
            if (((RadioButton)sender).Checked)
            {
                ElementType eType = (ElementType)((RadioButton)sender).Tag;
                this.CatalogType = eType;
                this.RefreshDataByRootCata();
            }
        }

        /// <summary>
        /// 根据索引的根结点显示数据
        /// </summary>
        private void RefreshDataByRootCata()
        {
            // Picking the type the tree already shows does nothing; otherwise the rows are cleared
            // and the tree rebuilt from the top.
            if (this.InitCatalogType == this.CatalogType) return;
            this.InitCatalogType = this.CatalogType;

            this.tlData.ClearAll();
            // tlData stays disabled while the tree is rebuilt and the checked children reloaded.
            this.tlData.Enabled = false;
            this.InitTvCatalog(null);
            this.RefreshData();
            this.tlData.Enabled = true;
        }



        /// <summary>
        /// 节点选定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlData_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {

        }

        /// <summary>
        /// 目录树选择节点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvCatalog_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        private void tvCatalog_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Programmatic check changes arrive as Unknown and end here, so the parent update
            // below goes up only one level.
            if (e.Action == TreeViewAction.Unknown) return;

            bool nodeChecked = e.Node.Checked;

            if (e.Node.Parent != null)
            {
                this.RefreshParentNode(e.Node.Parent, nodeChecked);
            }

            // Only at the Hl level are descendants visited, and ChangeNodeCheckState is called
            // with the clicked node's state for each of them.
            if (this.InitCatalogType == ElementType.Hl)
            {
                Action<TreeNodeCollection> act = null;
                act = nodes =>
                {
                    foreach (TreeNode node in nodes)
                    {
                        this.ChangeNodeCheckState(node, e.Node.Checked);
                        act(node.Nodes);
                    }
                };
                act(e.Node.Nodes);
            }
        }

        /// <summary>
        /// 刷新父节点
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="nodeChecked"></param>
        void RefreshParentNode(TreeNode parentNode, bool nodeChecked)
        {
            // Example: unchecking one of three children always unchecks the parent; checking the
            // last unchecked child checks it.
            if (nodeChecked == false)
            {
                parentNode.Checked = false;
                return;
            }
            var tnList = from p in parentNode.Nodes.Cast<TreeNode>() where p.Checked == false select p;
            if (tnList.Count() == 0 && parentNode.Checked == false)
            {
                parentNode.Checked = true;
            }
        }

        /// <summary>
        /// 改变节点的选中状态
        /// </summary>
        /// <param name="tn"></param>
        /// <param name="ischecked"></param>
        void ChangeNodeCheckState(TreeNode tn, bool ischecked)
        {
            // The node argument is not used: every row in tlData gets the given Checked value.
            this.tlData.ExecuteAct((RowData p) => { p.Checked = ischecked; });
        }

        private void tlData_ShowingEditor(object sender, CancelEventArgs e)
        {
        }


        #region 视图等随控件变化调整

        /// <summary>
        /// 隐藏不需要的视图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tcbOnlyShowDifferentData_Click(object sender, EventArgs e)
        {
            // Sets the only-differences flag to true on every click, toggles the button, then
            // reloads the checked children of the selected node.
            this.OnlyShowDifferentData = true;
            //修改工具栏中的 工具颜色 的状态
            ToolStripButton button = sender as ToolStripButton;
            if (button != null) button.Checked = !button.Checked;

            RefreshData();
        }



        /// <summary>
        /// 忽略未匹配的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tcbIgnoreUnmatch_Click(object sender, EventArgs e)
        {
            //修改工具栏中的 工具颜色 的状态
            ToolStripButton button = sender as ToolStripButton;
            if (button == null) return;
            button.Checked = !button.Checked;
            bIgnore = button.Checked;

            // Turning ignore off never rechecks highlight; RefreshData runs in both cases.
            if (button.Checked)
            {
                if (bHighLight)
                {
                    tlData.ClearAndRefreshData();
                    // This re-entry unchecks the button again. While highlight is on, ignore
                    // cannot stay checked. In
                    // that case RefreshData runs twice, once inside the nested call and once here.
                    tcbIgnoreUnmatch_Click(sender, e);
                }
            }
            this.RefreshData();
        }

        /// <summary>
        /// 改变视图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateRationForm_SizeChanged(object sender, EventArgs e)
        {
        }
        #endregion


        /// <summary>
        /// 重写页面关闭释放资源
        /// </summary>
        /// <summary>
        /// 定额库: the library the rations are updated from (the one 重置定额编码 reads).
        /// </summary>
        public RationNavigationManager RationNavigationManager { get; } = new RationNavigationManager();

        /// <summary>
        /// 更新定额: gives each ration (the items under the bills) of the checked catalogs the name (unless 定额不改名称) and unit of the
        /// library's ration of its code; machine-fee codes and codes the library lacks stay as they are.
        /// Returns how many rations were updated.
        /// </summary>
        public int UpdateRations()
        {
            // Collects checked catalog nodes at any depth, so a checked child under an unchecked
            // parent still counts.
            var catalogs = new List<GcCatalog>();
            Action<TreeNodeCollection> collect = null;
            collect = nodes =>
            {
                foreach (TreeNode node in nodes)
                {
                    if (node.Checked && node.Tag is GcCatalog) catalogs.Add((GcCatalog)node.Tag);
                    collect(node.Nodes);
                }
            };
            collect(this.tvCatalog.Nodes);
            // Distinct drops bills reached through two checked catalogs, e.g. a parent and its
            // child both checked; deleted items and catalog items are left out.
            var bills = catalogs.SelectMany(c => c.GetXmItems(false)).Where(x => !x.Deleted && !x.IsCatalog()).Distinct();
            // Rations come from the bills' own XmItems; deleted ones and equipment-fee codes are
            // skipped.
            var des = bills.SelectMany(x => x.XmItems).Where(de => !de.Deleted && !CommonHelper.IsEquipmentFee(de.BH)).Distinct().ToList();
            int count = 0;
            foreach (var de in des)
            {
                // Codes the library has no ration for are skipped and not counted. Example: 5
                // rations, 1 equipment-fee code and 1 unknown code give 3 updates.
                var ration = this.RationNavigationManager.GetFirstRationData(de.BH);
                if (ration == null) continue;
                // The code stays as it is; the name argument is null when 定额不改名称 is set, and the
                // unit always comes from the library ration.
                de.QdStandardColumnFillHandler.SetRationAttribute(de, de.BH, null, this.定额不改名称 ? null : ration.RationMc, ration.RationUnit);
                // Each changed ration is announced separately as EntityChanged.
                de.PostData(new NotifyArgs(de, NotifyType.EntityChanged));
                count++;
            }
            // Reuses the material-count label to show the update total.
            this.lbMaterialCount.Text = "已更新定额:" + count;
            return count;
        }

        /// <summary>
        /// The Fill-docked split container is added first, so docking, which handles the last-added
        /// control first, gives it the space left by the two top and two bottom bars. The radio
        /// Tags carry the ElementType used by rb_CheckedChanged, and tlData's SetNodeValue and
        /// GetNodeValue delegates point at this form's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cbbMatchField = new RaldaZa.Framework.UIBase.CustomComboBox.CustomComboBox();
            this.cbbShowingField = new RaldaZa.Framework.UIBase.CustomComboBox.CustomComboBox();
            this.lbMatchField = new System.Windows.Forms.Label();
            this.lbShowField = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rbFx = new System.Windows.Forms.RadioButton();
            this.rbDw = new System.Windows.Forms.RadioButton();
            this.rbDx = new System.Windows.Forms.RadioButton();
            this.rbGc = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbQx = new System.Windows.Forms.ToolStripButton();
            this.tsbBx = new System.Windows.Forms.ToolStripButton();
            this.tsbFx = new System.Windows.Forms.ToolStripButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.lbMaterialCount = new System.Windows.Forms.Label();
            this.btnGetExcelData = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvCatalog = new System.Windows.Forms.TreeView();
            this.tlData = new RaldaZa.UIControl.cxTreeList();
            this.tlcXz = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcFx = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcExcel = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.memoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // groupBox4: 范围 and the match/show fields
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.rbGc);
            this.groupBox4.Controls.Add(this.rbDx);
            this.groupBox4.Controls.Add(this.rbDw);
            this.groupBox4.Controls.Add(this.rbFx);
            this.groupBox4.Controls.Add(this.lbMatchField);
            this.groupBox4.Controls.Add(this.cbbMatchField);
            this.groupBox4.Controls.Add(this.lbShowField);
            this.groupBox4.Controls.Add(this.cbbShowingField);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(900, 50);
            this.groupBox4.Text = "设置";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 22);
            this.label1.Name = "label1";
            this.label1.Text = "范围:";
            this.rbFx.AutoSize = true;
            this.rbFx.Location = new System.Drawing.Point(50, 20);
            this.rbFx.Name = "rbFx";
            this.rbFx.Tag = ElementType.Fx;
            this.rbFx.Text = "分项";
            this.rbFx.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            this.rbDw.AutoSize = true;
            this.rbDw.Location = new System.Drawing.Point(105, 20);
            this.rbDw.Name = "rbDw";
            this.rbDw.Tag = ElementType.Dw;
            this.rbDw.Text = "单位";
            this.rbDw.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            this.rbDx.AutoSize = true;
            this.rbDx.Location = new System.Drawing.Point(160, 20);
            this.rbDx.Name = "rbDx";
            this.rbDx.Tag = ElementType.Dx;
            this.rbDx.Text = "单项";
            this.rbDx.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            this.rbGc.AutoSize = true;
            this.rbGc.Location = new System.Drawing.Point(215, 20);
            this.rbGc.Name = "rbGc";
            this.rbGc.Tag = ElementType.Doc;
            this.rbGc.Text = "工程";
            this.rbGc.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            this.lbMatchField.AutoSize = true;
            this.lbMatchField.Location = new System.Drawing.Point(290, 22);
            this.lbMatchField.Name = "lbMatchField";
            this.lbMatchField.Text = "匹配字段:";
            this.cbbMatchField.Location = new System.Drawing.Point(355, 18);
            this.cbbMatchField.Name = "cbbMatchField";
            this.cbbMatchField.Size = new System.Drawing.Size(180, 21);
            this.cbbMatchField.DropDown += new System.EventHandler(this.cbbMatchField_DropDown);
            this.cbbMatchField.DropDownClosed += new System.EventHandler(this.cbbMatchField_DropDownClosed);
            this.lbShowField.AutoSize = true;
            this.lbShowField.Location = new System.Drawing.Point(550, 22);
            this.lbShowField.Name = "lbShowField";
            this.lbShowField.Text = "显示字段:";
            this.cbbShowingField.Location = new System.Drawing.Point(615, 18);
            this.cbbShowingField.Name = "cbbShowingField";
            this.cbbShowingField.Size = new System.Drawing.Size(180, 21);
            this.cbbShowingField.DropDown += new System.EventHandler(this.cbbShowingField_DropDown);
            this.cbbShowingField.DropDownClosed += new System.EventHandler(this.cbbShowingField_DropDownClosed);
            // toolStrip1: 全选 / 不选 / 反选
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripSeparator1,
            this.tsbQx,
            this.tsbBx,
            this.tsbFx});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Text = "选择:";
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.tsbQx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbQx.Name = "tsbQx";
            this.tsbQx.Text = "清除";
            this.tsbQx.Click += new System.EventHandler(this.tsbQx_Click);
            this.tsbBx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbBx.Name = "tsbBx";
            this.tsbBx.Text = "不选";
            this.tsbBx.Click += new System.EventHandler(this.tsbBx_Click);
            this.tsbFx.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbFx.Name = "tsbFx";
            this.tsbFx.Text = "全选";
            this.tsbFx.Click += new System.EventHandler(this.tsbFx_Click);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(900, 26);
            // splitContainer1: the catalogs and the rows
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tvCatalog);
            this.splitContainer1.Panel2.Controls.Add(this.tlData);
            this.splitContainer1.Size = new System.Drawing.Size(900, 400);
            this.splitContainer1.SplitterDistance = 240;
            this.tvCatalog.CheckBoxes = true;
            this.tvCatalog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCatalog.HideSelection = false;
            this.tvCatalog.Name = "tvCatalog";
            this.tvCatalog.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvCatalog_AfterCheck);
            this.tvCatalog.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCatalog_AfterSelect);
            this.tlcXz.Caption = "选择";
            this.tlcXz.FieldName = CataConstant.TC_CATAXZ_NAME;
            this.tlcXz.Name = "tlcXz";
            this.tlcXz.Visible = true;
            this.tlcXz.VisibleIndex = 0;
            this.tlcFx.Caption = "分项";
            this.tlcFx.FieldName = "子目编号";
            this.tlcFx.Name = "tlcFx";
            this.tlcFx.Visible = true;
            this.tlcFx.VisibleIndex = 1;
            this.tlcExcel.Caption = "Excel";
            this.tlcExcel.ColumnEdit = this.memoEdit;
            this.tlcExcel.FieldName = "子目名称";
            this.tlcExcel.Name = "tlcExcel";
            this.tlcExcel.Visible = true;
            this.tlcExcel.VisibleIndex = 2;
            this.memoEdit.Name = "memoEdit";
            this.tlData.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcXz,
            this.tlcFx,
            this.tlcExcel});
            this.tlData.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.memoEdit});
            this.tlData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlData.Name = "tlData";
            this.tlData.SetNodeValue = this.DoSetNodeValueEvent;
            this.tlData.GetNodeValue = this.DoGetNodeValueEvent;
            this.tlData.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.tlData_CustomNodeCellEdit);
            this.tlData.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tlData_CustomDrawNodeCell);
            this.tlData.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.tlData_CustomDrawNodeIndicator);
            this.tlData.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tlData_FocusedNodeChanged);
            this.tlData.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.tlData_ShowingEditor);
            this.tlData.SizeChanged += new System.EventHandler(this.tlData_SizeChanged);
            // groupBox2: 数据 and the update
            this.groupBox2.Controls.Add(this.btnGetExcelData);
            this.groupBox2.Controls.Add(this.lbMaterialCount);
            this.groupBox2.Controls.Add(this.btnUpdate);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(900, 50);
            this.groupBox2.Text = "数据";
            this.btnGetExcelData.Location = new System.Drawing.Point(8, 18);
            this.btnGetExcelData.Name = "btnGetExcelData";
            this.btnGetExcelData.Size = new System.Drawing.Size(90, 25);
            this.btnGetExcelData.Text = "匹配数据";
            this.btnGetExcelData.Click += new System.EventHandler(this.btnGetExcelData_Click);
            this.lbMaterialCount.AutoSize = true;
            this.lbMaterialCount.Location = new System.Drawing.Point(110, 24);
            this.lbMaterialCount.Name = "lbMaterialCount";
            this.lbMaterialCount.Text = "材料项:0";
            this.btnUpdate.Location = new System.Drawing.Point(300, 18);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(90, 25);
            this.btnUpdate.Text = "更新";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // panel2: 确定 / 取消
            this.panel2.Controls.Add(this.btnOk);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(900, 36);
            this.btnOk.Location = new System.Drawing.Point(700, 6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 25);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new System.Drawing.Point(800, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // UpdateRationForm
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panel2);
            this.Name = "UpdateRationForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "更新定额";
            this.SizeChanged += new System.EventHandler(this.UpdateRationForm_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlData)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            // The tree list and memo editor are disposed explicitly before the base form.
            this.tlData.Dispose();
            this.memoEdit.Dispose();
            base.Dispose(disposing);
        }

    }
}
