/*
 * Lists the product's report schemes from the platform service, shows the reports of the chosen
 * scheme as tickable rows, and downloads the ticked ones to a folder. When the window is shown,
 * LoadSchemes fills tvSchemes with nodes tagged with schemes. Selecting a scheme fetches its
 * reports into treeListReport, with each item kept in its node's Tag. The tick buttons and the
 * download both go through ReportNodes and the tick column, and the selected count is recounted
 * from those nodes after every change. The zoom buttons resize the preview box inside an
 * auto-scrolling panel.
 */
namespace RaldaZa.QD2013.WorkSpace.YunReport
{
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QDBusiness.企业数据.YunReportDto;
    using RaldaZa.UIControl;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class YunReportForm : CalmeVik.CxLayeredForm
    {
        /// <summary>
        /// The open project. It may be null, and every use checks both it and its Document before
        /// reading the file name or category.
        /// </summary>
        public IDocumentWorkspace _workspace;
        private readonly string productCode;
        private string modeName;
        /// <summary>
        /// Every platform call goes through this object. A failed call reports the failure through
        /// a null result or false, along with an out error text that is shown to the user.
        /// </summary>
        private readonly RaldaZa.QD2013.QDBusiness.企业数据.数据编制平台.YunReportAPI _service;
        /// <summary>
        /// The reports of the last scheme selected. It is null when that fetch failed.
        /// </summary>
        private List<RaldaZa.QD2013.QDBusiness.企业数据.YunReportDto.ReportItem> _currentItems;
        private Image _originalImage;
        private Panel _scrollPanel;
        /// <summary>
        /// The preview scale: 1 means 100%. Zoom keeps it between 0.25 and 4.
        /// </summary>
        private float _zoom;
        private readonly StringFormat drawFormat;
        /// <summary>
        /// These brushes are static, so they are created once in the static constructor and shared
        /// by every instance of the window.
        /// </summary>
        private static readonly Brush DodgerBlueBrush;
        private static readonly Brush WhiteBrush;
        private IContainer components;
        private TreeListBand bandNodeName;
        private TreeListBand bandTotalBuildingArea;
        private TreeListBand bandLandArea;
        private TreeListBand bandAboveGroundArea;
        private TreeListBand bandUndergroundArea;
        private TreeListBand bandOutdoorArea;
        private ImageList imageList1;
        private Panel pnlBox;
        private SplitContainer splitMain;
        private RaldaZa.UIControl.cxSplitter cxSplitter1;
        private Panel pnlReports;
        private cxTreeListPlus treeListReport;
        private TreeListBand treeListBand2;
        private TreeListColumn treeListColumn2;
        private TreeListBand treeListBand3;
        private TreeListColumn treeListColumn3;
        private Panel panel3;
        private Button btnInvert;
        private Button btnNone;
        private Button btnAll;
        private Label label2;
        private Panel pnlReportScheme;
        private Panel panel2;
        public TreeView tvSchemes;
        private Panel panel1;
        private Label label1;
        private PictureBox picPreview;
        private Panel pnlZoom;
        private Button btnZoomIn;
        private Button btnZoomOut;
        private Label lblZoom;
        private Panel panel4;
        private Label label3;
        private Panel pnlBottom;
        private Label lblSelectedPrefix;
        private Label lblSelectedCount;
        private Label lblSelectedSuffix;
        private Panel panel5;
        private CalmeVik.GradientButton btnDownload;
        private CalmeVik.GradientButton btnClose;
        private CalmeVik.GradientButton btnSync;
        private Panel panel6;
        private Panel panel7;

        private void tvSchemes_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
        }

        static YunReportForm()
        {
            DodgerBlueBrush = new SolidBrush(Color.DodgerBlue);
            WhiteBrush = new SolidBrush(Color.White);
        }

