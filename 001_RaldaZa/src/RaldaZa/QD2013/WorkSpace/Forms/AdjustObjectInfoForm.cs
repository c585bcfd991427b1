/*
 * Shows one price-adjustment element in a read-only dialog. The constructor stores the element and
 * hooks the tree list's value lookup. The Load handler then fills the text boxes from the element
 * and, when the wrapped item is an HLItem or XmItem, binds its related quota records to the tree
 * list as HLRec rows. While drawing, the tree list asks DoGetNodeValue for each row, and that
 * handler picks the row out of the bound list by index. The back button only closes the form.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.QDBusiness.自动调价;
using RaldaZa.UIControl;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class AdjustObjectInfoForm : Form
    {
        /// <summary>
        /// 绑定的调价对象
        /// </summary>
        private AdjustElement _adjustObject;

        private IContainer components;
        private PanelControl panelControl1;
        private Button btnBack;
        private TextEdit edtHL;
        private Label label6;
        private TextEdit edtDJ;
        private Label label5;
        private TextEdit edtCLDW;
        private Label label4;
        private TextEdit edtYSLX;
        private Label label3;
        private TextEdit edtCLMC;
        private Label label1;
        private TextEdit edtCLBH;
        private Label label2;
        public cxTreeList treeListHzclXgde;
        private TreeListColumn colDEBH;
        private TreeListColumn colDEMC;
        private TreeListColumn colDEDW;
        private TreeListColumn colGCL;
        private TreeListColumn colCLYL;
        private TreeListColumn colFXMC;

        public AdjustObjectInfoForm(AdjustElement adjustObject)
        {
            InitializeComponent();
            _adjustObject = adjustObject;
            // Subscribed after InitializeComponent, because the tree list does not exist until
            // that call creates it.
            treeListHzclXgde.GetNodeValue += DoGetNodeValue;
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AdjustObjectInfo_Load(object sender, EventArgs e)
        {
            #region 绑定基本信息
            edtCLBH.Text = _adjustObject.Element.BH;
            edtCLMC.Text = _adjustObject.Element.MC;
            // Shows the ToString text of ElementType.
            edtYSLX.Text = _adjustObject.ElementType.ToString();
            edtCLDW.Text = _adjustObject.Element.DW;
            // The price field depends on the concrete type: HLItem shows its price (DJ) and XmItem
            // its total (HJ). Any other type leaves it empty.
            if (_adjustObject.Item is HLItem)
            {
                // The preceding is-check guarantees this as-cast is not null.
                HLItem currentitem = _adjustObject.Item as HLItem;
                edtDJ.Text = currentitem.DJ.ToString();
            }
            else if (_adjustObject.Item is XmItem)
            {
                XmItem xmitem = _adjustObject.Item as XmItem;
                edtDJ.Text = xmitem.HJ.ToString();
            }
            // Shows the coefficient rounded to two decimal places.
            edtHL.Text = FormatUtil.ToRoundString(_adjustObject.Coefficient,2);

            #endregion

            #region 绑定理论定额
            // Stays empty when the wrapped item is neither HLItem nor XmItem, including null, so the
            // tree list shows no rows instead of failing.
            var items = new List<HLRec>();
            if (_adjustObject.Item is HLItem)
            {
                var sourceitem = _adjustObject.Item as HLItem;
                // Each related record is mapped to an HLRec with its arguments in a fixed order:
                // number, name, unit, quantity, consumption, section name.
                items = sourceitem.GetLllRelationDe().Select((item) =>
                {
                    return new HLRec(item.SHIGJBH, item.SHIGJMC, item.SHIGDDW,
                        item.GCL_SL3, item.XIAOHLIANG, item.FENXIANG);
                }).ToList();
            }
            else if (_adjustObject.Item is XmItem)
            {
                var sourceitem = _adjustObject.Item as XmItem;
                items = sourceitem.GetLllRelationDe().Select((item) =>
                {
                    return new HLRec(item.SHIGJBH, item.SHIGJMC, item.SHIGDDW,
                        item.GCL_SL3, item.XIAOHLIANG, item.FENXIANG);
                }).ToList();
            }
            // ToList binds a new copy of items, so the tree list does not hold the same list
            // instance that was built above.
            treeListHzclXgde.DataSource = items.ToList();
            #endregion
        }

        /// <summary>
        /// 返回信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DoGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            // Handles only a List<HLRec>; any other AttachValue, null included, leaves NodeValue
            // untouched.
            var sourcelist = e.AttachValue as List<HLRec>;
            if (sourcelist != null)
                e.NodeValue = 
                e.AttachValue = sourcelist[e.DataIndex];
        }
        /// <summary>
        /// 返回按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the component container first, then lets the base form dispose its
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The top panel is docked at 104 pixels, and the tree list starts at
        /// y=108 with all four sides anchored, so it grows with the form. Columns get their values
        /// through their FieldName strings, so renaming a FieldName changes what that column shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panelControl1 = new PanelControl();
            this.label2 = new Label();
            this.edtCLBH = new TextEdit();
            this.label1 = new Label();
            this.edtCLMC = new TextEdit();
            this.label3 = new Label();
            this.edtYSLX = new TextEdit();
            this.label4 = new Label();
            this.edtCLDW = new TextEdit();
            this.label5 = new Label();
            this.edtDJ = new TextEdit();
            this.label6 = new Label();
            this.edtHL = new TextEdit();
            this.btnBack = new Button();
            this.treeListHzclXgde = new cxTreeList();
            this.colDEBH = new TreeListColumn();
            this.colDEMC = new TreeListColumn();
            this.colDEDW = new TreeListColumn();
            this.colGCL = new TreeListColumn();
            this.colCLYL = new TreeListColumn();
            this.colFXMC = new TreeListColumn();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.edtCLBH);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.edtCLMC);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.edtYSLX);
            this.panelControl1.Controls.Add(this.label4);
            this.panelControl1.Controls.Add(this.edtCLDW);
            this.panelControl1.Controls.Add(this.label5);
            this.panelControl1.Controls.Add(this.edtDJ);
            this.panelControl1.Controls.Add(this.label6);
            this.panelControl1.Controls.Add(this.edtHL);
            this.panelControl1.Dock = DockStyle.Top;
            this.panelControl1.Location = new Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(640, 104);
            this.panelControl1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 15);
            this.label2.Name = "label2";
            this.label2.Text = "材料编号：";
            // 
            // edtCLBH
            // 
            this.edtCLBH.Location = new Point(82, 12);
            this.edtCLBH.Name = "edtCLBH";
            this.edtCLBH.Properties.ReadOnly = true;
            this.edtCLBH.Size = new Size(220, 20);
            this.edtCLBH.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(330, 15);
            this.label1.Name = "label1";
            this.label1.Text = "材料名称：";
            // 
            // edtCLMC
            // 
            this.edtCLMC.Location = new Point(400, 12);
            this.edtCLMC.Name = "edtCLMC";
            this.edtCLMC.Properties.ReadOnly = true;
            this.edtCLMC.Size = new Size(220, 20);
            this.edtCLMC.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 45);
            this.label3.Name = "label3";
            this.label3.Text = "要素类型：";
            // 
            // edtYSLX
            // 
            this.edtYSLX.Location = new Point(82, 42);
            this.edtYSLX.Name = "edtYSLX";
            this.edtYSLX.Properties.ReadOnly = true;
            this.edtYSLX.Size = new Size(220, 20);
            this.edtYSLX.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(330, 45);
            this.label4.Name = "label4";
            this.label4.Text = "单位：";
            // 
            // edtCLDW
            // 
            this.edtCLDW.Location = new Point(400, 42);
            this.edtCLDW.Name = "edtCLDW";
            this.edtCLDW.Properties.ReadOnly = true;
            this.edtCLDW.Size = new Size(220, 20);
            this.edtCLDW.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 75);
            this.label5.Name = "label5";
            this.label5.Text = "单价：";
            // 
            // edtDJ
            // 
            this.edtDJ.Location = new Point(82, 72);
            this.edtDJ.Name = "edtDJ";
            this.edtDJ.Properties.ReadOnly = true;
            this.edtDJ.Size = new Size(220, 20);
            this.edtDJ.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(330, 75);
            this.label6.Name = "label6";
            this.label6.Text = "含量：";
            // 
            // edtHL
            // 
            this.edtHL.Location = new Point(400, 72);
            this.edtHL.Name = "edtHL";
            this.edtHL.Properties.ReadOnly = true;
            this.edtHL.Size = new Size(220, 20);
            this.edtHL.TabIndex = 6;
            // 
            // treeListHzclXgde
            // 
            this.treeListHzclXgde.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.treeListHzclXgde.Columns.AddRange(new TreeListColumn[] {
            this.colDEBH,
            this.colDEMC,
            this.colDEDW,
            this.colGCL,
            this.colCLYL,
            this.colFXMC});
            this.treeListHzclXgde.Location = new Point(0, 108);
            this.treeListHzclXgde.Name = "treeListHzclXgde";
            this.treeListHzclXgde.Size = new Size(640, 314);
            this.treeListHzclXgde.TabIndex = 7;
            // 
            // colDEBH
            // 
            this.colDEBH.Caption = "定额编号";
            this.colDEBH.FieldName = "DEBH";
            this.colDEBH.Name = "colDEBH";
            this.colDEBH.Visible = true;
            this.colDEBH.VisibleIndex = 0;
            // 
            // colDEMC
            // 
            this.colDEMC.Caption = "定额名称";
            this.colDEMC.FieldName = "DEMC";
            this.colDEMC.Name = "colDEMC";
            this.colDEMC.Visible = true;
            this.colDEMC.VisibleIndex = 1;
            // 
            // colDEDW
            // 
            this.colDEDW.Caption = "单位";
            this.colDEDW.FieldName = "DEDW";
            this.colDEDW.Name = "colDEDW";
            this.colDEDW.Visible = true;
            this.colDEDW.VisibleIndex = 2;
            // 
            // colGCL
            // 
            this.colGCL.Caption = "工程量";
            this.colGCL.FieldName = "GCL";
            this.colGCL.Name = "colGCL";
            this.colGCL.Visible = true;
            this.colGCL.VisibleIndex = 3;
            // 
            // colCLYL
            // 
            this.colCLYL.Caption = "材料用量";
            this.colCLYL.FieldName = "CLYL";
            this.colCLYL.Name = "colCLYL";
            this.colCLYL.Visible = true;
            this.colCLYL.VisibleIndex = 4;
            // 
            // colFXMC
            // 
            this.colFXMC.Caption = "分项名称";
            this.colFXMC.FieldName = "FXMC";
            this.colFXMC.Name = "colFXMC";
            this.colFXMC.Visible = true;
            this.colFXMC.VisibleIndex = 5;
            // 
            // btnBack
            // 
            this.btnBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnBack.Location = new Point(545, 430);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(75, 25);
            this.btnBack.TabIndex = 8;
            this.btnBack.Text = "返回";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            // 
            // AdjustObjectInfoForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(640, 465);
            this.Controls.Add(this.treeListHzclXgde);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.panelControl1);
            this.Name = "AdjustObjectInfoForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "调价对象信息";
            this.Load += new EventHandler(this.AdjustObjectInfo_Load);
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
