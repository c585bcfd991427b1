using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.ValuationBasis
{
    public partial class ValuationBasisForm
    {
        /// <summary>
        /// The page's controls: the price-information line and toolbar on top, the project's
        /// catalogs on the left, the file-adjustment rules and the region, area and safety-fee
        /// settings on the right.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new Panel();
            this.lblXxjInfo = new Label();
            this.toolStrip1 = new ToolStrip();
            this.btnChangeXxj = new ToolStripButton();
            this.btnXxjSaveAs = new ToolStripButton();
            this.btnJxtbSaveAs = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripButton5 = new ToolStripButton();
            this.toolStripButton2 = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tlzxzxwj = new ToolStripDropDownButton();
            this.当前时间ToolStripMenuItem = new ToolStripMenuItem();
            this.工程创建时间ToolStripMenuItem = new ToolStripMenuItem();
            this.编制时间ToolStripMenuItem = new ToolStripMenuItem();
            this.审核时间ToolStripMenuItem = new ToolStripMenuItem();
            this.自定义时间toolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.tsbExpand = new ToolStripButton();
            this.tsbCollapse = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStrip2 = new ToolStrip();
            this.toolStripSplitButton1 = new ToolStripSplitButton();
            this.无ToolStripMenuItem = new ToolStripMenuItem();
            this.类别ToolStripMenuItem = new ToolStripMenuItem();
            this.panel2 = new Panel();
            this.tvCatalogsInfo = new cxTreeList();
            this.colMc = new TreeListColumn();
            this.colXxjName = new TreeListColumn();
            this.colJxtbName = new TreeListColumn();
            this.treeListColumn4 = new TreeListColumn();
            this.treeListColumn5 = new TreeListColumn();
            this.treeListBand1 = new TreeListBand();
            this.bindMc = new TreeListBand();
            this.bindXxjName = new TreeListBand();
            this.bindJxtbName = new TreeListBand();
            this.treeListBind1 = new TreeListBand();
            this.treeListBind2 = new TreeListBand();
            this.treeListBind3 = new TreeListBand();
            this.treeListBind4 = new TreeListBand();
            this.splitter1 = new cxSplitter();
            this.panel10 = new Panel();
            this.panel3 = new Panel();
            this.label1 = new Label();
            this.panel4 = new Panel();
            this.tlAdjustFile = new cxTreeList();
            this.treeListColumn1 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.treeListColumn3 = new TreeListColumn();
            this.btnShowDescript = new RepositoryItemButtonEdit();
            this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit2 = new RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit3 = new RepositoryItemCheckEdit();
            this.riName = new RepositoryItemTextEdit();
            this.panel5 = new Panel();
            this.panel6 = new Panel();
            this.groupBox1 = new GroupBox();
            this.label2 = new Label();
            this.cbxCity = new ComboBox();
            this.label3 = new Label();
            this.txt_Jzmj = new TextBox();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.cb_AutoAQMMSGF = new CheckBox();
            this.imgList1 = new ImageList(this.components);
            this.toolStrip1.Name = "toolStrip1";
            this.lblXxjInfo.Name = "lblXxjInfo";
            this.tvCatalogsInfo.Name = "tvCatalogsInfo";
            this.tlAdjustFile.Name = "tlAdjustFile";
            this.txt_Jzmj.Name = "txt_Jzmj";
            this.cbxCity.Name = "cbxCity";
            this.cb_AutoAQMMSGF.Name = "cb_AutoAQMMSGF";

            // the price-information line
            this.lblXxjInfo.Dock = DockStyle.Fill;
            this.lblXxjInfo.TextAlign = ContentAlignment.MiddleLeft;
            this.panel1.Controls.Add(this.lblXxjInfo);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Height = 24;

            // toolbar: each command button carries its command's name
            this.btnChangeXxj.Text = "更换信息价";
            this.btnChangeXxj.Tag = "计价依据.更换信息价";
            this.btnXxjSaveAs.Text = "更换预制构件信息价";
            this.btnXxjSaveAs.Tag = "计价依据.更换预制构件信息价";
            this.btnJxtbSaveAs.Text = "机械台班另存为";
            this.btnJxtbSaveAs.Tag = "机械台班另存为";
            this.btnChangeXxj.Click += new EventHandler(this.DoActionClick);
            this.btnXxjSaveAs.Click += new EventHandler(this.DoActionClick);
            this.btnJxtbSaveAs.Click += new EventHandler(this.DoActionClick);
            this.toolStripButton5.Text = "信息价另存为";
            this.toolStripButton2.Text = "刷新";
            this.当前时间ToolStripMenuItem.Text = "当前时间";
            this.工程创建时间ToolStripMenuItem.Text = "工程创建时间";
            this.编制时间ToolStripMenuItem.Text = "编制时间";
            this.审核时间ToolStripMenuItem.Text = "审核时间";
            this.自定义时间toolStripMenuItem1.Text = "自定义";
            this.tlzxzxwj.Text = "打印时间";
            this.tlzxzxwj.DropDownItems.AddRange(new ToolStripItem[] {
                this.当前时间ToolStripMenuItem, this.工程创建时间ToolStripMenuItem, this.编制时间ToolStripMenuItem,
                this.审核时间ToolStripMenuItem, this.自定义时间toolStripMenuItem1 });
            this.tlzxzxwj.Click += new EventHandler(this.tlzxzxwj_Click);
            foreach (ToolStripItem item in this.tlzxzxwj.DropDownItems)
                item.Click += new EventHandler(this.打印时间ToolStripMenuItem_Click);
            this.toolStripButton5.Click += new EventHandler(this.toolStripButton5_Click);
            this.toolStripButton2.Click += new EventHandler(this.toolStripButton2_Click);
            this.tsbExpand.Text = "展开";
            this.tsbExpand.Click += new EventHandler(this.tsbExpand_Click);
            this.tsbCollapse.Text = "折叠";
            this.tsbCollapse.Click += new EventHandler(this.tsbCollapse_Click);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.btnChangeXxj, this.btnXxjSaveAs, this.toolStripSeparator2, this.btnJxtbSaveAs, this.toolStripButton5,
                this.toolStripSeparator1, this.toolStripButton2, this.toolStripSeparator3, this.tlzxzxwj,
                this.toolStripSeparator4, this.tsbExpand, this.tsbCollapse });
            this.toolStrip1.Dock = DockStyle.Top;

            // the catalogs
            this.colMc.Caption = "工程名称";
            this.colMc.FieldName = "Name";
            this.colMc.Tag = "project_mc";
            this.colMc.Visible = true;
            this.colXxjName.Caption = "信息价";
            this.colXxjName.Tag = "project_xxj";
            this.colXxjName.Visible = true;
            this.colJxtbName.Caption = "机械台班";
            this.colJxtbName.Tag = "project_jxtb";
            this.colJxtbName.Visible = true;
            this.treeListColumn4.Caption = "工程造价";
            this.treeListColumn4.Tag = "project_zzj";
            this.treeListColumn4.Visible = true;
            this.treeListColumn5.Caption = "备注";
            this.treeListColumn5.Tag = "project_bz";
            this.tvCatalogsInfo.Columns.AddRange(new TreeListColumn[] {
                this.colMc, this.colXxjName, this.colJxtbName, this.treeListColumn4, this.treeListColumn5 });
            this.tvCatalogsInfo.Dock = DockStyle.Fill;
            this.tvCatalogsInfo.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.tvCatalogsInfo_NodeCellStyle);
            this.tvCatalogsInfo.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tvProjectInfos_CustomDrawNodeCell);
            this.toolStripSplitButton1.Text = "分组";
            this.无ToolStripMenuItem.Text = "无";
            this.无ToolStripMenuItem.Click += new EventHandler(this.无ToolStripMenuItem_Click);
            this.类别ToolStripMenuItem.Text = "类别";
            this.类别ToolStripMenuItem.Click += new EventHandler(this.类别ToolStripMenuItem_Click);
            this.toolStripSplitButton1.DropDownItems.AddRange(new ToolStripItem[] { this.无ToolStripMenuItem, this.类别ToolStripMenuItem });
            this.toolStripSplitButton1.ButtonClick += new EventHandler(this.toolStripSplitButton1_ButtonClick);
            this.toolStrip2.Items.Add(this.toolStripSplitButton1);
            this.toolStrip2.Dock = DockStyle.Top;
            this.panel2.Controls.Add(this.tvCatalogsInfo);
            this.panel2.Controls.Add(this.toolStrip2);
            this.panel2.Dock = DockStyle.Left;
            this.panel2.Width = 420;
            this.splitter1.Dock = DockStyle.Left;

            // the file-adjustment rules
            this.treeListColumn1.Caption = "选择";
            this.treeListColumn1.FieldName = 位置.SfXz;
            this.treeListColumn1.Tag = 位置.Sfxz;
            this.treeListColumn1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.treeListColumn1.Visible = true;
            this.treeListColumn2.Caption = "调整文件";
            this.treeListColumn2.FieldName = "Name";
            this.treeListColumn2.ColumnEdit = this.riName;
            this.treeListColumn2.Visible = true;
            this.treeListColumn3.Caption = "说明";
            this.treeListColumn3.Tag = 位置.content;
            this.treeListColumn3.ColumnEdit = this.btnShowDescript;
            this.treeListColumn3.Visible = true;
            this.repositoryItemCheckEdit2.EditValueChanged += new EventHandler(this.repositoryItemCheckEdit2_EditValueChanged);
            this.repositoryItemCheckEdit3.EditValueChanged += new EventHandler(this.repositoryItemCheckEdit3_EditValueChanged);
            this.tlAdjustFile.Columns.AddRange(new TreeListColumn[] { this.treeListColumn1, this.treeListColumn2, this.treeListColumn3 });
            this.tlAdjustFile.Dock = DockStyle.Fill;
            this.tlAdjustFile.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.tlAdjustFile_CustomDrawNodeIndicator);
            this.tlAdjustFile.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.tlAdjustFile_NodeCellStyle);
            this.tlAdjustFile.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.tvProjectInfos_CustomNodeCellEdit);
            this.tlAdjustFile.CustomColumnSort += new DevExpress.XtraTreeList.CustomColumnSortEventHandler(this.tlAdjustFile_CustomColumnSort);
            this.label1.Text = "调整文件";
            this.label1.Dock = DockStyle.Fill;
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Height = 22;
            this.panel4.Controls.Add(this.tlAdjustFile);
            this.panel4.Dock = DockStyle.Fill;

            // region, building area and the safety fee
            this.label2.Text = "编制地区";
            this.label2.SetBounds(8, 20, 70, 20);
            this.cbxCity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxCity.SetBounds(80, 18, 160, 20);
            this.label3.Text = "建筑面积";
            this.label3.SetBounds(8, 48, 70, 20);
            this.txt_Jzmj.SetBounds(80, 46, 120, 20);
            this.txt_Jzmj.KeyPress += new KeyPressEventHandler(this.txt_Jzmj_KeyPress);
            this.txt_Jzmj.Leave += new EventHandler(this.txt_Jzmj_Leave);
            this.label4.Text = "m²";
            this.label4.SetBounds(204, 48, 30, 20);
            this.label5.SetBounds(8, 76, 230, 20);
            this.label6.SetBounds(8, 100, 230, 20);
            this.label7.SetBounds(8, 124, 230, 20);
            this.cb_AutoAQMMSGF.Text = "安全文明施工费采用自动计算";
            this.cb_AutoAQMMSGF.SetBounds(8, 148, 260, 20);
            this.cb_AutoAQMMSGF.Checked = true;
            this.cb_AutoAQMMSGF.CheckedChanged += new EventHandler(this.cb_AutoAQMMSGF_CheckedChanged);
            this.groupBox1.Text = "计价设置";
            this.groupBox1.Controls.AddRange(new Control[] {
                this.label2, this.cbxCity, this.label3, this.txt_Jzmj, this.label4, this.label5, this.label6, this.label7, this.cb_AutoAQMMSGF });
            this.groupBox1.Dock = DockStyle.Fill;
            this.panel6.Controls.Add(this.groupBox1);
            this.panel6.Dock = DockStyle.Bottom;
            this.panel6.Height = 180;
            this.panel5.Controls.Add(this.panel4);
            this.panel5.Controls.Add(this.panel6);
            this.panel5.Controls.Add(this.panel3);
            this.panel5.Dock = DockStyle.Fill;
            this.panel10.Controls.Add(this.panel5);
            this.panel10.Dock = DockStyle.Fill;

            this.Controls.Add(this.panel10);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panel1);
            this.Text = "计价依据";
            this.Shown += new EventHandler(this.ValuationBasisForm_Shown);
        }

        /// <summary>
        /// The rule list's column tags and node fields: the tick column (Sfxz) shows whether a rule
        /// applies (its IsExec), content its context, 内容 a degree rule's text, Content its description.
        /// </summary>
        private static class 位置
        {
            public const string Sfxz = "Sfxz";
            public const string SfXz = "IsExec";
            public const string content = "content";
            public const string 内容 = "内容";
            public const string Content = "Descript";
        }

        /// <summary>
        /// The job setting the page keeps its region (编制地区) under.
        /// </summary>
        public static class CS_City
        {
            public static class ValueLookupNameRepository
            {
                public static class Repository
                {
                    public static class JobSetting
                    {
                        public const string Name = "City";
                    }
                }
            }
        }

        /// <summary>
        /// The page's text helpers: a rule's context as text and the catalogs a project replaced.
        /// </summary>
        private static class Utils
        {
            /// <summary>
            /// The properties as "name=value" joined by "; ".
            /// </summary>
            public static string ListGcProp2Str(List<GcProp> props)
            {
                return string.Join("; ", props.Select(p => p.MC + "=" + p.Value));
            }

            /// <summary>
            /// The catalogs the project replaced (old ID, new ID): the program replaces none.
            /// </summary>
            public static List<FixCatalog> GetFixCatalogStore(IDocumentWorkspace workspace)
            {
                return null;
            }
        }

        /// <summary>
        /// A catalog the project replaced: its old ID and the ID of the catalog standing for it.
        /// </summary>
        private class FixCatalog
        {
            public string CatalogId { get; set; }
            public string NewCatalogId { get; set; }
        }

        /// <summary>
        /// The page's stored configuration values (e.g. AdjustBuildingArea), kept while the program runs.
        /// </summary>
        public static class LocalRepository
        {
            public static List<ValConfigJsonAgent> V_Config { get; } = new List<ValConfigJsonAgent>
            {
                new ValConfigJsonAgent { Name = "AdjustBuildingArea" }
            };

            /// <summary>
            /// Keeps the value: a value not kept yet is added.
            /// </summary>
            public static void UpdateItem(ValConfigJsonAgent item)
            {
                if (item != null && !V_Config.Contains(item))
                    V_Config.Add(item);
            }
        }

        /// <summary>
        /// The kinds of configuration the page reads as text.
        /// </summary>
        private enum ConfigruationType
        {
            合同模式Vs调整规则
        }

        /// <summary>
        /// The workspace's configuration text of that kind (a JSON list of rules for
        /// 合同模式Vs调整规则); null when it keeps none.
        /// </summary>
        private string ConvertConfigureToStr(ConfigruationType type)
        {
            return Workspace == null ? null : Workspace.GetConfig(type.ToString());
        }

        /// <summary>
        /// Listens to the tree's edits: ticking a rule unticks the rules it excludes. Registering
        /// again changes nothing.
        /// </summary>
        private void RegListener(cxTreeList tree)
        {
            tree.CellValueChanged -= OnRuleCellValueChanged;
            tree.CellValueChanged += OnRuleCellValueChanged;
        }

        private void OnRuleCellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        {
            var rule = e.Node == null ? null : e.Node.Tag as RaldaZa.QD2013.QDBusiness.WjtzXm;
            if (rule != null && e.Column != null && (string)e.Column.Tag == 位置.Sfxz)
                CheckMutualIDExclusion(rule);
        }

        private void UpdateFontSize(cxTreeList tree, int size)
        {
            tree.Font = new Font(tree.Font.FontFamily, size);
        }

        /// <summary>
        /// Shows the page's totals again after the project was worked out anew.
        /// </summary>
        private void delegate_UpdateCalc()
        {
            tvCatalogsInfo.Refresh();
        }
    }
}
