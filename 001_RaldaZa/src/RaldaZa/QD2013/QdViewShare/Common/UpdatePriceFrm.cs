/*
 * A unit-price dialog for one HLItem. Init fills the name, price and formula boxes and picks the
 * document, and the buttons set NewDj by typing, by DJSelectFrm or by the 单价分析 calculation. 更新单价
 * applies the price at once through the static ChangedDj. 全部应用 only records "All" and the typed
 * price in ApplyRange and NewDj and returns OK, leaving the work to the caller. ChangedDj can also
 * be called without the dialog; its ref globalSetting carries a flag from one call to the next, so
 * a caller changing many items passes the same variable each time.
 */
namespace RaldaZa.QD2013.QdViewShare.Common
{
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QDBusiness;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public partial class UpdatePriceFrm : Form
    {
        private string _ApplyRange;
        private HLItem _HlItem;
        private RaldaZa.QD2013.Model.Document _Document;
        private IDocumentWorkspace _Workspace;
        private double _NewDj;
        private IContainer components;
        private Label label1;
        private Label label2;
        private TextBox txtName;
        private TextBox txtPrice;
        private Button btnSelectUnitPrice;
        private Button btnSingle;
        private Button btnApplyAll;
        private Button btnCancel;
        private Label label3;
        private TextBox txtSecordPrice;
        private Button btnCalMaterialPrice;
        private GroupBox groupBox1;
        private Label label5;
        private Label label4;
        private CheckBox ckbDefaultCl;
        private CheckBox cbOnlySamleBH;

        /// <summary>
        /// 更新单价 of hlItem: the price box shows newValue.
        /// </summary>
        public UpdatePriceFrm(HLItem hlItem, double newValue, IDocumentWorkspace workspace)
        {
            this.InitializeComponent();
            this.HlItem = hlItem;
            this.Workspace = workspace;
            this.Init(newValue);
        }

        private void btnApplyAll_Click(object sender, EventArgs e)
        {
            this.ApplyRange = "All";
            this.NewDj = Convert.ToDouble(this.txtPrice.Text);
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A price is computed only for a 工料机项目 whose switch for the document kind is 1 (GDJXSF for
        /// 项目, CSJXSF for 措施项目). Other items take Da. When CurrentHcfa is not an HcfaInfo, 0 is
        /// written to NewDj and to the box.
        /// </summary>
        /// <summary>
        /// 更新单价: the price typed in (or chosen, when called with no sender) becomes the item's.
        /// </summary>
        private void btnSingle_Click(object sender, EventArgs e)
        {
            this.ApplyRange = "Single";
            // A null sender comes from btnSelectUnitPrice_Click, which has already set NewDj, so
            // the box is not read.
            if (sender != null)
            {
                this.NewDj = Convert.ToDouble(this.txtPrice.Text);
            }
            // Each single update starts from false, so ChangedDj treats it as a first call.
            bool globalSetting = false;
            ChangedDj(this.HlItem, this.NewDj, this.Workspace, ref globalSetting);
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 限量材料: a material whose usage the control price limits (IsKzjCl).
        /// </summary>
        private static bool IsUsageLimited(HLItem hlItem)
        {
            return hlItem.IsKzjCl != 0;
        }

        private void btnCalMaterialPrice_Click(object sender, EventArgs e)
        {
            double price = 0.0;
            if (this.Document.CurrentHcfa is HcfaInfo)
            {
                if ((this.HlItem.Kind == elemType.工料机项目) && (((this.Document.Kind == elemType.项目) && (((HcfaInfo) this.Document.CurrentHcfa).GDJXSF == 1)) || ((this.Document.Kind == elemType.措施项目) && (((HcfaInfo) this.Document.CurrentHcfa).CSJXSF == 1))))
                {
                    // A temporary HLItem holds the item; only when its RelaSourceId equals 0x7974
                    // does DoARating run and its Da replace the CalFxPrice result.
                    HLItem hlItem = new HLItem(8, 0);
                    hlItem.Add(this.HlItem);
                    price = CommonMethods.CalFxPrice(this.Document, this.HlItem, (this.Workspace == null) ? null : this.Workspace.Document.CurrentCatalog);
                    if (hlItem.RelaSourceId == 0x7974)
                    {
                        FxgcHelper.DoARating(hlItem);
                        price = hlItem.Da;
                    }
                    // Rounded through GetNumberByDigit with the document's settings; the Da taken
                    // in the else branch is not rounded.
                    price = CommonMethods.GetNumberByDigit(price, this.Document, 1);
                }
                else
                {
                    price = this.HlItem.Da;
                }
            }
            // The price is only shown here; 更新单价 reads it back from the box, so the user can still
            // edit it.
            this.NewDj = price;
            this.txtPrice.Text = this.NewDj.ToString();
            if (this.Document.IsTestCalZj)
            {
                RaldaZa.QD2013.Model.HYGL.PriceRow.Recalculate(this.Document, this.HlItem, true);
            }
        }

        private void btnSelectUnitPrice_Click(object sender, EventArgs e)
        {
            // BasePath is always searched. A second path is added when PrjListSource holds a comma
            // and the file named by its second comma-separated part exists under the working
            // directory's ProjectDB folder; for example, "x,a.db" adds ProjectDB\a.db.
            List<string> paths = new List<string>();
            paths.Add(this.Document.BasePath);
            if ((!string.IsNullOrEmpty(this.Document.PrjListSource) && this.Document.PrjListSource.Contains(",")) && File.Exists(Environment.CurrentDirectory + @"\ProjectDB\" + this.Document.PrjListSource.Split(new char[] { ',' })[1]))
            {
                paths.Add(Environment.CurrentDirectory + @"\ProjectDB\" + this.Document.PrjListSource.Split(new char[] { ',' })[1]);
            }
            DJSelectFrm frm = new DJSelectFrm(paths, this.Document, true, this.Document.Architype);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.NewDj = frm.NewValue;
                // Applies the chosen price at once, while the price box keeps its old text.
                this.btnSingle_Click(null, null);
            }
        }

        /// <summary>
        /// Returns false, leaving globalSetting untouched, when newDj equals the old price or the
        /// lock test stops it; otherwise it returns true. In 辽宁, a first call with globalSetting
        /// false sends even a ClitemType 1 material down the memento path and sets globalSetting.
        /// Later calls then take the CLSJChanged path for such materials and return true for other
        /// items without a memento.
        /// </summary>
        public static bool ChangedDj(HLItem hlItem, double newDj, IDocumentWorkspace workspace, ref bool globalSetting)
        {
            bool flag = false;
            RaldaZa.QD2013.Model.Document document = workspace.Document;
            HCFATable topHcFaTable = document.CurrentHcfa as HCFATable;
            // When CurrentHcfa is an HCFATable, an existing top item (Addition 0, not Removed) is
            // first turned into its tree node.
            if (((topHcFaTable != null) && (hlItem.GetTopHLItem() != null)) && ((hlItem.GetTopHLItem().Addition == 0) && !hlItem.GetTopHLItem().Removed))
            {
                hlItem.GetTopHLItem().ToTreeNode();
            }
            HlTreeNode hlTreeNode = null;
            RaldaZa.QD2013.Model.Fxgc currentFx = workspace.GetModel(typeof(RaldaZa.QD2013.Model.Fxgc)) as RaldaZa.QD2013.Model.Fxgc;
            if (IsUsageLimited(hlItem) && (document.Architype == Architype.湖北))
            {
                hlTreeNode = (currentFx == null) ? null : currentFx.GetTreeNode(hlItem);
            }
            // The old price is the tree node's Dj only for a usage-limited item in a 湖北 document
            // whose node is found; otherwise it is the item's Da.
            double oldValue = (hlTreeNode == null) ? hlItem.Da : hlTreeNode.Dj;
            // Goes on only when the price differs and either the item is not FyLock or the
            // document Kind is at or before 项目 in enum order.
            if ((newDj != oldValue) && ((!hlItem.FyLock || !(document.Kind != elemType.项目)) || (document.Kind <= elemType.项目)))
            {
                // Items failing this test, e.g. a custom material while Wlj is 使用, count as
                // changed (true) with nothing written.
                if (((document.Wlj != WljType.使用) || (hlItem.Kind == elemType.规费项目)) || (((hlItem.Kind == elemType.工料机项目) && !hlItem.IsClCustom) && ((hlItem.ClitemType != 6) || ((((document.Architype != Architype.青岛) && (document.Architype != Architype.辽宁)) && (document.Architype != Architype.广西)) && (document.Architype != Architype.广州)))))
                {
                    // ClitemType 1 or 2 materials take this path: outside 辽宁 always, and in 辽宁
                    // only once globalSetting is true.
                    if (((hlItem.Kind == elemType.工料机项目) && ((hlItem.ClitemType == 2) || (hlItem.ClitemType == 1))) && ((document.Architype != Architype.辽宁) || ((document.Architype == Architype.辽宁) && globalSetting)))
                    {
                        if ((document.Architype == Architype.辽宁) && !document.IsTestCalZj)
                        {
                            document.CLSJChanged = true;
                        }
                        else if (workspace != null)
                        {
                            // Every 注追计算数字 entry whose value equals the item's RelaSourceId takes
                            // newDj, then HCFAConfirm is run. The keys are copied with ToList so
                            // that values can be written during the loop.
                            foreach (string str in document.CurrentHcfa.DataProperty.注追计算数字.Keys.ToList())
                            {
                                if (hlItem.RelaSourceId == document.CurrentHcfa.DataProperty.注追计算数字[str])
                                {
                                    document.CurrentHcfa.DataProperty.注追计算数字[str] = newDj;
                                }
                            }
                            new HCFAManageProxy(document).HCFAConfirm();
                        }
                        foreach (RaldaZa.QD2013.Model.HYGL.PriceRow row in hlItem.SubItems)
                        {
                            RaldaZa.QD2013.Model.HYGL.PriceRow.Recalculate(document, hlItem, true);
                        }
                        // CLSJChanged is reset and the method returns before globalSetting is set,
                        // so this path leaves the caller's flag as it was.
                        document.CLSJChanged = false;
                        return true;
                    }
                    if (globalSetting && (document.Architype == Architype.辽宁))
                    {
                        return true;
                    }
                    HistoryMemento memento = new HistoryMemento(workspace) {
                        IsSmallMemento = true,
                        OldValue = oldValue,
                        NewValue = newDj,
                        SourceHLItem = hlItem,
                        OpponentType = 200,
                        OpponentTarget = HLTablePriceChanger.Convert(workspace, hlItem)
                    };
                    // Steps ParentRow as many times as GetLevel returns, so a level of 2 ends on
                    // the row's grandparent; that row is the one the memento and the lines below
                    // use.
                    int num = RaldaZa.QD2013.Model.HYGL.PriceRow.GetLevel(memento.OpponentTarget as RaldaZa.QD2013.Model.HYGL.PriceRow);
                    for (int i = 0; i < num; i++)
                    {
                        memento.OpponentTarget = (memento.OpponentTarget as RaldaZa.QD2013.Model.HYGL.PriceRow).ParentRow;
                    }
                    // The monitor key is the MD5 of the old price's text followed by currentFx's
                    // OldSequenceId, or by nothing when there is no Fxgc.
                    GenAndSetMementoMonitor monitor = new GenAndSetMementoMonitor(MD5Encrypt.Encrypt(memento.OldValue + (currentFx == null ? null : currentFx.OldSequenceId)));
                    monitor.Add(memento);
                    workspace.SaveManager.SaveMemento(monitor);
                    // In 青岛 and 重庆 the PriceRow is rebuilt only when globalSetting is already
                    // true; elsewhere it is always rebuilt.
                    if (globalSetting || ((document.Architype != Architype.青岛) && (document.Architype != Architype.重庆)))
                    {
                        new RaldaZa.QD2013.Model.HYGL.PriceRow(document, memento.OpponentTarget as RaldaZa.QD2013.Model.HYGL.PriceRow, memento.SourceHLItem as RaldaZa.QD2013.Model.HYGL.PriceRow, false);
                    }
                    (memento.OpponentTarget as RaldaZa.QD2013.Model.HYGL.PriceRow).IsDefaultCl = false;
                    flag = true;
                }
                else
                {
                    flag = true;
                }
                // A call that got past the equality and lock test and did not return early leaves
                // globalSetting true for the next call.
                globalSetting = true;
            }
            return flag;
        }

        private void Init(double newValue)
        {
            // Name and Code are joined with no separator; a null Code leaves the name alone.
            this.txtName.Text = this.HlItem.Name + ((this.HlItem.Code != null) ? this.HlItem.Code : "");
            this.txtPrice.Text = newValue.ToString();
            // The workspace's document is used when it is a Model.Document; otherwise, or with no
            // workspace, the project service's current project is used.
            if ((this.Workspace != null) && (this.Workspace.Document is RaldaZa.QD2013.Model.Document))
            {
                this.Document = this.Workspace.Document as RaldaZa.QD2013.Model.Document;
            }
            else
            {
                this.Document = ProjectService.GetInstance().CurrentProject;
            }
            FxgcHelper.DoBuildTree(new HlNodeFilter(), this.Document, this.Document.Elements, null);
            this.txtSecordPrice.Text = CommonMethods.GetHLItemDjCalFormulas(this.HlItem);
            // A locked item's formula box is disabled.
            this.txtSecordPrice.Enabled = !this.HlItem.Locked;
        }

        /// <summary>
        /// btnCancel is the CancelButton with DialogResult Cancel, so Esc or 退出 closes the dialog
        /// with Cancel and ApplyRange still null.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtName = new TextBox();
            this.txtPrice = new TextBox();
            this.btnSelectUnitPrice = new Button();
            this.btnSingle = new Button();
            this.btnApplyAll = new Button();
            this.btnCancel = new Button();
            this.label3 = new Label();
            this.txtSecordPrice = new TextBox();
            this.btnCalMaterialPrice = new Button();
            this.groupBox1 = new GroupBox();
            this.cbOnlySamleBH = new CheckBox();
            this.label5 = new Label();
            this.ckbDefaultCl = new CheckBox();
            this.label4 = new Label();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x11, 0x11);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名称：";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x11, 0x29);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x29, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "单价：";
            this.txtName.BackColor = SystemColors.Control;
            this.txtName.BorderStyle = BorderStyle.FixedSingle;
            this.txtName.Enabled = false;
            this.txtName.ForeColor = Color.Blue;
            this.txtName.Location = new Point(0x47, 0x10);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(0x141, 0x15);
            this.txtName.TabIndex = 2;
            this.txtPrice.BorderStyle = BorderStyle.FixedSingle;
            this.txtPrice.ForeColor = Color.Blue;
            this.txtPrice.Location = new Point(0x47, 0x24);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new Size(0x141, 0x15);
            this.txtPrice.TabIndex = 3;
            this.btnSelectUnitPrice.Location = new Point(9, 0xca);
            this.btnSelectUnitPrice.Name = "btnSelectUnitPrice";
            this.btnSelectUnitPrice.Size = new Size(130, 0x1b);
            this.btnSelectUnitPrice.TabIndex = 9;
            this.btnSelectUnitPrice.Text = "选择单价";
            this.btnSelectUnitPrice.UseVisualStyleBackColor = true;
            this.btnSelectUnitPrice.Click += new EventHandler(this.btnSelectUnitPrice_Click);
            this.btnSingle.Location = new Point(0x158, 0xca);
            this.btnSingle.Name = "btnSingle";
            this.btnSingle.Size = new Size(0x6c, 0x1b);
            this.btnSingle.TabIndex = 7;
            this.btnSingle.Text = "更新单价";
            this.btnSingle.UseVisualStyleBackColor = true;
            this.btnSingle.Click += new EventHandler(this.btnSingle_Click);
            this.btnApplyAll.Location = new Point(0x119, 0xca);
            this.btnApplyAll.Name = "btnApplyAll";
            this.btnApplyAll.Size = new Size(0x3d, 0x1b);
            this.btnApplyAll.TabIndex = 8;
            this.btnApplyAll.Text = "全部应用";
            this.btnApplyAll.UseVisualStyleBackColor = true;
            this.btnApplyAll.Click += new EventHandler(this.btnApplyAll_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(0xc6, 0xca);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x51, 0x1b);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "退出";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x11, 0x3b);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x29, 12);
            this.label3.TabIndex = 12;
            this.label3.Text = "计算式：";
            this.txtSecordPrice.BorderStyle = BorderStyle.FixedSingle;
            this.txtSecordPrice.ForeColor = Color.Blue;
            this.txtSecordPrice.Location = new Point(0x47, 0x57);
            this.txtSecordPrice.Multiline = true;
            this.txtSecordPrice.Name = "txtSecordPrice";
            this.txtSecordPrice.ReadOnly = true;
            this.txtSecordPrice.ScrollBars = ScrollBars.Vertical;
            this.txtSecordPrice.Size = new Size(0x141, 0x3a);
            this.txtSecordPrice.TabIndex = 13;
            this.btnCalMaterialPrice.Location = new Point(0x47, 0x38);
            this.btnCalMaterialPrice.Name = "btnCalMaterialPrice";
            this.btnCalMaterialPrice.Size = new Size(0x4e, 0x17);
            this.btnCalMaterialPrice.TabIndex = 0x67;
            this.btnCalMaterialPrice.Text = "单价分析>>";
            this.btnCalMaterialPrice.UseVisualStyleBackColor = true;
            this.btnCalMaterialPrice.Click += new EventHandler(this.btnCalMaterialPrice_Click);
            this.groupBox1.BackColor = Color.MistyRose;
            this.groupBox1.Controls.Add(this.cbOnlySamleBH);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.ckbDefaultCl);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new Point(0x11, 0x9d);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x182, 0x27);
            this.groupBox1.TabIndex = 0x68;
            this.groupBox1.TabStop = false;
            this.groupBox1.UseCompatibleTextRendering = true;
            this.cbOnlySamleBH.AutoSize = true;
            this.cbOnlySamleBH.Location = new Point(0x12c, 14);
            this.cbOnlySamleBH.Name = "cbOnlySamleBH";
            this.cbOnlySamleBH.Size = new Size(0x54, 0x10);
            this.cbOnlySamleBH.TabIndex = 8;
            this.cbOnlySamleBH.Text = "仅替换同类项";
            this.cbOnlySamleBH.UseVisualStyleBackColor = true;
            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.Red;
            this.label5.Location = new Point(0x2d, 0x10);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x15, 12);
            this.label5.TabIndex = 7;
            this.label5.Text = "Ctrl";
            this.ckbDefaultCl.AutoSize = true;
            this.ckbDefaultCl.Checked = true;
            this.ckbDefaultCl.CheckState = CheckState.Checked;
            this.ckbDefaultCl.Location = new Point(9, 12);
            this.ckbDefaultCl.Name = "ckbDefaultCl";
            this.ckbDefaultCl.Size = new Size(0x84, 0x10);
            this.ckbDefaultCl.TabIndex = 6;
            this.ckbDefaultCl.Text = "使用默认规则替换材料";
            this.ckbDefaultCl.UseVisualStyleBackColor = true;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0xb2, 0x11);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x47, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "同时更新材料";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(0x189, 0xe9);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnApplyAll);
            base.Controls.Add(this.btnSingle);
            base.Controls.Add(this.btnSelectUnitPrice);
            this.DoubleBuffered = true;
            base.Controls.Add(this.btnCalMaterialPrice);
            base.Controls.Add(this.txtSecordPrice);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.txtPrice);
            base.Controls.Add(this.txtName);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Name = "UpdatePriceFrm";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "更新单价";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Holds "Single" or "All" after the matching button, and null if neither was used.
        /// </summary>
        public string ApplyRange
        {
            get
            {
                return this._ApplyRange;
            }
            set
            {
                this._ApplyRange = value;
            }
        }

        private HLItem HlItem
        {
            get
            {
                return this._HlItem;
            }
            set
            {
                this._HlItem = value;
            }
        }

        private RaldaZa.QD2013.Model.Document Document
        {
            get
            {
                return this._Document;
            }
            set
            {
                this._Document = value;
            }
        }

        private IDocumentWorkspace Workspace
        {
            get
            {
                return this._Workspace;
            }
            set
            {
                this._Workspace = value;
            }
        }

        private double NewDj
        {
            get
            {
                return this._NewDj;
            }
            set
            {
                this._NewDj = value;
            }
        }
    }
}
