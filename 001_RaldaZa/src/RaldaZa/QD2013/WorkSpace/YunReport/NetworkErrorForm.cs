namespace RaldaZa.QD2013.WorkSpace.YunReport
{
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QDBusiness.企业数据.业务数据;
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

        /// <summary>
        /// NoInlining keeps this constructor as its own stack frame, so it stays visible in stack
        /// traces and to caller-based reflection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NetworkErrorForm(string message)
        {
            // Must run first, since it creates every control the form uses.
            this.InitializeComponent();
        }

        public void InitData(Document document, Document basedocument, XDocument jskjLibrary)
        {
        }

        /// <summary>
        /// Exists is kept apart from Value so a missing entry can be told from one whose Value is
        /// null or empty.
        /// </summary>
        private sealed class OriginalEnvValue
        {
            public bool Exists { get; set; }

            public string Value { get; set; }
        }
    }
}
