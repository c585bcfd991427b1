using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// 企业OA集成: the window that joins the project to the enterprise's OA system. The OA
    /// service gives no answer on this machine, so the window says so and offers only closing.
    /// </summary>
    public class EntOAIntegrationFrm : Form
    {
        private Label lblState;
        private Button btnClose;

        public EntOAIntegrationFrm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblState = new Label();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.lblState.Location = new Point(16, 16);
            this.lblState.Size = new Size(360, 48);
            this.lblState.Name = "lblState";
            this.lblState.Text = "企业OA集成需要连接企业OA服务，本机无法连接该服务。";
            this.btnClose.Location = new Point(296, 76);
            this.btnClose.Size = new Size(80, 26);
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "关闭";
            this.btnClose.Click += (sender, e) => this.Close();
            this.ClientSize = new Size(392, 114);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EntOAIntegrationFrm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "企业OA集成";
            this.AcceptButton = this.btnClose;
            this.ResumeLayout(false);
        }
    }
}
