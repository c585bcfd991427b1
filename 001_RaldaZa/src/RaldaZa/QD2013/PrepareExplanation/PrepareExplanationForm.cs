using System;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.PrepareExplanation
{
    /// <summary>
    /// 编制说明编辑窗体: the text of the project's compilation description (its Gczsm), edited in place. The
    /// 编制说明窗体 view hosts it; a workspace given as null is taken from that view once it is shown.
    /// </summary>
    public class PrepareExplanationForm : Form
    {
        /// <summary>
        /// The name under which the description's text is kept among the Gczsm's values.
        /// </summary>
        public const string ContentName = "编制说明";

        private readonly IDocumentWorkspace _workspace;
        private DocStats _state = DocStats.dsEdit;
        private bool _loading;
        private RichTextBox rtbContent;

        public PrepareExplanationForm(IDocumentWorkspace workspace)
        {
            this._workspace = workspace;
            this.InitializeComponent();
        }

        /// <summary>
        /// 编辑或预览
        /// </summary>
        public DocStats State
        {
            get { return this._state; }
        }

        /// <summary>
        /// The description's text box.
        /// </summary>
        public RichTextBox Content
        {
            get { return this.rtbContent; }
        }

        private IDocumentWorkspace Workspace
        {
            get
            {
                if (this._workspace != null)
                    return this._workspace;
                for (Control c = this.Parent; c != null; c = c.Parent)
                {
                    BaseExpansionView view = c as BaseExpansionView;
                    if (view != null)
                        return view.Workspace;
                }
                return null;
            }
        }

        private Gczsm Gczsm
        {
            get
            {
                IDocumentWorkspace workspace = this.Workspace;
                if (workspace == null || workspace.Document == null || workspace.Document.Gcms == null)
                    return null;
                return workspace.Document.Gcms.Gczsm;
            }
        }

        public void Init()
        {
            this.rtbContent.TextChanged += this.rtbContent_TextChanged;
            this.RefreshData((int)DocStats.dsEdit);
        }

        /// <summary>
        /// Shows the description again, editable for dsEdit (0) and read-only for dsPreview (1).
        /// </summary>
        public void RefreshData(int state)
        {
            this._state = (DocStats)state;
            this._loading = true;
            try
            {
                Gczsm gczsm = this.Gczsm;
                this.rtbContent.Text = gczsm == null ? "" : (gczsm.GetFieldValue(ContentName) ?? "");
                this.rtbContent.ReadOnly = this._state == DocStats.dsPreview || gczsm == null;
            }
            finally
            {
                this._loading = false;
            }
        }

        private void rtbContent_TextChanged(object sender, EventArgs e)
        {
            Gczsm gczsm = this.Gczsm;
            if (this._loading || gczsm == null || this._state != DocStats.dsEdit)
                return;
            gczsm.SetField(ContentName, this.rtbContent.Text);
        }

        private void InitializeComponent()
        {
            this.rtbContent = new RichTextBox();
            this.SuspendLayout();
            this.rtbContent.Name = "rtbContent";
            this.rtbContent.Dock = DockStyle.Fill;
            this.rtbContent.BorderStyle = BorderStyle.None;
            this.Controls.Add(this.rtbContent);
            this.Name = "PrepareExplanationForm";
            this.Text = "编制说明";
            this.ClientSize = new System.Drawing.Size(790, 622);
            this.ResumeLayout(false);
        }
    }
}
