/*
 * A review dialog for materials. Assigning List fills a tree with one root row per material,
 * holding code, name, price, type twice and error info, and ties each row back to its material
 * through a Tag value. "检查完毕" copies each row's price and type into the matching config, hands the
 * whole dictionary to ClitemCheckResultCreator for the current project, and closes. "下次再检查" closes
 * without writing. List must be set before the form is used, since nothing else fills the tree.
 */
namespace RaldaZa.QD2013.QdViewShare.Common
{
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QDBusiness;
    using RaldaZa.QD2013.QDBusiness.CheckElementBusiness;
    using RaldaZa.UIControl;
    using DevExpress.XtraTreeList.Nodes;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Lists materials from List for review. Saving copies each row's price and type back into
    /// List.
    /// </summary>
    public class 材料检测窗体 : Form
    {
        /// <summary>
        /// The save writes into the configs held by this same dictionary object, so the caller's
        /// dictionary sees the new prices and types.
        /// </summary>
        private Dictionary<HLItem, ClitemConfig> _List;
        private IContainer components;
        private Panel panel1;
        private Button button2;
        private Button button1;
        public cxTreeList tlMaterial;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbKind;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbGYFS;

        public 材料检测窗体()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Closes without writing anything back.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Only root nodes are visited. Each node's Tag must be a key of List and its
            // ClitemType must parse as an int, otherwise this throws before anything is saved.
            foreach (TreeListNode node in this.tlMaterial.Nodes)
            {
                // The cast expects the HLItem stored by BindMaterials.
                HLItem tag = (HLItem) node.GetValue("Tag");
                // The price is stored as text, formatted in the current culture.
                this.List[tag].CheckedPrice = node.GetValue("Da").ToString();
                this.List[tag].CheckedType = int.Parse(node.GetValue("ClitemType").ToString());
            }
            // Results are written to the current project from ProjectService.
            new ClitemCheckResultCreator().Create(ProjectService.GetInstance().CurrentProject, this.List, true);
            base.Close();
        }

        /// <summary>
        /// Whenever a node has a Tag value, that object is reported as the node value. Nodes
        /// without one keep whatever the event args already held.
        /// </summary>
        private void DoGetNodeValueEvent(object sender, GetNodeValueEventArgs e)
        {
            if ((e.Node as TreeListNode)["Tag"] != null)
            {
                e.NodeValue = (e.Node as TreeListNode)["Tag"];
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two type columns are both bound to ClitemType, one shown through cmbKind and one
        /// through cmbGYFS. Only the 备注 column allows editing.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.button2 = new Button();
            this.button1 = new Button();
            this.tlMaterial = new cxTreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.cmbKind = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cmbGYFS = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel1.SuspendLayout();
            this.tlMaterial.BeginInit();
            ((ISupportInitialize) this.cmbKind).BeginInit();
            ((ISupportInitialize) this.cmbGYFS).BeginInit();
            base.SuspendLayout();
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 0xf2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(0x1ef, 0x2c);
            this.panel1.TabIndex = 1;
            this.button2.Location = new System.Drawing.Point(0x116, 9);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(0x51, 0x1b);
            this.button2.TabIndex = 1;
            this.button2.Text = "检查完毕";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.button1.Location = new System.Drawing.Point(0x7b, 9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(0x51, 0x1b);
            this.button1.TabIndex = 0;
            this.button1.Text = "下次再检查";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.tlMaterial.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.treeListColumn1, this.treeListColumn2, this.treeListColumn3, this.treeListColumn4, this.treeListColumn5, this.treeListColumn8 });
            this.tlMaterial.Editable = true;
            this.tlMaterial.FullRowSelect = true;
            this.tlMaterial.GetNodeValue = null;
            this.tlMaterial.Location = new System.Drawing.Point(0, 0);
            this.tlMaterial.Name = "tlMaterial";
            this.tlMaterial.OptionsBehavior.AutoFocusNewNode = true;
            this.tlMaterial.OptionsBehavior.Editable = true;
            this.tlMaterial.OptionsBehavior.EnterMovesNextColumn = true;
            this.tlMaterial.SelectImageList = null;
            this.tlMaterial.Size = new System.Drawing.Size(0x1ef, 0xf2);
            this.tlMaterial.TabIndex = 2;
            this.tlMaterial.GetNodeValueEvent += new GetNodeValueEventHandler(this.DoGetNodeValueEvent);
            this.treeListColumn1.Caption = "代号";
            this.treeListColumn1.FieldName = "Code";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 0x63;
            this.treeListColumn2.Caption = "名称";
            this.treeListColumn2.FieldName = "Name";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            this.treeListColumn2.Width = 0x75;
            this.treeListColumn3.Caption = "单价";
            this.treeListColumn3.FieldName = "Da";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.OptionsColumn.AllowEdit = false;
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 2;
            this.treeListColumn3.Width = 60;
            this.treeListColumn4.Caption = "编辑单价";
            this.treeListColumn4.ColumnEdit = this.cmbKind;
            this.treeListColumn4.FieldName = "ClitemType";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowEdit = false;
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 3;
            this.treeListColumn4.Width = 0x67;
            this.treeListColumn5.Caption = "价格来源";
            this.treeListColumn5.ColumnEdit = this.cmbGYFS;
            this.treeListColumn5.FieldName = "ClitemType";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowEdit = false;
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 4;
            this.treeListColumn8.Caption = "备注";
            this.treeListColumn8.FieldName = "SubMemo";
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.Visible = true;
            this.treeListColumn8.VisibleIndex = 5;
            this.treeListColumn8.Width = 0x9a;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x1ef, 0x11e);
            base.Controls.Add(this.tlMaterial);
            base.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(0x1ef, 0x137);
            base.Name = "材料检测窗体";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "材料检测";
            this.panel1.ResumeLayout(false);
            this.tlMaterial.EndInit();
            ((ISupportInitialize) this.cmbKind).EndInit();
            ((ISupportInitialize) this.cmbGYFS).EndInit();
            base.ResumeLayout(false);
        }

        public Dictionary<HLItem, ClitemConfig> List
        {
            get
            {
                return this._List;
            }
            // Each assignment rebuilds the tree, so edits made in the rows are discarded.
            set
            {
                this._List = value;
                this.BindMaterials();
            }
        }

        /// <summary>
        /// 每条待检测的材料一行：代号、名称、单价、价格来源、备注（单价应在的范围），Tag 为材料
        /// </summary>
        private void BindMaterials()
        {
            // Clearing first keeps a reassigned list from adding duplicate rows. A null list
            // leaves the tree empty.
            this.tlMaterial.Nodes.Clear();
            if (this._List == null)
                return;
            foreach (KeyValuePair<HLItem, ClitemConfig> pair in this._List)
            {
                // The values follow the column order Code, Name, Da, ClitemType, ClitemType,
                // SubMemo, so CheckedType fills both type columns.
                TreeListNode node = this.tlMaterial.AppendNode(new object[] { pair.Key.BH, pair.Key.MC, pair.Key.DJ, pair.Value.CheckedType, pair.Value.CheckedType, pair.Value.ErrorInfo }, null);
                node.SetValue("Tag", pair.Key);
            }
        }
    }
}
