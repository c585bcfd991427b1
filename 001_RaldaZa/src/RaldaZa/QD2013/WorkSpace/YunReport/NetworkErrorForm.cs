/*
 * Shows a modal window saying that the cloud report service could not be reached, with Retry and
 * Cancel buttons. Each button sets its own DialogResult, so a click closes the modal window and
 * hands that result back to the caller of ShowDialog. The constructor builds the controls first
 * and then replaces the default message if one is given. Enter presses Retry and Esc presses
 * Cancel.
 */
namespace RaldaZa.QD2013.WorkSpace.YunReport
{
    using RaldaZa.QD2013.Model;
    using RaldaZa.UIControl;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Windows.Forms;
    using System.Xml.Linq;

    public partial class NetworkErrorForm : CalmeVik.CxLayeredForm
    {
        private IContainer components;
        private TreeListBand bandNodeName;
        private TreeListBand bandTotalBuildingArea;
        private TreeListBand bandLandArea;
        private TreeListBand bandAboveGroundArea;
        private TreeListBand bandUndergroundArea;
        private TreeListBand bandOutdoorArea;
        private ImageList imageList1;
        private Label lblRecheck;
        private Label lblTip;
        private Label lblMsg;
        private PictureBox lblIcon;
        private CalmeVik.GradientButton btnRetry;
        private CalmeVik.GradientButton btnCancel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NetworkErrorForm(string message)
        {
            this.InitializeComponent();
            // A null or empty message keeps the default text set in InitializeComponent. That text
            // only exists after InitializeComponent has run, so the two steps must stay in this
            // order.
            if (!string.IsNullOrEmpty(message))
                this.lblMsg.Text = message;
        }

        public void InitData(Document document, Document basedocument, XDocument jskjLibrary)
        {
        }

        /// <summary>
        /// Makes the window's controls: the icon, the tip and message, the re-check link and the
        /// retry and cancel buttons (the bands of the report's node table are made for its table).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.bandNodeName = new TreeListBand();
            this.bandTotalBuildingArea = new TreeListBand();
            this.bandLandArea = new TreeListBand();
            this.bandAboveGroundArea = new TreeListBand();
            this.bandUndergroundArea = new TreeListBand();
            this.bandOutdoorArea = new TreeListBand();
            this.imageList1 = new ImageList(this.components);
            this.lblIcon = new PictureBox();
            this.lblTip = new Label();
            this.lblMsg = new Label();
            this.lblRecheck = new Label();
            this.btnRetry = new CalmeVik.GradientButton();
            this.btnCancel = new CalmeVik.GradientButton();
            this.SuspendLayout();
            this.lblIcon.Location = new System.Drawing.Point(20, 20);
            this.lblIcon.Size = new System.Drawing.Size(32, 32);
            this.lblIcon.Name = "lblIcon";
            this.lblTip.Location = new System.Drawing.Point(64, 20);
            this.lblTip.Size = new System.Drawing.Size(300, 20);
            this.lblTip.Name = "lblTip";
            this.lblTip.Text = "网络连接失败";
            this.lblMsg.Location = new System.Drawing.Point(64, 44);
            this.lblMsg.Size = new System.Drawing.Size(300, 40);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Text = "无法连接云报表服务，请检查网络后重试。";
            this.lblRecheck.Location = new System.Drawing.Point(64, 88);
            this.lblRecheck.Size = new System.Drawing.Size(120, 20);
            this.lblRecheck.Name = "lblRecheck";
            this.lblRecheck.Text = "重新检测";
            this.btnRetry.Location = new System.Drawing.Point(196, 116);
            this.btnRetry.Size = new System.Drawing.Size(80, 28);
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Text = "重试";
            this.btnRetry.DialogResult = DialogResult.Retry;
            this.btnCancel.Location = new System.Drawing.Point(284, 116);
            this.btnCancel.Size = new System.Drawing.Size(80, 28);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.ClientSize = new System.Drawing.Size(384, 160);
            this.Controls.Add(this.lblIcon);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.lblRecheck);
            this.Controls.Add(this.btnRetry);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnRetry;
            this.CancelButton = this.btnCancel;
            this.Name = "NetworkErrorForm";
            this.Text = "网络错误";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Pairs a value with a flag saying whether it exists, so a value that is absent can be
        /// told apart from one that is null.
        /// </summary>
        private sealed class OriginalEnvValue
        {
            public bool Exists { get; set; }

            public string Value { get; set; }
        }
    }
}
