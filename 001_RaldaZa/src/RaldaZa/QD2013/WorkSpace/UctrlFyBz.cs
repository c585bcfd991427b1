/*
 * A popup panel for choosing a fee file and setting coefficient values. The left tree has one node
 * per distinct BZFile in AppConfig.AllBzs; picking one records its name and fills the upper tree
 * list with that file's rows. The lower list shows AppConfig.XsItems, with values kept in
 * curCalXsList that users edit in place. Both tree lists get their cell values through the
 * callbacks set in the constructor. 确定 or the context menu copies the picked name into
 * SelectedFile and asks the owning host to close, and editing any coefficient sets
 * IsAlreadyExchange.
 */
namespace RaldaZa.QD2013.WorkSpace
{
    using RaldaZa.QD2013;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QDCommon.Interface;
    using RaldaZa.QD2013.Services;
    using RaldaZa.UIControl;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class UctrlFyBz : UserControl
    {
        /// <summary>
        /// Null when the control is built with the parameterless constructor; then 确定 only records
        /// the file and nothing is closed.
        /// </summary>
        private IPopupHost _owner;
        /// <summary>
        /// Reset to false by InitData and set true by any edit in the coefficient list, even one
        /// that fails the number check.
        /// </summary>
        public bool IsAlreadyExchange;
        /// <summary>
        /// Name of the picked fee file; DoFreshFyBz falls back to it and 确定 copies it into the
        /// result.
        /// </summary>
        private string _curFileName;
        private string _curGroup;
        private string _curFyName;
        private string _fybzFile;
        private GcKeyValueList<GcKeyValue> _curCalXsList;
        private IContainer components;
        private TextBox tbJss;
        private SplitContainer splitContainer1;
        private TreeView tvfyFiles;
        private SplitContainer splitContainer2;
        public cxTreeList tlFybz;
        private TreeListBand treeListBind1;
        private TreeListColumn treeListColumn1;
        private TreeListBand treeListBind3;
        private TreeListBand treeListBand1;
        private TreeListColumn treeListColumn2;
        private RepositoryItemButtonEdit btnShowDescript;
        private RepositoryItemCheckEdit chkSel;
        private RepositoryItemTextEdit riName;
        private Label label1;
        private Button btnCancel;
        private Button btnOk;
        private ContextMenuStrip ctmspDalrenorBzfy;
        private ToolStripMenuItem 应用ToolStripMenuItem;
        public cxTreeList tlXsList;
        private TreeListBand treeListBand2;
        private TreeListColumn treeListColumn3;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private TreeListBand treeListBand3;
        private TreeListBand treeListBand4;
        private TreeListColumn treeListColumn5;
        private TreeListBand treeListBand5;
        private TreeListColumn treeListColumn4;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private CheckBox chkNotExc;

        public UctrlFyBz()
        {
            this.InitializeComponent();
            this._owner = null;
            this.IsAlreadyExchange = false;
            // These are assigned after InitializeComponent, which sets SetNodeValue to null on
            // both lists, so in the other order they would be wiped. Only the coefficient list
            // gets a setter, so only it writes edits back.
            this.tlFybz.GetNodeValue = new GetNodeValueEventHandler(this.DoGetNodeValue);
            this.tlXsList.GetNodeValue = new GetNodeValueEventHandler(this.DoGetNodeValue_Xs);
            this.tlXsList.SetNodeValue = new SetNodeValueEventHandler(this.DoSetNodeValue_Xs);
        }

        public UctrlFyBz(IPopupHost owner) : this()
        {
            this._owner = owner;
            // InitData needs the callbacks and controls that the chained this() constructor set
            // up.
            this.InitData();
            // Leaves only the focused coefficient node, if any, expanded.
            this.tlXsList.CollapseAll();
            if (this.tlXsList.FocusedNode != null)
            {
                this.tlXsList.FocusedNode.ExpandAll();
            }
        }

        private void InitData()
        {
            // Grouping by BZFile and keeping each group's first item gives one tree node per file
            // name, in order of first appearance, tagged with that first BzItem.
            IEnumerable<BzItem> enumerable = from x in AppConfig.AllBzs
                group x by x.BZFile into g
                select g.First<BzItem>();
            foreach (BzItem item in enumerable)
            {
                TreeNode node = new TreeNode(item.BZFile);
                node.Tag = item;
                this.tvfyFiles.Nodes.Add(node);
            }
            foreach (XsItem item2 in AppConfig.XsItems)
            {
                // Each coefficient becomes a root row holding Name, Mc and Exp, tagged with its
                // XsItem, which the value callbacks rely on.
                TreeListNode node2 = this.tlXsList.AppendNode(new object[] { item2.Name, item2.Mc, item2.Exp }, null);
                node2.Tag = item2;
            }
            this.IsAlreadyExchange = false;
            if (this.tvfyFiles.Nodes.Count > 0)
            {
                // The handler is called directly to record the first file's name, which does not
                // mark the node selected in the view. It must run before DoFreshFyBz, which falls
                // back to that name when the tag isn't a FybzFile.
                this.tvfyFiles_AfterSelect(this, new TreeViewEventArgs(this.tvfyFiles.Nodes[0]));
                this.DoFreshFyBz(this.tvfyFiles.Nodes[0].Tag as FybzFile);
            }
        }

        /// <summary>
        /// Supplies icons and some cell values for the fee rows from the node's Name. Names without
        /// "||" are left untouched. For the others, parts 0 and 2 of SplitString's result are read,
        /// so such a name needs at least three parts. A third part of "-1" changes nothing.
        /// </summary>
        protected void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            QDString str = new QDString(e.Node["Name"]);
            if (str.Contains("||"))
            {
                string[] strArray = str.SplitString();
                // A first part of "Fy" puts MaxValueExp into the GZ column and shows image 3.
                if ((strArray[0] == "Fy") && (e.Column.FieldName == "GZ"))
                {
                    e.Value = e.Node["MaxValueExp"];
                    e.Node.ImageIndex = 3;
                }
                if (strArray[2] == "-")
                {
                    if ((e.Column.FieldName == "SL") && (strArray[0] == "Fl"))
                    {
                        e.Node.ImageIndex = 0;
                    }
                }
                else if (strArray[2] != "-1")
                {
                    if (e.Column.FieldName == "SL")
                    {
                        // Only the string "True" counts: the as-string cast turns a stored bool
                        // into null, which gives no image.
                        if (e.Node["IsMF"] as string == "True")
                        {
                            e.Node.ImageIndex = 1;
                        }
                        else
                        {
                            e.Node.ImageIndex = -1;
                        }
                    }
                    // The description column shows the row's BzItem path only when PathName is set
                    // and the row isn't an "Fy" row.
                    if ((!string.IsNullOrEmpty(e.Node["PathName"] as string) && (strArray[0] != "Fy")) && (e.Column.FieldName == "DescriptionM"))
                    {
                        BzItem item = e.Node["aBzItem"] as BzItem;
                        if (item != null)
                        {
                            e.Value = item.PathName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The "XS" node shows a fixed caption; other rows show the coefficient's expression in
        /// column 1 and, in column 2, its current value looked up by name in curCalXsList. If that
        /// list is null or has no entry for the name, the offered value is left as is.
        /// </summary>
        protected void DoGetNodeValue_Xs(object sender, GetNodeValueEventArgs e)
        {
            XsItem item = e.Node.Tag as XsItem;
            if (e.Node["Name"] as string != "XS")
            {
                if (e.Column.ColumnIndex == 0)
                {
                    return;
                }
                switch (e.Column.ColumnIndex)
                {
                    case 1:
                        e.Value = item.Exp;
                        break;

                    case 2:
                        if (this.curCalXsList == null)
                        {
                            break;
                        }
                        foreach (GcKeyValue value in this.curCalXsList)
                        {
                            if (value.Key == item.Name)
                            {
                                e.Value = value.Value;
                                break;
                            }
                        }
                        break;
                }
            }
            if (e.Node["Name"] as string == "XS")
            {
                e.Value = "科目系数列表";
            }
        }

        /// <summary>
        /// Writes an edited column-2 value into the first curCalXsList entry whose key matches the
        /// row's coefficient name.
        /// </summary>
        protected void DoSetNodeValue_Xs(object sender, SetNodeValueEventArgs e)
        {
            XsItem item = e.Node.Tag as XsItem;
            this.IsAlreadyExchange = true;
            if (e.Column.ColumnIndex == 2)
            {
                foreach (GcKeyValue value in this.curCalXsList)
                {
                    if (value.Key == item.Name)
                    {
                        double num;
                        // The text is stored before the check, so a value like "abc" is kept and
                        // the message only warns, while "1.5" passes silently.
                        value.Value = e.Value.ToString();
                        if (!double.TryParse(value.Value, out num))
                        {
                            RaldaZa.QD2013.WorkSpace.AppAction.MsgBox.ShowError("科目值不为数字,请重新输入");
                        }
                        break;
                    }
                }
            }
        }

        private void tlFybz_AfterFocusNode(object sender, NodeEventArgs e)
        {
        }

        private void tlFybz_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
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
        /// Lays out the read-only top text box, the file tree with its context menu on the left,
        /// the fee rows above the coefficient list on the right, and the buttons and check box, and
        /// hooks up the event handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RaldaZa.QD2013.WorkSpace.UctrlFyBz));
            this.tbJss = new TextBox();
            this.splitContainer1 = new SplitContainer();
            this.tvfyFiles = new TreeView();
            this.ctmspDalrenorBzfy = new ContextMenuStrip(this.components);
            this.splitContainer2 = new SplitContainer();
            this.tlFybz = new cxTreeList();
            this.treeListBind1 = new TreeListBand();
            this.treeListColumn1 = new TreeListColumn();
            this.btnShowDescript = new RepositoryItemButtonEdit();
            this.chkSel = new RepositoryItemCheckEdit();
            this.riName = new RepositoryItemTextEdit();
            this.treeListBind3 = new TreeListBand();
            this.tlXsList = new cxTreeList();
            this.treeListBand1 = new TreeListBand();
            this.treeListColumn2 = new TreeListColumn();
            this.repositoryItemButtonEdit1 = new RepositoryItemButtonEdit();
            this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this.treeListBand2 = new TreeListBand();
            this.treeListColumn3 = new TreeListColumn();
            this.treeListBand3 = new TreeListBand();
            this.treeListBand4 = new TreeListBand();
            this.treeListColumn5 = new TreeListColumn();
            this.treeListBand5 = new TreeListBand();
            this.treeListColumn4 = new TreeListColumn();
            this.label1 = new Label();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.ctmspDalrenorBzfy = new ContextMenuStrip(this.components);
            this.应用ToolStripMenuItem = new ToolStripMenuItem();
            this.chkNotExc = new CheckBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.ctmspDalrenorBzfy.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((ISupportInitialize) this.tlFybz).BeginInit();
            ((ISupportInitialize) this.btnShowDescript).BeginInit();
            ((ISupportInitialize) this.chkSel).BeginInit();
            ((ISupportInitialize) this.riName).BeginInit();
            ((ISupportInitialize) this.tlXsList).BeginInit();
            ((ISupportInitialize) this.repositoryItemButtonEdit1).BeginInit();
            ((ISupportInitialize) this.repositoryItemCheckEdit1).BeginInit();
            ((ISupportInitialize) this.repositoryItemTextEdit1).BeginInit();
            base.SuspendLayout();
            this.tbJss.BackColor = SystemColors.Window;
            this.tbJss.Dock = DockStyle.Top;
            this.tbJss.Location = new Point(0, 0);
            this.tbJss.Name = "tbJss";
            this.tbJss.ReadOnly = true;
            this.tbJss.Size = new Size(999, 25);
            this.tbJss.TabIndex = 0;
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tvfyFiles);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.btnCancel);
            this.splitContainer1.Panel2.Controls.Add(this.btnOk);
            this.splitContainer1.Size = new Size(999, 379);
            this.splitContainer1.SplitterDistance = 107;
            this.splitContainer1.TabIndex = 1;
            this.tvfyFiles.ContextMenuStrip = this.ctmspDalrenorBzfy;
            this.tvfyFiles.Dock = DockStyle.Fill;
            this.tvfyFiles.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            this.tvfyFiles.FullRowSelect = true;
            this.tvfyFiles.Location = new Point(0, 0);
            this.tvfyFiles.Name = "tvfyFiles";
            this.tvfyFiles.PathSeparator = "||";
            this.tvfyFiles.ShowNodeToolTips = true;
            this.tvfyFiles.Size = new Size(107, 379);
            this.tvfyFiles.TabIndex = 0;
            this.tvfyFiles.AfterSelect += new TreeViewEventHandler(this.tvfyFiles_AfterSelect);
            this.tvfyFiles.DrawNode += new DrawTreeNodeEventHandler(this.tvfyFiles_DrawNode);
            this.ctmspDalrenorBzfy.Items.AddRange(new ToolStripItem[] { this.应用ToolStripMenuItem });
            this.ctmspDalrenorBzfy.Name = "ctmspDalrenorBzfy";
            this.ctmspDalrenorBzfy.Size = new Size(153, 48);
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.FixedPanel = FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.tlFybz);
            this.splitContainer2.Panel2.Controls.Add(this.tlXsList);
            this.splitContainer2.Size = new Size(888, 289);
            this.splitContainer2.SplitterDistance = 249;
            this.splitContainer2.TabIndex = 1;
            this.tlFybz.Appearance.BandPanel.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.tlFybz.Appearance.BandPanel.Options.UseFont = true;
            this.tlFybz.Appearance.BandPanel.Options.UseTextOptions = true;
            this.tlFybz.Appearance.BandPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tlFybz.Appearance.Column.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.tlFybz.Appearance.Column.ForeColor = Color.Black;
            this.tlFybz.Appearance.Column.Options.UseFont = true;
            this.tlFybz.Appearance.Column.Options.UseForeColor = true;
            this.tlFybz.Appearance.ColumnHotTrack.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.tlFybz.Appearance.ColumnHotTrack.ForeColor = Color.Black;
            this.tlFybz.Appearance.ColumnHotTrack.Options.UseFont = true;
            this.tlFybz.Appearance.ColumnHotTrack.Options.UseForeColor = true;
            this.tlFybz.Appearance.ColumnPanel.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.tlFybz.Appearance.ColumnPanel.Options.UseFont = true;
            this.tlFybz.Appearance.ColumnPanel.Options.UseTextOptions = true;
            this.tlFybz.Appearance.ColumnPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tlFybz.Appearance.ColumnPressed.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.tlFybz.Appearance.ColumnPressed.ForeColor = Color.Black;
            this.tlFybz.Appearance.ColumnPressed.Options.UseFont = true;
            this.tlFybz.Appearance.ColumnPressed.Options.UseForeColor = true;
            this.tlFybz.Appearance.FooterPanel.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.tlFybz.Appearance.FooterPanel.ForeColor = Color.Black;
            this.tlFybz.Appearance.FooterPanel.Options.UseFont = true;
            this.tlFybz.Appearance.FooterPanel.Options.UseForeColor = true;
            this.tlFybz.Appearance.FootersPanel.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.tlFybz.Appearance.FootersPanel.Options.UseFont = true;
            this.tlFybz.Appearance.GroupFooter.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.tlFybz.Appearance.GroupFooter.Options.UseFont = true;
            this.tlFybz.Appearance.HeaderPanel.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.tlFybz.Appearance.HeaderPanel.Options.UseFont = true;
            this.tlFybz.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.tlFybz.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tlFybz.Appearance.LastLine.BorderColor = Color.FromArgb(0xb8, 0xa2, 0x8a);
            this.tlFybz.Appearance.LastLine.BackColor = Color.Wheat;
            this.tlFybz.Appearance.LastLine.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.tlFybz.Appearance.LastLine.ForeColor = Color.Black;
            this.tlFybz.Appearance.LastLine.Options.UseBorderColor = true;
            this.tlFybz.Appearance.LastLine.Options.UseBackColor = true;
            this.tlFybz.Appearance.LastLine.Options.UseFont = true;
            this.tlFybz.Appearance.LastLine.Options.UseForeColor = true;
            this.tlFybz.Appearance.SelectedRow.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.tlFybz.Appearance.SelectedRow.ForeColor = Color.White;
            this.tlFybz.Appearance.SelectedRow.Options.UseFont = true;
            this.tlFybz.Appearance.SelectedRow.Options.UseForeColor = true;
            this.tlFybz.Columns.AddRange(new TreeListColumn[] { this.treeListColumn1, this.treeListColumn2 });
            this.tlFybz.Dock = DockStyle.Fill;
            this.tlFybz.Location = new Point(0, 0);
            this.tlFybz.Name = "tlFybz";
            this.tlFybz.OptionsBehavior.AutoNodeHeight = false;
            this.tlFybz.OptionsBehavior.AutoPopulateColumns = false;
            this.tlFybz.OptionsBehavior.Editable = false;
            this.tlFybz.OptionsBehavior.ReadOnly = true;
            this.tlFybz.OptionsView.ShowHorzLines = false;
            this.tlFybz.OptionsView.ShowIndicator = false;
            this.tlFybz.RepositoryItems.AddRange(new RepositoryItem[] { this.btnShowDescript, this.chkSel, this.riName });
            this.tlFybz.SetNodeValue = null;
            this.tlFybz.Size = new Size(888, 249);
            this.tlFybz.TabIndex = 1;
            this.tlFybz.TreeLineColor = Color.DarkSlateGray;
            this.tlFybz.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.tlFybz_FocusedNodeChanged);
            this.tlFybz.AfterFocusNode += new NodeEventHandler(this.tlFybz_AfterFocusNode);
            this.treeListBind1.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBind1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBind1.Columns.Add(this.treeListColumn1);
            this.treeListBind1.Name = "treeListBind1";
            this.treeListBind1.Width = 0x43d;
            this.treeListColumn1.Caption = "定额<br>编码";
            this.treeListColumn1.ColumnEdit = this.btnShowDescript;
            this.treeListColumn1.FieldName = "DescriptionM";
            this.treeListColumn1.MinWidth = 60;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.treeListColumn1.OptionsColumn.FixedWidth = true;
            this.treeListColumn1.VisibleIndex = -1;
            this.treeListColumn1.Width = 60;
            this.btnShowDescript.Appearance.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnShowDescript.Appearance.ForeColor = Color.Black;
            this.btnShowDescript.Appearance.Options.UseFont = true;
            this.btnShowDescript.Appearance.Options.UseForeColor = true;
            this.btnShowDescript.AppearanceFocused.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnShowDescript.AppearanceFocused.ForeColor = Color.Black;
            this.btnShowDescript.AppearanceFocused.Options.UseFont = true;
            this.btnShowDescript.AppearanceFocused.Options.UseForeColor = true;
            this.btnShowDescript.AutoHeight = false;
            this.btnShowDescript.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Ellipsis) });
            this.btnShowDescript.ButtonsStyle = BorderStyles.Default;
            this.btnShowDescript.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.chkSel.AutoHeight = false;
            this.chkSel.Name = "chkSel";
            this.riName.AutoHeight = false;
            this.riName.Name = "riName";
            this.treeListBind3.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBind3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBind3.Columns.Add(this.treeListColumn4);
            this.treeListBind3.Name = "treeListBind3";
            this.treeListBind3.Width = 0x4bc;
            this.tlXsList.Columns.AddRange(new TreeListColumn[] { this.treeListColumn2, this.treeListColumn3, this.treeListColumn5 });
            this.tlXsList.Dock = DockStyle.Left;
            this.tlXsList.Location = new Point(0, 0);
            this.tlXsList.Name = "tlXsList";
            this.tlXsList.OptionsBehavior.AutoNodeHeight = false;
            this.tlXsList.OptionsBehavior.AutoPopulateColumns = false;
            this.tlXsList.OptionsBehavior.PopulateServiceColumns = true;
            this.tlXsList.OptionsView.ShowIndicator = false;
            this.tlXsList.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemTextEdit1, this.repositoryItemButtonEdit1, this.repositoryItemCheckEdit1 });
            this.tlXsList.SetNodeValue = null;
            this.tlXsList.Size = new Size(501, 36);
            this.tlXsList.TabIndex = 2;
            this.tlXsList.TreeLineColor = Color.DarkSlateGray;
            this.treeListBand1.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBand1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBand1.Columns.Add(this.treeListColumn3);
            this.treeListBand1.Columns.Add(this.treeListColumn4);
            this.treeListBand1.Name = "treeListBand1";
            this.treeListBand1.Width = 0x2a6;
            this.treeListColumn2.Caption = "费用名称";
            this.treeListColumn2.ColumnEdit = this.repositoryItemButtonEdit1;
            this.treeListColumn2.FieldName = "Name";
            this.treeListColumn2.MinWidth = 150;
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.VisibleIndex = 0;
            this.treeListColumn2.Width = 0x2c8;
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.treeListBand2.AppearanceHeader.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.treeListBand2.AppearanceHeader.Options.UseFont = true;
            this.treeListBand2.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListBand2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListBand2.Columns.Add(this.treeListColumn2);
            this.treeListBand2.Name = "treeListBand2";
            this.treeListBand2.Visible = false;
            this.treeListBand2.Width = 0x6d;
            this.treeListColumn3.AppearanceHeader.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.treeListColumn3.AppearanceHeader.Options.UseFont = true;
            this.treeListColumn3.Caption = "费用表达式";
            this.treeListColumn3.ColumnEdit = this.repositoryItemButtonEdit1;
            this.treeListColumn3.FieldName = "SL";
            this.treeListColumn3.MinWidth = 60;
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.VisibleIndex = 1;
            this.treeListColumn3.Width = 0x9e;
            this.treeListBand3.Columns.Add(this.treeListColumn3);
            this.treeListBand3.Name = "treeListBand3";
            this.treeListBand3.Visible = false;
            this.treeListBand3.Width = 158;
            this.treeListBand4.Columns.Add(this.treeListColumn5);
            this.treeListBand4.Name = "treeListBand4";
            this.treeListBand4.Visible = false;
            this.treeListBand4.Width = 0x12b;
            this.treeListColumn5.Caption = "费用值";
            this.treeListColumn5.ColumnEdit = this.repositoryItemCheckEdit1;
            this.treeListColumn5.FieldName = "IsHjx";
            this.treeListColumn5.MinWidth = 60;
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.VisibleIndex = 2;
            this.treeListColumn5.Width = 0xb9;
            this.treeListBand5.Columns.Add(this.treeListColumn2);
            this.treeListBand5.Name = "treeListBand5";
            this.treeListBand5.Visible = false;
            this.treeListBand5.Width = 0x11d;
            this.treeListColumn4.AppearanceHeader.Font = new Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.treeListColumn4.AppearanceHeader.Options.UseFont = true;
            this.treeListColumn4.Caption = "说明";
            this.treeListColumn4.ColumnEdit = this.repositoryItemTextEdit1;
            this.treeListColumn4.FieldName = "Text";
            this.treeListColumn4.MinWidth = 200;
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.OptionsColumn.AllowEdit = false;
            this.treeListColumn4.VisibleIndex = 1;
            this.treeListColumn4.Width = 0x3fc;
            this.label1.FlatStyle = FlatStyle.Flat;
            this.label1.Location = new Point(0x1f5, 0x11);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x9d, 0x10);
            this.label1.TabIndex = 2;
            this.label1.Text = "当前定额库:";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnCancel.Location = new Point(0x21f, 0x137);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x65, 0x1d);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOk.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.btnOk.Location = new Point(160, 0x137);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(0x65, 0x1d);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.应用ToolStripMenuItem.Font = new Font("微软雅黑", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.应用ToolStripMenuItem.Image = ((Image) resources.GetObject("应用ToolStripMenuItem.Image"));
            this.应用ToolStripMenuItem.Name = "应用ToolStripMenuItem";
            this.应用ToolStripMenuItem.Size = new Size(0x98, 0x16);
            this.应用ToolStripMenuItem.Text = "采用该费用表";
            this.应用ToolStripMenuItem.Click += new EventHandler(this.应用ToolStripMenuItem_Click);
            this.chkNotExc.FlatStyle = FlatStyle.Flat;
            this.chkNotExc.Location = new Point(0x290, 310);
            this.chkNotExc.Name = "chkNotExc";
            this.chkNotExc.Size = new Size(200, 15);
            this.chkNotExc.TabIndex = 3;
            this.chkNotExc.Text = "费用文件仅执行一次";
            this.chkNotExc.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xe4, 0xe6, 0xe8);
            base.ClientSize = new Size(0x3e7, 0x198);
            base.Controls.Add(this.chkNotExc);
            base.Controls.Add(this.splitContainer1);
            base.Controls.Add(this.tbJss);
            this.ForeColor = Color.Black;
            base.Name = "UctrlFyBz";
            this.Text = "自定义费用列表";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ctmspDalrenorBzfy.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((ISupportInitialize) this.tlFybz).EndInit();
            ((ISupportInitialize) this.btnShowDescript).EndInit();
            ((ISupportInitialize) this.chkSel).EndInit();
            ((ISupportInitialize) this.riName).EndInit();
            ((ISupportInitialize) this.tlXsList).EndInit();
            ((ISupportInitialize) this.repositoryItemButtonEdit1).EndInit();
            ((ISupportInitialize) this.repositoryItemCheckEdit1).EndInit();
            ((ISupportInitialize) this.repositoryItemTextEdit1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// The coefficient values of the chosen fee file (名称 to value), which the coefficient list
        /// shows and edits; null until a file is chosen.
        /// </summary>
        private GcKeyValueList<GcKeyValue> curCalXsList
        {
            get { return this._curCalXsList; }
            set { this._curCalXsList = value; }
        }

        /// <summary>
        /// The fee file taken by 确定 or 采用该费用表; null until one is taken.
        /// </summary>
        public string SelectedFile
        {
            get { return this._fybzFile; }
        }

        /// <summary>
        /// A fee file picked in the list: its name shows as the current one and its fee rows are listed.
        /// </summary>
        private void tvfyFiles_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null)
                return;
            this._curFileName = e.Node.Text;
            // Nodes made by InitData carry a BzItem; any other tag leaves the group null.
            BzItem item = e.Node.Tag as BzItem;
            this._curGroup = item == null ? null : item.Group;
            this.label1.Text = "当前定额库:" + this._curFileName;
            // Passing null makes DoFreshFyBz use the name just stored, so these steps must stay in
            // this order.
            this.DoFreshFyBz(null);
        }

        /// <summary>
        /// Lists the fee rows (standard items) of the fee file, else of the file picked in the list;
        /// the coefficient values start from each coefficient's default value.
        /// </summary>
        private void DoFreshFyBz(FybzFile file)
        {
            // A passed file's Mc wins; otherwise the picked name is used.
            string fileName = file == null ? this._curFileName : file.Mc;
            // Cleared first so the previous file's rows don't stay.
            this.tlFybz.Nodes.Clear();
            // Unlike the file list, every matching item becomes a row, tagged with its BzItem.
            foreach (BzItem item in AppConfig.AllBzs.Where(x => x.BZFile == fileName))
            {
                TreeListNode node = this.tlFybz.AppendNode(new object[] { item.PathName, item.Mc, item.Expression, item.Value, item.Group }, null);
                node.Tag = item;
            }
            // Null when the file has no rows.
            this._curFyName = this.tlFybz.Nodes.Count > 0 ? (string)this.tlFybz.Nodes[0].GetValue(this.treeListColumn2) : null;
            // The coefficient list is built once, from each coefficient's DefVal, so picking
            // another file later keeps values already edited.
            if (this.curCalXsList == null)
            {
                this.curCalXsList = new GcKeyValueList<GcKeyValue>();
                foreach (XsItem xs in AppConfig.XsItems)
                    this.curCalXsList.Add(new GcKeyValue { Key = xs.Name, Value = xs.DefVal });
            }
        }

        private void tvfyFiles_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// 确定: the file picked becomes the one taken, and the host closes the popup after its checks.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Takes the name picked at this moment, which InitData sets to the first file, or null
            // when there are no files.
            this._fybzFile = this._curFileName;
            if (this._owner != null)
                this._owner.ExitWithCheck();
        }

        /// <summary>
        /// 取消: nothing is taken; the control is put away.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // SelectedFile keeps any value taken before, and the owner isn't told.
            this.Visible = false;
        }

        /// <summary>
        /// 采用该费用表: takes the picked file, as 确定 does.
        /// </summary>
        private void 应用ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shares the 确定 path, so both ways of taking a file behave alike.
            this.btnOk_Click(sender, e);
        }
    }
}
