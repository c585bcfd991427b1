/*
 * Dialog for entering one editor parameter string. InitializeComponent builds the layout, makes
 * the OK and Cancel buttons the form's accept and cancel buttons, and hooks the Load, FormClosing
 * and KeyDown handlers. Callers read and write the text through EditorParameters. Dispose releases
 * the components container through DisposeContainer.
 */
namespace RaldaZa.UIControl
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Printing;
	using System.Drawing.Imaging;
	using System.Drawing.Drawing2D;
	using System.Drawing.Text;
	using System.Diagnostics.Eventing;
	using System.Runtime.CompilerServices;
	using System.Resources;
	using System.ServiceModel;	
    
    /// <summary>
	/// 编辑器通用参数设置界面
	/// </summary>
	public partial class EditorParametersConfigForm : Form
    {
        private IContainer components = null;
        
        private Panel panelMain = null;

        private Panel panelBottom = null;

        public EditorParametersConfigForm()
        {
            // Must run before EditorParameters is used, because it creates txtParameters, which
            // both accessors dereference.
            InitializeComponent();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisposeContainer(IContainer container)
        {
            // The null check lets disposal proceed even when no container was created.
            if (container != null)
            {
                container.Dispose();
            }
        }
        
        /// <summary>
        /// The 512x278 client area is shared by the 212-high fill panel, the 44-high bottom panel
        /// and the 22-high status strip (212+44+22=278). KeyPreview lets the form's KeyDown see
        /// keys before the focused control does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditorParametersConfigForm));
            this.panelBottom = new Panel();
            this.btnEnter = new Button();
            this.btnCancel = new Button();
            this.statusStrip1 = new StatusStrip();
            this.panelMain = new Panel();
            this.txtParameters = new TextBox();
            this.lblParameters = new Label();
            this.panelBottom.SuspendLayout();
            this.panelMain.SuspendLayout();
            base.SuspendLayout();
            this.panelBottom.BackColor = SystemColors.ControlLight;
            this.panelBottom.Controls.Add(this.btnEnter);
            this.panelBottom.Controls.Add(this.btnCancel);
            this.panelBottom.Dock = DockStyle.Bottom;
            Control bottomPanel = this.panelBottom;
            Point location = new Point(0, 212);
            bottomPanel.Location = location;
            this.panelBottom.Name = "panelBottom";
            Control bottomPanelSized = this.panelBottom;
            Size size1 = new Size(512, 44);
            bottomPanelSized.Size = size1;
            this.panelBottom.TabIndex = 0;
            this.btnEnter.DialogResult = DialogResult.OK;
            this.btnEnter.Location = new Point(360, 10);
            this.btnEnter.Name = "btnEnter";
            Control enterButton = this.btnEnter;
            Size size2 = new Size(64, 24);
            enterButton.Size = size2;
            this.btnEnter.TabIndex = 3;
            this.btnEnter.Text = "确定";
            this.btnEnter.Click += new EventHandler(this.btnEnter_Click);
            this.btnCancel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(440, 10);
            this.btnCancel.Name = "btnCancel";
            Control cancelButton = this.btnCancel;
            Size size3 = new Size(64, 24);
            cancelButton.Size = size3;
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            StatusStrip statusStrip = this.statusStrip1;
            Point point = new Point(0, 256);
            statusStrip.Location = point;
            this.statusStrip1.Name = "statusStrip1";
            StatusStrip statusStripSized = this.statusStrip1;
            Size size5 = new Size(512, 22);
            statusStripSized.Size = size5;
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            this.panelMain.Controls.Add(this.txtParameters);
            this.panelMain.Controls.Add(this.lblParameters);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Name = "panelMain";
            Control mainPanel = this.panelMain;
            Size size6 = new Size(512, 212);
            mainPanel.Size = size6;
            this.panelMain.TabIndex = 3;
            base.AcceptButton = this.btnEnter;
            this.AutoScaleBaseSize = new Size(6, 14);
            this.BackColor = Color.FromArgb(255, 255, 255);
            base.CancelButton = this.btnCancel;
            Size size7 = new Size(512, 278);
            base.ClientSize = size7;
            base.Controls.Add(this.panelMain);
            base.Controls.Add(this.statusStrip1);
            base.Controls.Add(this.panelBottom);
            base.Icon = (Icon)resources.GetObject("F2");
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MaximumSize = new Size(528, 720);
            base.MinimizeBox = false;
            base.MinimumSize = new Size(528, 200);
            base.Name = "EditorParametersConfigForm";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "编辑器参数设置";
            base.FormClosing += new FormClosingEventHandler(this.EditorParametersConfigForm_FormClosing);
            base.Load += new EventHandler(this.EditorParametersConfigForm_Load);
            base.KeyDown += new KeyEventHandler(this.EditorParametersConfigForm_KeyDown);
            this.panelBottom.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not on the finalizer path
            // where disposing is false.
            if (disposing)
            {
                this.DisposeContainer(this.components);
            }
            base.Dispose(disposing);
        }

        private Button btnEnter = null;
        
        private Button btnCancel = null;
        
        private StatusStrip statusStrip1 = null;
        private TextBox txtParameters = null;
        private Label lblParameters = null;
        private static EditorParametersConfigForm defaultInstance;
        
        /// <summary>
        /// 获取或设置编辑器参数
        /// </summary>
        public string EditorParameters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Trims surrounding white space, so " a b " reads back as "a b".
                return this.txtParameters.Text.Trim();
            }
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Null is stored as an empty string, so the getter's Trim never meets a null.
                this.txtParameters.Text = value ?? string.Empty;
            }
        }
    }
}
