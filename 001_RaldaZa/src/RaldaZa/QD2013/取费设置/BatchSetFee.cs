/*
 * Lays out a fixed batch fee settings dialog: a top strip of six check boxes, a middle area with a
 * popup editor above a tree of three bands holding one column each, and a bottom strip of seven
 * buttons. Only layout is set here; no handler or data binding is attached.
 */
using RaldaZa.QD2013.Model;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RaldaZa.UIControl;
using RaldaZa.Framework.UIBase;

namespace RaldaZa.QD2013.取费设置
{
    /// <summary>
    /// 批量设置取费
    /// </summary>
    public class BatchSetFee : Form
    {
        /// <summary>
        /// Private auto-property that sits next to the documentWorkspace field. The two are
        /// separate storage, so setting one leaves the other unchanged.
        /// </summary>
        private IDocumentWorkspace DocumentWorkspace
        {
            get;
            set;
        }

        private IDocumentWorkspace documentWorkspace;
        private FeeItemViewModel feeItemViewModel;
        private PopupContainerEdit popupContainerEdit;
        /// <summary>
        /// Centers text both ways. It is readonly and built once per form, so shared draw calls can
        /// reuse it without reallocating.
        /// </summary>
        private readonly StringFormat centerFormat = new StringFormat
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center
        };
        /// <summary>
        /// Centers horizontally only. The vertical alignment keeps the StringFormat default of near
        /// (top).
        /// </summary>
        private readonly StringFormat horizontalCenterFormat = new StringFormat
        {
            Alignment = StringAlignment.Center
        };
        private System.ComponentModel.IContainer components = null;
        private PanelControl panelControl1;
        private CheckEdit checkEdit1;
        private CheckEdit checkEdit2;
        private CheckEdit checkEdit3;
        private CheckEdit checkEdit4;
        private CheckEdit checkEdit5;
        private CheckEdit checkEdit6;
        private PanelControl panelControl2;
        /// <summary>
        /// Public tree list of batch fee settings. Outside code depends on this field name.
        /// </summary>
        public RaldaZa.UIControl.cxTreeList tlBatchConfigs;
        private TreeListColumn column1;
        private TreeListColumn column2;
        private TreeListColumn column3;
        private Panel panel1;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private Button button5;
        private TreeListBand band1;
        private TreeListBand band2;
        private TreeListBand band3;
        private Button button6;
        private Button button7;

        public BatchSetFee()
        {
            InitializeComponent();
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
        /// The loops space the check boxes 120 px apart and the buttons 84 px apart, so the sixth
        /// check box starts at x 608 and the seventh button at 512, both inside the 760-px width.
        /// Each column goes into both its band and the tree's Columns. Docked controls are laid out
        /// starting from the last one added, so the Fill panel is added first and takes the space
        /// the bottom and top strips leave; the tree is likewise added before the popup editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelControl1 = new PanelControl();
            this.checkEdit1 = new CheckEdit();
            this.checkEdit2 = new CheckEdit();
            this.checkEdit3 = new CheckEdit();
            this.checkEdit4 = new CheckEdit();
            this.checkEdit5 = new CheckEdit();
            this.checkEdit6 = new CheckEdit();
            this.panelControl2 = new PanelControl();
            this.tlBatchConfigs = new RaldaZa.UIControl.cxTreeList();
            this.band1 = new TreeListBand();
            this.band2 = new TreeListBand();
            this.band3 = new TreeListBand();
            this.column1 = new TreeListColumn();
            this.column2 = new TreeListColumn();
            this.column3 = new TreeListColumn();
            this.popupContainerEdit = new PopupContainerEdit();
            this.panel1 = new Panel();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.button4 = new Button();
            this.button5 = new Button();
            this.button6 = new Button();
            this.button7 = new Button();
            this.SuspendLayout();
            //
            // panelControl1
            //
            CheckEdit[] checks = { this.checkEdit1, this.checkEdit2, this.checkEdit3, this.checkEdit4, this.checkEdit5, this.checkEdit6 };
            for (int i = 0; i < checks.Length; i++)
            {
                checks[i].Name = "checkEdit" + (i + 1);
                checks[i].Location = new Point(8 + i * 120, 8);
                checks[i].Size = new Size(112, 20);
                this.panelControl1.Controls.Add(checks[i]);
            }
            this.panelControl1.Dock = DockStyle.Top;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(760, 36);
            //
            // tlBatchConfigs
            //
            this.band1.Name = "band1";
            this.band2.Name = "band2";
            this.band3.Name = "band3";
            this.tlBatchConfigs.Bands.AddRange(new TreeListBand[] { this.band1, this.band2, this.band3 });
            this.column1.Name = "column1";
            this.column1.Visible = true;
            this.column2.Name = "column2";
            this.column2.Visible = true;
            this.column3.Name = "column3";
            this.column3.Visible = true;
            this.band1.Columns.Add(this.column1);
            this.band2.Columns.Add(this.column2);
            this.band3.Columns.Add(this.column3);
            this.tlBatchConfigs.Columns.AddRange(new TreeListColumn[] { this.column1, this.column2, this.column3 });
            this.tlBatchConfigs.Dock = DockStyle.Fill;
            this.tlBatchConfigs.Name = "tlBatchConfigs";
            //
            // popupContainerEdit
            //
            this.popupContainerEdit.Name = "popupContainerEdit";
            this.popupContainerEdit.Dock = DockStyle.Top;
            //
            // panelControl2
            //
            this.panelControl2.Controls.Add(this.tlBatchConfigs);
            this.panelControl2.Controls.Add(this.popupContainerEdit);
            this.panelControl2.Dock = DockStyle.Fill;
            this.panelControl2.Name = "panelControl2";
            //
            // panel1
            //
            Button[] buttons = { this.button1, this.button2, this.button3, this.button4, this.button5, this.button6, this.button7 };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Name = "button" + (i + 1);
                buttons[i].Location = new Point(8 + i * 84, 8);
                buttons[i].Size = new Size(78, 26);
                this.panel1.Controls.Add(buttons[i]);
            }
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(760, 42);
            //
            // BatchSetFee
            //
            this.ClientSize = new Size(760, 480);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelControl1);
            this.Name = "BatchSetFee";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "批量设置取费";
            this.ResumeLayout(false);
        }
    }
}
