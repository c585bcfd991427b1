/*
 * Provides a borderless dialog with a caption label above a large description label, plus static
 * helpers for message boxes and for running a job under a wait text. The constructors differ only
 * in which of description, title, size, caption and owner they set after InitializeComponent.
 * SetDescription and SetCaption marshal to the UI thread when called from another thread. Show and
 * ShowAsyn wrap the job in a using block over a WaitDialogChanger, so it is disposed when the job
 * returns or throws; ShowAsyn posts the work to the current SynchronizationContext when there is
 * one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.Framework.Core.WinForm.WaitForm
{
    public sealed class WaitDialogForm : Form
	{
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblInfo;
        private Label lblCaption;
        private Panel panel1;

        /// <summary>
        /// The window the dialog belongs to; null for none.
        /// </summary>
        public new IWin32Window Parent { get; set; }

        /// <summary>
        /// The caption line above the description.
        /// </summary>
        public string Caption
        {
            // Reads the label directly, without the thread marshalling that the setter gets
            // through SetCaption.
            get { return lblCaption.Text; }
            set { SetCaption(value); }
        }

        public WaitDialogForm()
        {
            InitializeComponent();
        }

        public WaitDialogForm(string description)
        {
            InitializeComponent();
            SetDescription(description);
        }

        public WaitDialogForm(string description, string title)
        {
            InitializeComponent();
            SetDescription(description);
            // The title goes into Form.Text, not into the caption label.
            this.Text = title;
        }

        public WaitDialogForm(string description, Size size)
        {
            InitializeComponent();
            SetDescription(description);
            this.Size = size;
        }

        public WaitDialogForm(string description, string title, Size size)
        {
            InitializeComponent();
            SetDescription(description);
            this.Text = title;
            this.Size = size;
        }

        public WaitDialogForm(string description, string caption,Size size,Control parent)
        {
            InitializeComponent();
            SetDescription(description);
            SetCaption(caption);
            this.Size = size;
            // CenterParent replaces the designer's CenterScreen, so the dialog centres on its
            // owner.
            this.StartPosition = FormStartPosition.CenterParent;
            // FindForm returns the form that contains the control; with a null parent Owner is
            // left unset.
            if (parent != null)
            {
                this.Owner = parent.FindForm();
            }
        }

        public void SetDescription(string description)
        {
            // The closure lets the same assignment run directly or through Invoke, and Invoke
            // blocks the caller until the UI thread has set the text.
            Action a = () => { lblInfo.Text = description; };
            if (this.lblInfo.InvokeRequired)
                lblInfo.Invoke(a);
            else
            {
                a();
            }
        }

        public void SetCaption(string caption)
        {
            Action a = () => { lblCaption.Text = caption; };
            if (this.lblCaption.InvokeRequired)
                lblCaption.Invoke(a);
            else
            {
                a();
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScrollMargin = new System.Drawing.Size(2, 4);
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.lblInfo, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblCaption, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(433, 137);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.panel1.Size = new System.Drawing.Size(439, 143);
            this.panel1.TabIndex = 6;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.Font = new System.Drawing.Font("微软雅黑",20F, FontStyle.Regular,GraphicsUnit.Point, ((byte)(134)));
            this.lblInfo.Location = new System.Drawing.Point(5, 50);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(423, 82);
            this.lblInfo.TabIndex = 6;
            this.lblInfo.Text = "请稍后...";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCaption
            // 
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.Location = new System.Drawing.Point(5, 5);
            this.lblCaption.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(423, 35);
            this.lblCaption.TabIndex = 7;
            this.lblCaption.Text = "示例 工程计价系统";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // WaitDialogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(439, 143);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(439, 143);
            this.Name = "WaitDialogForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// A warning of the job that waits on nothing (the wait dialog's own warning box).
        /// </summary>
        public static void ShowWarning(string text)
        {
            MessageBox.Show(text, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// A failure of the job, shown to the user.
        /// </summary>
        public static void ShowError(string text)
        {
            MessageBox.Show(text, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The progress handler of a job that has no wait dialog of its own: asked once, when the job is done.
        /// </summary>
        public static void UpdateProcess(Action<object, RaldaZa.Framework.Core.WaitWindowEventArgs> handler)
        {
            // Runs the handler once and synchronously, with a null sender and new arguments.
            handler(null, new RaldaZa.Framework.Core.WaitWindowEventArgs());
        }

        /// <summary>The statistics of the details filled by the last job (none: null).</summary>
        public static object StatMx { get; set; }

        /// <summary>
        /// Runs the job while the wait dialog shows, handing it the dialog to report its steps to.
        /// </summary>
        public static void Show(Action<RaldaZa.Framework.Core.IWaitDialogChanger> job)
        {
            // The using block disposes the changer after the job returns, also when the job
            // throws; the exception still reaches the caller.
            using (var changer = new RaldaZa.Framework.Core.WaitDialogChanger("请稍候...", "正在处理"))
            {
                job(changer);
            }
        }

        /// <summary>
        /// Runs the job later, when the program's window loop next turns (at once without one), with the options'
        /// text as the wait (指标分析's 正在分析请等待..); the job gets the wait's arguments, without a window of their
        /// own to close (State null).
        /// </summary>
        public static void ShowAsyn(Action<object, RaldaZa.Framework.Core.WaitWindowEventArgs> job, RaldaZa.Framework.Core.WaitWindowOptions options)
        {
            Action run = () =>
            {
                // A null options falls back to the default wait text.
                using (var changer = new RaldaZa.Framework.Core.WaitDialogChanger(options == null ? "请稍候..." : options.Text, "正在处理"))
                {
                    job(changer, new RaldaZa.Framework.Core.WaitWindowEventArgs());
                }
            };
            // Current is per thread: on a WinForms UI thread, Post queues run to the message loop,
            // and an exception from run then surfaces in that loop, not here. Without a context,
            // run executes before ShowAsyn returns.
            var context = System.Threading.SynchronizationContext.Current;
            if (context == null)
                run();
            else
                context.Post(state => run(), null);
        }
	}
}
