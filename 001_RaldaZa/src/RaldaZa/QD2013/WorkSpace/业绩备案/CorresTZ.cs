/*
 * Shows the catalogs held in the user configuration as a tree and lets the user read and set each
 * catalog's XMYT property. Values are picked from a popup tree of code:caption entries. After
 * construction, InitData must run. It copies the configured catalogs into CatalogList, binds them
 * to TzTreeList and fills the picker tree. Cell reads and writes go through the tree list's
 * GetNodeValue and SetNodeValue handlers. These pass the catalog and the active worksheet of the
 * workspace's current spreadsheet to delegates on mtlist and apply what those delegates return.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.UIControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;


namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    public class CorresTZ : Form
    {
        /// <summary>
        /// Set by InitData; both node-value handlers take the active worksheet from its current
        /// spreadsheet control.
        /// </summary>
        private IDocumentWorkspace _workspace;

        /// <summary>
        /// Supplies the doFromCheckingList and doUpdateNodeValue delegates. It must be assigned
        /// before the tree raises its node-value events, because both handlers read its members
        /// without checking it for null.
        /// </summary>
        public GenAndSetMementoMonitor mtlist;

        //批量赋值清单对应的特性集合
        private Dictionary<long, GcCatalog> CatalogList;

        private System.ComponentModel.IContainer components;
        private RaldaZa.UIControl.cxTreeList TzTreeList;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraEditors.PopupContainerControl popupCtlXmyt;
        /// <summary>
        /// Picker tree hosted in popupCtlXmyt, filled by LoadXMYT with code:caption nodes.
        /// </summary>
        public System.Windows.Forms.TreeView tvXmyt;
        /// <summary>
        /// Editor for the property column; its popup is popupCtlXmyt, so editing a property cell
        /// opens tvXmyt.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit spanEditXmyt;

        /// <summary>
        /// Only builds the controls; the tree stays empty until InitData is called.
        /// </summary>
        public CorresTZ()
        {
            InitializeComponent();

        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="workspace"></param>
        public void InitData(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
            // Appends the spreadsheet's text in full-width parentheses, e.g. title T and sheet S
            // give "T（S）".
            this.Text = this.Text + "（" + this._workspace.CurrentSpreadsheetControl.Text + "）";
            if (this._workspace != null)
            {
                CatalogList = new Dictionary<long, GcCatalog>();
                // GcProp is loaded only when empty, since DoSetNodeValue looks up each catalog's
                // property ids in it.
                if (UserConfig.GetInstance().GcProp.Count == 0)
                    UserConfig.GetInstance().ReadGcProp();
                foreach (var catalogInfo in UserConfig.GetInstance().GcCatalog.Values)
                {
                    // Dictionary.Add throws on a repeated CatalogIdent, so the configured catalogs
                    // must have distinct ids.
                    var catalog = new Dwgc();
                    catalog.CatalogIdent = catalogInfo.CatalogIdent;
                    catalog.Name = catalogInfo.Name;
                    catalog.ParentID = catalogInfo.ParentId;
                    catalog.IsCaculate = catalogInfo.IsCaculate;

                    catalog.EngineeringPropList = catalogInfo.EngineeringPropList;
                    CatalogList.Add(catalog.CatalogIdent, catalog);
                }
                Bind();
                LoadXMYT();
            }
        }
        private void Bind()
        {
            // Only id, name and parent are filled below; the other columns stay DBNull.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("id", typeof(long)));
            dt.Columns.Add(new DataColumn("name", typeof(string)));
            dt.Columns.Add(new DataColumn("property", typeof(string)));
            dt.Columns.Add(new DataColumn("value", typeof(string)));
            dt.Columns.Add(new DataColumn("code", typeof(string)));
            dt.Columns.Add(new DataColumn("isexeccheck", typeof(string)));
            dt.Columns.Add(new DataColumn("parent", typeof(long)));
            foreach (var catalog in CatalogList.Values)
            {
                DataRow row = dt.NewRow();
                row["id"] = catalog.CatalogIdent;
                row["name"] = catalog.Name;
                row["parent"] = catalog.ParentID;
                dt.Rows.Add(row);
            }
            TzTreeList.DataSource = dt;
            TzTreeList.KeyFieldName = "id";
            TzTreeList.ParentFieldName = "parent";
            // Rows whose parent is 0 become top-level nodes, e.g. ParentID 0 is a root and
            // ParentID 5 nests under the row with id 5.
            TzTreeList.RootValue = 0;
            TzTreeList.ExpandAll();
            //绑定自定义事件
            TzTreeList.SetNodeValue += new SetNodeValueEventHandler(DoSetNodeValue);
            TzTreeList.GetNodeValue += new GetNodeValueEventHandler(DoGetNodeValue);
            // Gives the OK button initial focus instead of the tree.
            btnOK.Select();
            
        }
        protected void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            // Blank is the result when the delegate is missing, the id is not in CatalogList, or
            // no XMYT entry comes back.
            e.Value = "";
            if (mtlist.doFromCheckingList != null)
            {
                if (this.CatalogList.ContainsKey(Convert.ToInt64(e.Node.GetValue("id"))))
                {
                    List<CatalogGcProp> PropList = new List<CatalogGcProp>();
                    GcCatalog GcCatalogItem = this.CatalogList[Convert.ToInt64(e.Node.GetValue("id"))];
                    PropList = mtlist.doFromCheckingList(GcCatalogItem, _workspace.CurrentSpreadsheetControl.ActiveWorksheet);
                    if (PropList != null && PropList.Count > 0)
                    {
                        // Only the first entry with code XMYT is used; any others are ignored.
                        var haveValue = PropList.FirstOrDefault(p => p.GcPropCode == "XMYT");
                        if(haveValue != null)
                            e.Value = haveValue.GcPropVal;
                    }
                }
            }
        }
        protected void DoSetNodeValue(object sender, SetNodeValueEventArgs e)
        {
            if (mtlist.doUpdateNodeValue != null)
            {
                if (CatalogList.ContainsKey(Convert.ToInt64(e.Node.GetValue("id"))))
                {
                    GcCatalog node = CatalogList[Convert.ToInt64(e.Node.GetValue("id"))];
                    List<CatalogGcProp> PropList = new List<CatalogGcProp>();
                    // Only properties whose configured code is XMYT are sent. A catalog with none
                    // still passes an empty list to doUpdateNodeValue.
                    foreach (var p in node.EngineeringPropList)
                    {
                        var prop = UserConfig.GetInstance().GcProp[p];
                        if (prop.PropCode != "XMYT")
                            continue;
                        
                        var cp = new CatalogGcProp();

                        cp.CatalogIdent = node.CatalogIdent;

                        cp.GcProp = p;

                        cp.Catalog = node;
                        // A null edit value is sent as an empty string.
                        cp.GcPropVal = e.Value == null ? "" : e.Value.ToString();
                        cp.GcPropCode = prop.PropCode;

                        PropList.Add(cp);
                    }

                    // Each item in the delegate's returned list is written back into the tree
                    // through UpdateProp. A null return leaves the tree unchanged.
                    PropList = mtlist.doUpdateNodeValue(node, PropList, _workspace.CurrentSpreadsheetControl.ActiveWorksheet);
                    if (PropList != null)
                    {
                        foreach (CatalogGcProp p in PropList)
                            UpdateProp(p);
                    }
                }
            }
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void UpdateProp(CatalogGcProp cataprop)
        {
            if (cataprop != null)
            {
                // FindNodeByID takes an int, so the long id is cast. If no node is found or the
                // value is null, nothing is written.
                if (this.TzTreeList.FindNodeByID((int)cataprop.CatalogIdent) != null)
                    if (cataprop.GcPropVal != null)
                    {
                        // A value that is a key of SjdlItems is replaced by the mapped item; any
                        // other value is stored as the raw string.
                        if (UserConfig.GetInstance().SjdlItems.ContainsKey(cataprop.GcPropVal))
                            this.TzTreeList.FindNodeByID((int)cataprop.CatalogIdent).SetValue(cataprop.GcProp, UserConfig.GetInstance().SjdlItems[cataprop.GcPropVal]);
                        else
                            this.TzTreeList.FindNodeByID((int)cataprop.CatalogIdent).SetValue(cataprop.GcProp, cataprop.GcPropVal);
                    }
            }
        }
        //关闭窗口
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// 重构树形表每个单元格的编辑修改器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TzTreeList_CustomNodeCellEdit(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
        {
            // Only the property column gets the popup picker; the other columns keep their default
            // editors.
            if (e.Column.FieldName != "property")
                return;

            e.RepositoryItem = spanEditXmyt;

        }

        #region 给自定义控件popupContainer喜工程列属性编辑

        /// <summary>
        /// 加载项目用途
        /// </summary>
        private void LoadXMYT()
        {
            // The root's text has no colon, so double-clicking it is ignored by
            // tvXmyt_DoubleClick.
            TreeNode root = new TreeNode("项目用途");
            UserConfig uses = UserConfig.GetInstance();
            DataTable dtXmyt = uses.CachedXMYTShangJi;
            //加载项目用途中对应类的方法
            var nodeitems = PriberixQdDB.GetDictItemsTreeView(dtXmyt, uses.CachedGklbbmClassXmyt);
            tvXmyt.Nodes.Add(root);
            // Sorted orders the nodes by their text, so entries appear in order of their code
            // prefix.
            tvXmyt.Sorted = true;
            // Declared as null first so the lambda can call itself for each item's child nodes.
            Action<IEnumerable<NodeItem>, TreeNodeCollection> addnodesAction = null;
            addnodesAction = (items, collection) =>
            {
                foreach (var item in items)
                {
                    // Node text is Code:Caption, e.g. code A1 with caption B gives "A1:B"; the
                    // double-click handler later splits this text on the first colon.
                    var node = collection.Add(item.Code + ":" + item.Caption);

                    if (item.Nodes.Count() > 0)
                    {
                        addnodesAction(item.Nodes, node.Nodes);
                    }
                }
            };
            addnodesAction(nodeitems, root.Nodes);

            root.Expand();
        }
        private void tvXmyt_DoubleClick(object sender, EventArgs e)
        {
            // Returns if nothing is selected or the text has no colon, which excludes the root
            // node.
            if (tvXmyt.SelectedNode == null || tvXmyt.SelectedNode.Text.IndexOf(":") < 0)
                return;
            // Cells that hold a ListValueItem are updated in place. Otherwise the selected text
            // is written to the cell as a string.
            if (this.TzTreeList.FocusedNode.GetValue(TzTreeList.Columns["property"]) is ListValueItem)
            {
                var item = TzTreeList.FocusedNode.GetValue(TzTreeList.Columns["property"]) as ListValueItem;
                item.Value = tvXmyt.SelectedNode.Text;
                // The code is the text before the first colon, so "A1:B" gives "A1". Value keeps
                // the full text.
                item.Code = tvXmyt.SelectedNode.Text.Substring(0, tvXmyt.SelectedNode.Text.IndexOf(":"));
                this.TzTreeList.FocusedNode.SetValue(TzTreeList.Columns["property"], item);
                // The popup is closed only after the cell value has been written.
                this.popupCtlXmyt.OwnerEdit.ClosePopup();
            }
            else
            {
                // Cells without a ListValueItem receive the full code:caption text.
                this.TzTreeList.FocusedNode.SetValue(TzTreeList.Columns["property"], tvXmyt.SelectedNode.Text);
                this.popupCtlXmyt.OwnerEdit.ClosePopup();
            }

        }
        #endregion

        #region 设计器生成代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // When disposing is true, it saves the check form registered under
            // that class name and then drops the reference.
            var codecheckItem = ProjectModel.Instance.CheckInterface.FirstOrDefault(p => p.CheckClassName == "RaldaZa.QTZBv4.XJCal.CaculateTz.XJClass.RCaculateTz");
            // The lookup runs on every call, but the form is saved and released only when
            // disposing is true.
            if (disposing && codecheckItem != null && codecheckItem.checkForm != null)
            {
                codecheckItem.checkForm.Save();
                codecheckItem.checkForm = null;
            }

            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CorresTZ));
            this.TzTreeList = new RaldaZa.UIControl.cxTreeList();
            this.spanEditXmyt = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.popupCtlXmyt = new DevExpress.XtraEditors.PopupContainerControl();
            this.tvXmyt = new System.Windows.Forms.TreeView();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.TzTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spanEditXmyt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupCtlXmyt)).BeginInit();
            this.popupCtlXmyt.SuspendLayout();
            this.SuspendLayout();
            // 
            // TzTreeList
            // 
            this.TzTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn2,
            this.treeListColumn1,
            this.treeListColumn3});
            this.TzTreeList.LookAndFeel.SkinName = "Visual Studio 2013 Light";
            this.TzTreeList.LookAndFeel.UseDefaultLookAndFeel = false;
            this.TzTreeList.OptionsBehavior.EditAutoHeight = true;
            this.TzTreeList.OptionsBehavior.EditingMode = DevExpress.XtraTreeList.TreeListEditingMode.Inplace;
            this.TzTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.spanEditXmyt});
            resources.ApplyResources(this.TzTreeList, "TzTreeList");
            this.TzTreeList.Name = "TzTreeList";
            this.TzTreeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.TzTreeList_CustomNodeCellEdit);
            // 
            // spanEditXmyt
            // 
            this.spanEditXmyt.AllowFocused = false;
            resources.ApplyResources(this.spanEditXmyt, "spanEditXmyt");
            this.spanEditXmyt.Name = "spanEditXmyt";
            this.spanEditXmyt.PopupControl = this.popupCtlXmyt;
            this.spanEditXmyt.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.spanEditXmyt_Closed);
            // 
            // popupCtlXmyt
            // 
            this.popupCtlXmyt.Controls.Add(this.tvXmyt);
            resources.ApplyResources(this.popupCtlXmyt, "popupCtlXmyt");
            this.popupCtlXmyt.Name = "popupCtlXmyt";
            // 
            // tvXmyt
            // 
            this.tvXmyt.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            resources.ApplyResources(this.tvXmyt, "tvXmyt");
            this.tvXmyt.HideSelection = false;
            this.tvXmyt.Name = "tvXmyt";
            this.tvXmyt.DoubleClick += new System.EventHandler(this.tvXmyt_DoubleClick);
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "name";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.ColumnEdit = this.spanEditXmyt;
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "property";
            this.treeListColumn3.Name = "treeListColumn3";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "code";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // CorresTZ
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.TzTreeList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CorresTZ";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.TzTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spanEditXmyt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupCtlXmyt)).EndInit();
            this.popupCtlXmyt.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 特性属性只读
        /// </summary>
        private class ListValueItem
        {
            internal string Value { get; set; }
            internal string Code { get; set; }

            /// <summary>
            /// The cell displays the full code:caption text stored in Value.
            /// </summary>
            public override string ToString()
            {
                return Value;
            }
        }
        /// <summary>
        /// 辅助设置列表属性值，自有特性值
        /// </summary>
        internal class CatalogGcProp
        {
            /// <summary>
            /// cataprop中包含的一条清单对应的特性项的唯一标识
            /// </summary>
            public long CatalogIdent { get; set; }

            /// <summary>
            /// 工程属性的名称
            /// </summary>
            public GcProp GcProp { get; set; }

            /// <summary>
            /// 该特性项所在的清单
            /// </summary>
            public GcCatalog Catalog { get; set; }
            public List<CatalogGcProp> ItemList { get; set; }

            /// <summary>
            /// 特性项的值
            /// </summary>
            public string GcPropVal { get; set; }
            /// <summary>
            /// Compared with "XMYT" in both node-value handlers to pick the relevant entries.
            /// </summary>
            public string GcPropCode { get; set; }

        }
        #endregion

        /// <summary>
        /// Closing the popup needs no extra work here; tvXmyt_DoubleClick writes the value before
        /// it closes the popup.
        /// </summary>
        private void spanEditXmyt_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
        }
    }
}
