/*
 * Shows a label and three radio buttons, rbAdd, rbReplace and rbAuto, in one group, and passes
 * each switch of the checked button on once through OnCheckChanged; Kind is what a host reads back
 * afterwards. Besides that the control holds values a hosting navigation form sets and reads: the
 * form itself, the picked line, the specialty name taken from a change event, and several
 * callbacks and events. One of these events, KindBtnClick, is raised through PnKindBtnClick.
 */
using RaldaZa.QD2013.QDCommon;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.BaseNavigation
{
    internal class InvokeDataActionKindPanle : UserControl
    {
        /// <summary>
        /// Backing delegate for OnCheckChanged; it is null while no handler is attached, which
        /// radio_CheckedChanged checks before calling it.
        /// </summary>
        private CheckChangedHandler _onCheckChanged;
        private System.ComponentModel.IContainer components = null;
        private RadioButton rbAdd;
        private RadioButton rbReplace;
        private RadioButton rbAuto;
        private Label label1;
        private FlowLayoutPanel flowLayoutPanel1;

        public delegate void CheckChangedHandler(object sender, EventArgs e);

        public InvokeDataActionKindPanle()
        {
            this.InitializeComponent();
        }

        public event CheckChangedHandler OnCheckChanged
        {
            add { this._onCheckChanged += value; }
            remove { this._onCheckChanged -= value; }
        }

        /// <summary>
        /// The getter returns Auto whichever button is checked, and the setter ignores value and
        /// checks rbAuto. Checking it raises CheckedChanged only if it was not already checked, and
        /// OnCheckChanged then fires.
        /// </summary>
        public InvokeDataActionKind Kind
        {
            get
            {
                return InvokeDataActionKind.Auto;
            }
            set
            {
                    this.rbAuto.Checked = true;
            }
        }

        /// <summary>
        /// In a radio group one switch raises CheckedChanged on the button losing the check and on
        /// the one gaining it. Returning while the sender is unchecked lets subscribers hear each
        /// switch once.
        /// </summary>
        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton checkBox = (RadioButton)sender;
            if (!checkBox.Checked)
            {
                return;
            }

            if (this._onCheckChanged == null)
            {
                return;
            }

            this._onCheckChanged(this, e);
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
        /// The three radio buttons share one parent flow panel, so WinForms keeps at most one of
        /// them checked, and all three report through radio_CheckedChanged; WrapContents off keeps
        /// them on one row.
        /// </summary>
        private void InitializeComponent()
        {
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            rbAdd = new System.Windows.Forms.RadioButton();
            rbReplace = new System.Windows.Forms.RadioButton();
            rbAuto = new System.Windows.Forms.RadioButton();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(label1);
            flowLayoutPanel1.Controls.Add(rbAdd);
            flowLayoutPanel1.Controls.Add(rbReplace);
            flowLayoutPanel1.Controls.Add(rbAuto);
            flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(234, 32);
            flowLayoutPanel1.TabIndex = 4;
            flowLayoutPanel1.WrapContents = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 3);
            label1.Margin = new System.Windows.Forms.Padding(3);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(20, 14);
            label1.TabIndex = 0;
            label1.Text = "模式:";
            // 
            // rbAdd
            // 
            rbAdd.AutoSize = true;
            rbAdd.Location = new System.Drawing.Point(29, 0);
            rbAdd.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            rbAdd.Name = "rbAdd";
            rbAdd.Size = new System.Drawing.Size(60, 18);
            rbAdd.TabIndex = 1;
            rbAdd.TabStop = true;
            rbAdd.Text = "增加";
            rbAdd.UseVisualStyleBackColor = true;
            rbAdd.CheckedChanged += new System.EventHandler(radio_CheckedChanged);
            // 
            // rbReplace
            // 
            rbReplace.AutoSize = true;
            rbReplace.Location = new System.Drawing.Point(95, 0);
            rbReplace.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            rbReplace.Name = "rbReplace";
            rbReplace.Size = new System.Drawing.Size(60, 18);
            rbReplace.TabIndex = 2;
            rbReplace.TabStop = true;
            rbReplace.Text = "替换";
            rbReplace.UseVisualStyleBackColor = true;
            rbReplace.CheckedChanged += new System.EventHandler(radio_CheckedChanged);
            // 
            // rbAuto
            // 
            rbAuto.AutoSize = true;
            rbAuto.Location = new System.Drawing.Point(161, 0);
            rbAuto.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            rbAuto.Name = "rbAuto";
            rbAuto.Size = new System.Drawing.Size(60, 18);
            rbAuto.TabIndex = 3;
            rbAuto.TabStop = true;
            rbAuto.Text = "自动";
            rbAuto.UseVisualStyleBackColor = true;
            rbAuto.CheckedChanged += new System.EventHandler(radio_CheckedChanged);
            // 
            // InvokeDataActionKindPanle
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(flowLayoutPanel1);
            Name = "InvokeDataActionKindPanle";
            Size = new System.Drawing.Size(234, 32);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ResumeLayout(false);

        }

        /// <summary>
        /// 面板所在的导航窗体
        /// </summary>
        public Form Frm { get; private set; }

        public void SetFrm(Form frm)
        {
            this.Frm = frm;
        }

        /// <summary>
        /// 面板的底色
        /// </summary>
        public void SetBaseBackColor(Color color)
        {
            this.BackColor = color;
            // The flow panel is docked to fill the control, so the control's own colour would stay
            // hidden unless the panel gets it too.
            this.flowLayoutPanel1.BackColor = color;
        }

        public delegate void KindBtnClickHandler(RaldaZa.QD2013.Model.InvokeResultKind kind);

        /// <summary>
        /// 面板代窗体点下某种结果的按钮时发出，带着这个结果
        /// </summary>
        public event KindBtnClickHandler KindBtnClick;

        /// <summary>
        /// 点下结果为 kind 的按钮：把这个结果交给 KindBtnClick 的接收者
        /// </summary>
        public void PnKindBtnClick(RaldaZa.QD2013.Model.InvokeResultKind kind)
        {
            // With no subscriber the click is dropped.
            if (this.KindBtnClick != null)
            {
                this.KindBtnClick(kind);
            }
        }
    
        /// <summary>
        /// 按设置摆好调用方式：回到默认的自动方式
        /// </summary>
        public void Setting()
        {
            this.Kind = InvokeDataActionKind.Auto;
        }

        /// <summary>
        /// For the view to hand on its current pick; the panel holds no control that raises it yet.
        /// </summary>
        public event Action OnDataAction;

        /// <summary>
        /// What the view hands its picks on through; null until the view gives it one.
        /// </summary>
        public InvokeDataActionKindEntity InvokeDataActionKindEntity { get; set; }

        /// <summary>
        /// For the view to follow a change of the action chosen (the one before, the one now); the panel
        /// holds no control that raises it yet.
        /// </summary>
        public event Action<string, string> ActionSelectedIndexChanged;

        /// <summary>
        /// Whether called data goes into the project (the kind buttons then apply).
        /// </summary>
        public bool IsInvokeData { get; set; } = true;

        /// <summary>
        /// Where the panel hands data it calls.
        /// </summary>
        public EventHandler<RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj>> OnInvokeDataHandler { get; set; }

        /// <summary>
        /// Told whether the farm-style (项目特征换算) columns are on.
        /// </summary>
        public Action<bool?> SetFarmStyle { get; set; }

        /// <summary>
        /// The line picked to call next (a ration as a bill line).
        /// </summary>
        public object InvokeData { get; private set; }

        /// <summary>
        /// The specialty the panel's calls are for.
        /// </summary>
        public string SpecialtyName { get; private set; }

        public void SetInvokeData(object data)
        {
            this.InvokeData = data;
        }

        public void ChangeSpecialtyNameHandler(object sender, RaldaZa.Framework.Core.EventArgs<string> e)
        {
            // Null event args clear the name instead of throwing.
            this.SpecialtyName = e == null ? null : e.Arg;
        }
    }
}
