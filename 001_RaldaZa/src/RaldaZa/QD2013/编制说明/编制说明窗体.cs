/*
 * Embeds a PrepareExplanationForm in this document view. The constructor builds it from the view's
 * Workspace and turns it into a borderless child docked to fill the view. It then calls Init and
 * adds and shows it. RefreshData runs the base refresh first and then refreshes the embedded form
 * with argument 0.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.编制说明
{
    public class 编制说明窗体 : BaseDocumentExpansionView
    {
        private RaldaZa.QD2013.PrepareExplanation.PrepareExplanationForm _explanationForm;
        private IContainer components;

        public 编制说明窗体()
        {
            this.InitializeComponent();
            this._explanationForm = new RaldaZa.QD2013.PrepareExplanation.PrepareExplanationForm(this.Workspace);
            // A Form must have TopLevel set to false before it is added to another control's
            // Controls collection; WinForms throws if a top-level form is added as a child.
            this._explanationForm.TopLevel = false;
            this._explanationForm.Visible = true;
            this._explanationForm.FormBorderStyle = FormBorderStyle.None;
            this._explanationForm.Top = 0;
            this._explanationForm.Left = 0;
            this._explanationForm.Margin = new Padding(0);
            this._explanationForm.Padding = new Padding(0);
            this._explanationForm.Dock = DockStyle.Fill;
            this._explanationForm.Init();
            this.Controls.Add(this._explanationForm);
            this._explanationForm.Show();
        }

        public override void RefreshData()
        {
            base.RefreshData();
            if (this._explanationForm != null)
            {
                this._explanationForm.RefreshData(0);
            }
        }

        public override void SetFontSize(int size)
        {
            base.SetFontSize(size);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // 编制说明窗体
            // 
            this.Name = "编制说明窗体";
            this.Size = new System.Drawing.Size(790, 622);
            this.ResumeLayout(false);

        }
    }
}
