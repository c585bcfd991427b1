/*
 * A small owned tool window titled 智能组价 that shows and edits five lookup flags of a document
 * workspace's IAssembleWork. GetInstance returns one shared instance until the form closes. Init
 * stores the workspace and copies each flag into its check box before subscribing the shared
 * handler, so loading the values does not write them back. The handler then saves each toggle to
 * the matching flag, choosing it by the box's control name.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.BillQuantity
{
    public class SmartCompositionLookUpForm : Form
    {
        /// <summary>
        /// Set by Init; the check handler returns early while it is null.
        /// </summary>
        public IDocumentWorkspace _workspace;
        /// <summary>
        /// Shared instance, reset to null on close so the next GetInstance creates a new form.
        /// </summary>
        static SmartCompositionLookUpForm _form=null;

        public SmartCompositionLookUpForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Write-only; sets the top label's text.
        /// </summary>
        public string DataSource
        {
            set
            {
                this.lbDataSource.Text = value;
            }
        }
        /// <summary>
        /// Write-only; sets the blue label, which reads (含XX关键字) until it is set.
        /// </summary>
        public string Tags
        {
            set
            {
                this.lbTag.Text = value;
            }
        }
        public static SmartCompositionLookUpForm GetInstance()
        {
            if (_form == null)
            {
                _form = new SmartCompositionLookUpForm();
            }
            return _form;
        }
        private void SmartCompositionLookUpForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SmartCompositionLookUpForm._form = null;
        }

        /// <summary>
        /// Reads IAssembleWork directly, so the workspace must not be null; each box gets its value
        /// before its handler is attached.
        /// </summary>
        public void Init(Form owner, int left, int top, IDocumentWorkspace workspace)
        {
            this._workspace = workspace as IDocumentWorkspace;
            this.Left = left;
            this.Top = top;


            this.chkNone.Checked = this._workspace.IAssembleWork.IsSmartDescLookupNone;
            this.chkNone.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.chkPrecise.Checked = this._workspace.IAssembleWork.IsSmartDescLookupAcc;
            this.chkPrecise.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.chkSimilarity.Checked = this._workspace.IAssembleWork.IsSmartDescLookupSimilar;
            this.chkSimilarity.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.chkAutoGeneration.Checked = this._workspace.IAssembleWork.SmartCompositionLookUp.IsAutoGeneration;
            this.chkAutoGeneration.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.chkDJMatch.Checked = this._workspace.IAssembleWork.SmartCompositionLookUp.IsDJMatch;
            this.chkDJMatch.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            Show(owner);
        }


        /// <summary>
        /// Switches on the Name strings set in InitializeComponent, so a box whose name does not
        /// match any case changes nothing.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this._workspace == null) return;
            CheckBox c = sender as CheckBox;
            switch (c.Name)
            {
                case "chkNone":
                    this._workspace.IAssembleWork.IsSmartDescLookupNone = c.Checked;
                    break;
                case "chkPrecise":
                    this._workspace.IAssembleWork.IsSmartDescLookupAcc  = c.Checked;
                    break;
                case "chkSimilarity":
                    this._workspace.IAssembleWork.IsSmartDescLookupSimilar  = c.Checked;
                    break;
                case "chkAutoGeneration":
                     this._workspace.IAssembleWork.SmartCompositionLookUp.IsAutoGeneration = c.Checked;
                    break;
                case "chkDJMatch":
                     this._workspace.IAssembleWork.SmartCompositionLookUp.IsDJMatch = c.Checked;
                    break;
                default:
                    break;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox chkPrecise;
        private System.Windows.Forms.CheckBox chkSimilarity;
        private System.Windows.Forms.CheckBox chkNone;
        private System.Windows.Forms.Label lbDataSource;
        private System.Windows.Forms.Label lbTag;
        private System.Windows.Forms.CheckBox chkDJMatch;
        private System.Windows.Forms.CheckBox chkAutoGeneration;

        private void InitializeComponent()
        {
            this.chkPrecise = new System.Windows.Forms.CheckBox();
            this.chkSimilarity = new System.Windows.Forms.CheckBox();
            this.chkNone = new System.Windows.Forms.CheckBox();
            this.lbDataSource = new System.Windows.Forms.Label();
            this.lbTag = new System.Windows.Forms.Label();
            this.chkDJMatch = new System.Windows.Forms.CheckBox();
            this.chkAutoGeneration = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkPrecise
            // 
            this.chkPrecise.AutoSize = true;
            this.chkPrecise.Location = new System.Drawing.Point(12, 73);
            this.chkPrecise.Name = "chkPrecise";
            this.chkPrecise.Size = new System.Drawing.Size(99, 16);
            this.chkPrecise.TabIndex = 0;
            this.chkPrecise.Text = "查询精确匹配";
            this.chkPrecise.UseVisualStyleBackColor = true;
            // 
            // chkSimilarity
            // 
            this.chkSimilarity.AutoSize = true;
            this.chkSimilarity.Location = new System.Drawing.Point(127, 73);
            this.chkSimilarity.Name = "chkSimilarity";
            this.chkSimilarity.Size = new System.Drawing.Size(99, 16);
            this.chkSimilarity.TabIndex = 1;
            this.chkSimilarity.Text = "查询相似匹配";
            this.chkSimilarity.UseVisualStyleBackColor = true;
            // 
            // chkNone
            // 
            this.chkNone.AutoSize = true;
            this.chkNone.Location = new System.Drawing.Point(242, 73);
            this.chkNone.Name = "chkNone";
            this.chkNone.Size = new System.Drawing.Size(72, 16);
            this.chkNone.TabIndex = 2;
            this.chkNone.Text = "不关联";
            this.chkNone.UseVisualStyleBackColor = true;
            // 
            // lbDataSource
            // 
            this.lbDataSource.AutoSize = true;
            this.lbDataSource.Location = new System.Drawing.Point(10, 9);
            this.lbDataSource.Name = "lbDataSource";
            this.lbDataSource.Size = new System.Drawing.Size(41, 12);
            this.lbDataSource.TabIndex = 3;
            this.lbDataSource.Text = "label1";
            // 
            // lbTag
            // 
            this.lbTag.AutoSize = true;
            this.lbTag.ForeColor = System.Drawing.Color.Blue;
            this.lbTag.Location = new System.Drawing.Point(42, 42);
            this.lbTag.Name = "lbTag";
            this.lbTag.Size = new System.Drawing.Size(89, 12);
            this.lbTag.TabIndex = 4;
            this.lbTag.Text = "(含XX关键字)";
            // 
            // chkDJMatch
            // 
            this.chkDJMatch.AutoSize = true;
            this.chkDJMatch.Location = new System.Drawing.Point(12, 95);
            this.chkDJMatch.Name = "chkDJMatch";
            this.chkDJMatch.Size = new System.Drawing.Size(72, 16);
            this.chkDJMatch.TabIndex = 5;
            this.chkDJMatch.Text = "定额匹配";
            this.chkDJMatch.UseVisualStyleBackColor = true;
            // 
            // chkAutoGeneration
            // 
            this.chkAutoGeneration.AutoSize = true;
            this.chkAutoGeneration.Location = new System.Drawing.Point(127, 95);
            this.chkAutoGeneration.Name = "chkAutoGeneration";
            this.chkAutoGeneration.Size = new System.Drawing.Size(96, 16);
            this.chkAutoGeneration.TabIndex = 6;
            this.chkAutoGeneration.Text = "自动生成模板";
            this.chkAutoGeneration.UseVisualStyleBackColor = true;
            // 
            // SmartCompositionLookUpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 114);
            this.ControlBox = false;
            this.Controls.Add(this.chkAutoGeneration);
            this.Controls.Add(this.chkDJMatch);
            this.Controls.Add(this.lbTag);
            this.Controls.Add(this.lbDataSource);
            this.Controls.Add(this.chkNone);
            this.Controls.Add(this.chkSimilarity);
            this.Controls.Add(this.chkPrecise);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "SmartCompositionLookUpForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "智能组价";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SmartCompositionLookUpForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