        /// <summary>
        /// The cloud reports of the enterprise data platform for the open project: the report
        /// schemes (left), the reports of the scheme chosen (ticked to download) and the preview of
        /// the report focused.
        /// </summary>
        public YunReportForm(IDocumentWorkspace workspace)
        {
            InitializeComponent();
            _workspace = workspace;
            // The schemes are requested by this product name.
            productCode = Application.ProductName;
            // Empty when there is no workspace or no open document.
            modeName = workspace == null || workspace.Document == null ? "" : workspace.Document.编制类别;
            _service = new RaldaZa.QD2013.QDBusiness.企业数据.数据编制平台.YunReportAPI();
            _zoom = 1f;
            drawFormat = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center };
        }

        /// <summary>
        /// Loading here rather than in the constructor means the window already exists and is
        /// visible as the owner of the error dialog, and the Close call in LoadSchemes acts on an
        /// open form.
        /// </summary>
        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            LoadSchemes();
        }

        /// <summary>
        /// Asks the platform for the product's report schemes; when it cannot answer, the network
        /// window says why and offers to try again (cancel closes this window).
        /// </summary>
        private void LoadSchemes()
        {
            // Repeats the request until schemes arrive or the user answers anything other than
            // Retry. Closing the dialog from its title bar counts as that kind of answer and
            // closes this window too.
            while (true)
            {
                string error;
                List<RaldaZa.QD2013.QDBusiness.企业数据.YunReportDto.ReportScheme> schemes = _service.GetReportSchemes(productCode, out error);
                // Only null means failure. An empty list is a success and leaves the tree empty.
                if (schemes != null)
                {
                    // Cleared before refilling, so a sync does not add the schemes a second time.
                    tvSchemes.Nodes.Clear();
                    foreach (var scheme in schemes)
                        tvSchemes.Nodes.Add(new TreeNode(scheme.Name) { Tag = scheme });
                    return;
                }
                // The using block disposes each error dialog before the next attempt starts.
                using (var network = new NetworkErrorForm(error))
                {
                    if (network.ShowDialog(this) != DialogResult.Retry)
                    {
                        // This also happens when the sync button fails and the user cancels, which
                        // closes the whole window.
                        Close();
                        return;
                    }
                }
            }
        }

        private void tvSchemes_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A node without a scheme in its Tag is ignored.
            var scheme = e.Node.Tag as RaldaZa.QD2013.QDBusiness.企业数据.YunReportDto.ReportScheme;
            if (scheme == null)
                return;
            string error;
            _currentItems = _service.GetReports(scheme.Id, out error);
            // The list is cleared before the result is checked, so a failed fetch leaves it empty
            // rather than showing the previous scheme's reports.
            treeListReport.ClearNodes();
            if (_currentItems == null)
            {
                XtraMessageBox.Show(this, error, Text);
                return;
            }
            foreach (var item in _currentItems)
            {
                // Cell values follow the column order: the tick is false, then the name. Every
                // node is added at the top level (null parent), which is why ReportNodes only has
                // to walk treeListReport.Nodes.
                TreeListNode node = treeListReport.AppendNode(new object[] { false, item.Name }, null);
                node.Tag = item;
            }
            UpdateSelectedCount();
        }

        /// <summary>
        /// Copies the top-level nodes into a list, so callers can loop over them without touching
        /// the control's collection.
        /// </summary>
        private List<TreeListNode> ReportNodes()
        {
            var nodes = new List<TreeListNode>();
            foreach (TreeListNode node in treeListReport.Nodes)
                nodes.Add(node);
            return nodes;
        }

        /// <summary>
        /// Each row's new tick comes from change applied to its current tick. true.Equals counts a
        /// null or non-bool cell as unticked. For example, inverting turns true into false and
        /// turns null into true.
        /// </summary>
        private void SetChecked(System.Func<bool, bool> change)
        {
            foreach (TreeListNode node in ReportNodes())
                node.SetValue(treeListColumn2, change(true.Equals(node.GetValue(treeListColumn2))));
            UpdateSelectedCount();
        }

        private void btnAll_Click(object sender, System.EventArgs e) => SetChecked(c => true);

        private void btnNone_Click(object sender, System.EventArgs e) => SetChecked(c => false);

        private void btnInvert_Click(object sender, System.EventArgs e) => SetChecked(c => !c);

        /// <summary>
        /// A row counts only when its tick cell is exactly boolean true and its Tag holds a
        /// ReportItem. The result keeps the list order.
        /// </summary>
        private List<RaldaZa.QD2013.QDBusiness.企业数据.YunReportDto.ReportItem> SelectedReports()
        {
            var items = new List<RaldaZa.QD2013.QDBusiness.企业数据.YunReportDto.ReportItem>();
            foreach (TreeListNode node in ReportNodes())
            {
                if (true.Equals(node.GetValue(treeListColumn2)) && node.Tag is RaldaZa.QD2013.QDBusiness.企业数据.YunReportDto.ReportItem)
                    items.Add((RaldaZa.QD2013.QDBusiness.企业数据.YunReportDto.ReportItem)node.Tag);
            }
            return items;
        }

        /// <summary>
        /// The count is rebuilt from the rows each time rather than tracked, so it cannot drift
        /// from what is ticked.
        /// </summary>
        private void UpdateSelectedCount()
        {
            lblSelectedCount.Text = SelectedReports().Count.ToString();
        }

        /// <summary>The preview is zoomed in steps of a quarter, from a quarter to four times.</summary>
        private void Zoom(float step)
        {
            // Starting from 1, steps of ±0.25 always land on multiples of a quarter. At 4, a
            // further +0.25 gives 4.25, which is clamped to 4. At 0.25, -0.25 gives 0, which is
            // clamped back to 0.25. A zoom of 1.25 shows as "125%".
            _zoom = System.Math.Max(0.25f, System.Math.Min(4f, _zoom + step));
            lblZoom.Text = (int)System.Math.Round(_zoom * 100) + "%";
            // The box is resized rather than the image. A width of 800 at zoom 1.25 gives a box
            // 1000 wide, SizeMode Zoom scales the picture to fit, and the auto-scrolling panel
            // adds scroll bars once the box outgrows it.
            if (_originalImage != null)
                picPreview.Size = new Size((int)(_originalImage.Width * _zoom), (int)(_originalImage.Height * _zoom));
        }

        private void btnZoomIn_Click(object sender, System.EventArgs e) => Zoom(0.25f);

        private void btnZoomOut_Click(object sender, System.EventArgs e) => Zoom(-0.25f);

        /// <summary>
        /// Downloads the ticked reports into the folder chosen (the project's folder to start with).
        /// </summary>
        private void btnDownload_Click(object sender, System.EventArgs e)
        {
            // With no rows ticked, only a prompt is shown and the folder dialog never opens.
            var items = SelectedReports();
            if (items.Count == 0)
            {
                XtraMessageBox.Show(this, "请勾选要下载的报表。", Text);
                return;
            }
            // The starting folder is the project's folder when the document has a file name;
            // otherwise it is My Documents.
            string root = _workspace == null || _workspace.Document == null || string.IsNullOrEmpty(_workspace.Document.FileName)
                ? System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments)
                : System.IO.Path.GetDirectoryName(_workspace.Document.FileName);
            using (var folder = new ExportToDirectoryForm(root))
            {
                // A cancelled dialog or an empty path ends the download without a message.
                if (folder.ShowDialog(this) != DialogResult.OK || string.IsNullOrEmpty(folder.SelectedPath))
                    return;
                string error;
                // The success message reports how many reports were requested, taken from
                // items.Count.
                if (_service.Download(items, folder.SelectedPath, out error))
                    XtraMessageBox.Show(this, "已下载 " + items.Count + " 张报表。", Text);
                else
                    XtraMessageBox.Show(this, error, Text);
            }
        }

        /// <summary>
        /// LoadSchemes clears only the scheme tree. The report list keeps its rows until a scheme
        /// is selected again.
        /// </summary>
        private void btnSync_Click(object sender, System.EventArgs e) => LoadSchemes();

        private void btnClose_Click(object sender, System.EventArgs e) => Close();

        /// <summary>
        /// The window's controls: the schemes on the left, the report list with its tick buttons,
        /// the preview with its zoom, and download, sync and close at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            bandNodeName = new TreeListBand();
            bandTotalBuildingArea = new TreeListBand();
            bandLandArea = new TreeListBand();
            bandAboveGroundArea = new TreeListBand();
            bandUndergroundArea = new TreeListBand();
            bandOutdoorArea = new TreeListBand();
            imageList1 = new ImageList(components);
            pnlBox = new Panel();
            splitMain = new SplitContainer();
            cxSplitter1 = new RaldaZa.UIControl.cxSplitter();
            pnlReports = new Panel();
            treeListReport = new cxTreeListPlus();
            treeListBand2 = new TreeListBand();
            treeListColumn2 = new TreeListColumn();
            treeListBand3 = new TreeListBand();
            treeListColumn3 = new TreeListColumn();
            panel3 = new Panel();
            btnInvert = new Button();
            btnNone = new Button();
            btnAll = new Button();
            label2 = new Label();
            pnlReportScheme = new Panel();
            panel2 = new Panel();
            tvSchemes = new TreeView();
            panel1 = new Panel();
            label1 = new Label();
            picPreview = new PictureBox();
            pnlZoom = new Panel();
            btnZoomIn = new Button();
            btnZoomOut = new Button();
            lblZoom = new Label();
            panel4 = new Panel();
            label3 = new Label();
            pnlBottom = new Panel();
            lblSelectedPrefix = new Label();
            lblSelectedCount = new Label();
            lblSelectedSuffix = new Label();
            panel5 = new Panel();
            btnDownload = new CalmeVik.GradientButton();
            btnClose = new CalmeVik.GradientButton();
            btnSync = new CalmeVik.GradientButton();
            panel6 = new Panel();
            panel7 = new Panel();
            _scrollPanel = new Panel();
            SuspendLayout();

            label1.Text = "报表方案";
            label1.Dock = DockStyle.Top;
            panel1.Dock = DockStyle.Top;
            panel1.Height = 28;
            panel1.Controls.Add(label1);
            tvSchemes.Dock = DockStyle.Fill;
            tvSchemes.HideSelection = false;
            tvSchemes.DrawMode = TreeViewDrawMode.Normal;
            tvSchemes.DrawNode += tvSchemes_DrawNode;
            tvSchemes.AfterSelect += tvSchemes_AfterSelect;
            panel2.Dock = DockStyle.Fill;
            panel2.Controls.Add(tvSchemes);
            pnlReportScheme.Dock = DockStyle.Left;
            pnlReportScheme.Width = 200;
            pnlReportScheme.Controls.Add(panel2);
            pnlReportScheme.Controls.Add(panel1);

            label2.Text = "报表";
            label2.Dock = DockStyle.Left;
            btnAll.Text = "全选";
            btnAll.Dock = DockStyle.Right;
            btnAll.Click += btnAll_Click;
            btnNone.Text = "全不选";
            btnNone.Dock = DockStyle.Right;
            btnNone.Click += btnNone_Click;
            btnInvert.Text = "反选";
            btnInvert.Dock = DockStyle.Right;
            btnInvert.Click += btnInvert_Click;
            panel3.Dock = DockStyle.Top;
            panel3.Height = 30;
            panel3.Controls.AddRange(new Control[] { btnAll, btnNone, btnInvert, label2 });
            treeListColumn2.Caption = "选择";
            treeListColumn2.FieldName = "Check";
            treeListColumn2.Name = "treeListColumn2";
            treeListColumn2.Visible = true;
            treeListColumn2.VisibleIndex = 0;
            treeListColumn3.Caption = "报表名称";
            treeListColumn3.FieldName = "Name";
            treeListColumn3.Name = "treeListColumn3";
            treeListColumn3.Visible = true;
            treeListColumn3.VisibleIndex = 1;
            treeListReport.Columns.AddRange(new TreeListColumn[] { treeListColumn2, treeListColumn3 });
            treeListReport.Dock = DockStyle.Fill;
            pnlReports.Dock = DockStyle.Fill;
            pnlReports.Controls.Add(treeListReport);
            pnlReports.Controls.Add(panel3);
            splitMain.Dock = DockStyle.Fill;
            splitMain.Panel1.Controls.Add(pnlReports);

            label3.Text = "预览";
            label3.Dock = DockStyle.Left;
            lblZoom.Text = "100%";
            lblZoom.Dock = DockStyle.Right;
            btnZoomIn.Text = "+";
            btnZoomIn.Dock = DockStyle.Right;
            btnZoomIn.Width = 28;
            btnZoomIn.Click += btnZoomIn_Click;
            btnZoomOut.Text = "-";
            btnZoomOut.Dock = DockStyle.Right;
            btnZoomOut.Width = 28;
            btnZoomOut.Click += btnZoomOut_Click;
            pnlZoom.Dock = DockStyle.Right;
            pnlZoom.Width = 120;
            pnlZoom.Controls.AddRange(new Control[] { lblZoom, btnZoomIn, btnZoomOut });
            panel4.Dock = DockStyle.Top;
            panel4.Height = 28;
            panel4.Controls.AddRange(new Control[] { pnlZoom, label3 });
            picPreview.SizeMode = PictureBoxSizeMode.Zoom;
            _scrollPanel.Dock = DockStyle.Fill;
            _scrollPanel.AutoScroll = true;
            _scrollPanel.Controls.Add(picPreview);
            splitMain.Panel2.Controls.Add(_scrollPanel);
            splitMain.Panel2.Controls.Add(panel4);

            lblSelectedPrefix.Text = "已选";
            lblSelectedPrefix.AutoSize = true;
            lblSelectedPrefix.Dock = DockStyle.Left;
            lblSelectedCount.Text = "0";
            lblSelectedCount.AutoSize = true;
            lblSelectedCount.Dock = DockStyle.Left;
            lblSelectedSuffix.Text = "张报表";
            lblSelectedSuffix.AutoSize = true;
            lblSelectedSuffix.Dock = DockStyle.Left;
            btnDownload.Text = "下载";
            btnDownload.Dock = DockStyle.Right;
            btnDownload.Click += btnDownload_Click;
            btnSync.Text = "同步";
            btnSync.Dock = DockStyle.Right;
            btnSync.Click += btnSync_Click;
            btnClose.Text = "关闭";
            btnClose.Dock = DockStyle.Right;
            btnClose.Click += btnClose_Click;
            panel5.Dock = DockStyle.Right;
            panel5.Width = 260;
            panel5.Controls.AddRange(new Control[] { btnClose, btnSync, btnDownload });
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.Height = 36;
            pnlBottom.Controls.AddRange(new Control[] { panel5, lblSelectedSuffix, lblSelectedCount, lblSelectedPrefix });

            pnlBox.Dock = DockStyle.Fill;
            pnlBox.Controls.Add(splitMain);
            pnlBox.Controls.Add(pnlReportScheme);
            Controls.Add(pnlBox);
            Controls.Add(pnlBottom);
            ClientSize = new Size(1000, 640);
            StartPosition = FormStartPosition.CenterParent;
            Name = "YunReportForm";
            Text = "云报表";
            ResumeLayout(false);
        }
    }
}
