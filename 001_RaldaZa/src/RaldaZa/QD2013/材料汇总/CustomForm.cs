/*
 * Borderless, rounded dialog that loads option categories from a JSON file named after Zy in the
 * program folder. It lists the categories in an owner-drawn tree on the left and shows the
 * selected category's options as checkable rows in a FixedDrawPanel on the right. The constructor
 * runs InitData, InitLeftTree and InitCustomUI in that order: the tree picks the first category
 * before the right panel exists, so InitCustomUI loads that category into the panel itself. The
 * panel toggles IsChecked on the same OptionItem objects held in _cateDatas, which stays public so
 * the caller can read it after Confirm or Cancel closes the form with a DialogResult. Two
 * title-bar labels reset the checks and rebuild the tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using RaldaZa.Framework.Extension;
namespace RaldaZa.QD2013.材料汇总
{
    public class CustomForm : Form
    {
        #region 成员变量
        /// <summary>
        /// Starts as an empty list and stays empty when the JSON file is missing.
        /// </summary>
        public List<CategoryItem> _cateDatas;       // 所有分类
        private FixedDrawPanel _rightDrawPanel;     // 单一绘制面板
        private string zy;                          // 专业名称（如“建筑工程”）
        private CategoryItem dqCate;                // 当前选中分类
        private Panel _currentSelectedPanel;        // 左侧树当前选中项
        #endregion


        #region 核心颜色
        private readonly Color _normalBorder = Color.FromArgb(160, 200, 255); // 正常边框
        private readonly Color _normalBack = Color.FromArgb(180, 210, 255);     // 正常背景
        private readonly Color _checkedBorder = Color.FromArgb(60, 200, 120);    // 选中边框
        private readonly Color _checkedBack = Color.FromArgb(130, 230, 166);      // 选中背景
        private readonly Color _selectedBorder = Color.FromArgb(120, 180, 250); // TreeView #78B4FA
        private readonly Color _selectedBack = Color.FromArgb(120, 180, 250);     // TreeView #78B4FA
        #endregion
        public string Zy { get => zy; set => zy = value; }
        public CategoryItem DqCate { get => dqCate; set => dqCate = value; }

        //拖拽窗口
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// When the form itself receives a hit test, any point in its top 35 pixels is reported as
        /// caption, which lets Windows drag the borderless window from there.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_NCHITTEST = 0x84;
            const int HTCAPTION = 0x2;
            if (m.Msg == WM_NCHITTEST)
            {
                Point p = PointToClient(Cursor.Position);
                if (p.X >= 0 && p.X <= Width && p.Y >= 0 && p.Y <= 35)
                    m.Result = (IntPtr)HTCAPTION;
            }
            base.WndProc(ref m);
        }
        public CustomForm(string zy)
        {
            this._cateDatas = new List<CategoryItem>();
            this.Zy = zy;
            InitializeComponent();
            // Overrides the designer's OwnerDrawText so TreeView1_DrawNode paints the whole row,
            // background included.
            treeView1.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            InitData();
            InitLeftTree();
            InitCustomUI();
        }
        #region 数据初始化
        private void InitData()
        {
            // The file sits beside the executable and is named Zy plus ".json"; if it is absent,
            // the tree shows only its root and the right panel stays empty.
            string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Zy + ".json");
            if (!File.Exists(filePath)) return;
            string json = File.ReadAllText(filePath);
            // A file that deserializes to null also ends with an empty list.
            _cateDatas = JsonConvert.DeserializeObject<List<CategoryItem>>(json) ?? new List<CategoryItem>();
            foreach (var cate in _cateDatas)
            {
                // A missing option list becomes empty so the later Any and ForEach calls do not
                // fail, and every option starts unchecked whatever the file stored.
                if (cate.OptionList == null) cate.OptionList = new List<OptionItem>();
                cate.OptionList.ForEach(opt => opt.IsChecked = false);
            }
        }
        private void InitLeftTree()
        {
            // Rebuilds every node from _cateDatas; the reset handlers call this again after
            // changing the checks.
            treeView1.Nodes.Clear();
            TreeNode rootNode = new TreeNode($"{Zy}");
            treeView1.Nodes.Add(rootNode);
            foreach (var cate in _cateDatas)
            {
                TreeNode node = new TreeNode(cate.CateName) { Tag = cate };
                // A category with any checked option is drawn red with " *" appended. Right after
                // loading no category qualifies, but after the first reset label any checked
                // default options keep their categories marked.
                if (cate.OptionList.Any(a => a.IsChecked == true))
                {
                    node.ForeColor = Color.Red;
                    node.Text += " *";
                }

                rootNode.Nodes.Add(node);
            }
            // During construction AfterSelect is not yet subscribed, hence the direct call, and
            // _rightDrawPanel is still null then, so only dqCate is set. On later rebuilds,
            // setting SelectedNode already raises the event, so the handler runs twice.
            if (rootNode.Nodes.Count > 0)
            {
                treeView1.SelectedNode = treeView1.Nodes[0].Nodes[0];
                dqCate = (CategoryItem)treeView1.Nodes[0].Nodes[0].Tag;
                TreeView1_AfterSelect(treeView1, new TreeViewEventArgs(treeView1.Nodes[0].Nodes[0]));
            }
            treeView1.ExpandAll();
        }
        /// <summary>
        /// 左侧树选中事件
        /// </summary>
        private void TreeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The root node has no CategoryItem tag, so clicking it leaves the panel and dqCate
            // unchanged.
            if (e.Node?.Tag is CategoryItem cateItem)
            {
                // 1. 更新右侧绘制数据
                _rightDrawPanel?.SetData(cateItem.OptionList);
                dqCate = cateItem;
                // 2. 强制重绘右侧面板
                _rightDrawPanel?.Invalidate();
            }
        }
        #endregion
        #region 窗口UI初始化
        private void outer_Click(object sender, EventArgs e)
        {
        }
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        private void InitCustomUI()
        {
            // 绑定按钮事件
            btnConfirm.Click += btnConfirm_Click;
            btnCancel.Click += btnCancel_Click;

            btnCancel.Cursor = Cursors.Hand;
            btnConfirm.Cursor = Cursors.Hand;
            // Removing the handler before adding it keeps exactly one subscription.
            treeView1.AfterSelect -= TreeView1_AfterSelect;
            treeView1.AfterSelect += TreeView1_AfterSelect;
            // 1. 右侧初始化单一绘制面板
            _rightDrawPanel = new FixedDrawPanel() { BackColor = Color.Transparent };
            splitMain.Panel2.Controls.Add(_rightDrawPanel); // 直接嵌入右侧
            if (dqCate != null) _rightDrawPanel.SetData(dqCate.OptionList);

            // 2. 特殊功能区按钮
            var lblAllDefult = new Label { Text = "取消默认", AutoSize = true, Location = new Point(Width - 170, 8), BackColor = Color.Transparent, Cursor = Cursors.Hand };
            var lblDefult = new Label { Text = "默认", AutoSize = true, Location = new Point(Width - 92, 8), BackColor = Color.Transparent, Cursor = Cursors.Hand };
            lblAllDefult.Click += BtnAllDefult_Click;
            lblDefult.Click += BtnDefult_Click;
            panelTitle.Controls.Add(lblAllDefult);
            panelTitle.Controls.Add(lblDefult);

            // 3. 左侧树绘制
            this.treeView1.MouseMove -= TreeView1_MouseMove;
            treeView1.MouseMove += TreeView1_MouseMove;
            treeView1.MouseLeave += TreeView1_MouseLeave;
            treeView1.DrawNode += TreeView1_DrawNode;

            // 4. 添加圆角（仅一次）
            var path = new System.Drawing.Drawing2D.GraphicsPath();
            // Each corner is a 90-degree arc in a 20 by 20 box; the region is built from the
            // client size at this moment and is not rebuilt.
            _cornerRadius = 10;
            int w = this.ClientSize.Width; int h = this.ClientSize.Height;
            path.AddArc(0, 0, _cornerRadius * 2, _cornerRadius * 2, 180, 90);
            path.AddArc(w - _cornerRadius * 2, 0, _cornerRadius * 2, _cornerRadius * 2, 270, 90);
            path.AddArc(w - _cornerRadius * 2, h - _cornerRadius * 2, _cornerRadius * 2, _cornerRadius * 2, 0, 90);
            path.AddArc(0, h - _cornerRadius * 2, _cornerRadius * 2, _cornerRadius * 2, 90, 90);
            path.CloseAllFigures();
            this.Region = new Region(path);

            // 5. 顶部功能按钮
            Label lblClose = new Label
            {
                Text = "×",
                ForeColor = Color.Black,
                Font = new Font("FangSong", 13.5f, FontStyle.Bold),
                Size = new Size(35, 35),
                TextAlign = ContentAlignment.MiddleCenter,
                Location = new Point(Width - 35, 2),
                BackColor = Color.Transparent,
                Cursor = Cursors.Hand,
            };
            lblClose.Click += (s, e) => { Close(); };
            Panel panSetting = new Panel
            {
                Size = new Size(42, 35),
                Location = new Point(Width - 80, 2),
                BackColor = Color.Transparent,
                Cursor = Cursors.Hand,
            };
            // Width and Height inside this handler are the form's, not the panel's, because the
            // lambda closes over this form.
            panSetting.Paint += (s, e) =>
            {
                var g = e.Graphics;
                int iconSize = 20;
                var iconRect = new Rectangle(
                    (Width - iconSize) / 2,
                    (Height - iconSize) / 2,
                    iconSize,
                    iconSize
                );
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor; // 最近邻插值
            };
            panelTitle.Controls.Add(lblClose);
            lblClose.BringToFront();
            panelTitle.Controls.Add(panSetting);
            panSetting.BringToFront();
        }

        // 按钮点击事件
        private void BtnAllDefult_Click(object sender, EventArgs e)
        {
            // Unchecks every option that is not a default and leaves default options as they were,
            // then repaints any attached panels and rebuilds the tree. The rebuild reselects the
            // first category, which refreshes the right panel.
            _cateDatas.ForEach(cate => cate.OptionList?.ForEach(opt => { if (!opt.IsDefault) opt.IsChecked = false; }));
            _cateDatas.ForEach(cate => cate.OptionList?.ForEach(opt => { opt.checkebox?.Invalidate(); }));
            InitLeftTree();
            treeView1.Invalidate();
        }

        private void BtnDefult_Click(object sender, EventArgs e)
        {
            // Unlike the other label, this unchecks every option, defaults included.
            var regex = _cateDatas
                .SelectMany(cate => cate.OptionList ?? Enumerable.Empty<OptionItem>())
                .Where(opt => opt != null)
                .ToList();

            // 按需重置IsChecked属性
            regex.ForEach(opt => opt.IsChecked = false);

            // 按需刷新复选框
            regex.Where(opt => opt.checkebox != null)
                 .ToList()
                 .ForEach(opt => opt.checkebox.Invalidate());

            // Rebuilding reselects the first category, so the right panel is reloaded and
            // repainted with the cleared state.
            InitLeftTree();
            treeView1.Invalidate();
        }
        #endregion

        #region 左侧树绘制
        // 左侧树悬停节点存储
        private TreeNode _hoverNode;
        private Color _hoverColor = Color.FromArgb(140, 200, 255); // 保留悬停颜色定义，供箭头使用
        private int _cornerRadius;


        /// <summary>
        /// 鼠标移动 高亮悬停节点
        /// </summary>
        private void TreeView1_MouseMove(object sender, MouseEventArgs e)
        {
            // Repaints only when the pointer moves onto a different node or off all nodes.
            var node = treeView1.GetNodeAt(e.Location);
            if (node != _hoverNode)
            {
                _hoverNode = node;
                treeView1.Invalidate(); // 重绘树
            }
        }

        /// <summary>
        /// 鼠标离开 清除悬停状态
        /// </summary>
        private void TreeView1_MouseLeave(object sender, EventArgs e)
        {
            _hoverNode = null; // 只保留选中
            treeView1.Invalidate();
        }


        /// <summary>
        /// 左侧树绘制
        /// </summary>
        private void TreeView1_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            var node = e.Node;
            var canvas = e.Graphics;

            // 尺寸自适应
            int itemHeight = node.Bounds.Height;

            // 3. 绘制外部主体块
            if (node.Level != 0 && (node.NodeFont == null || node.NodeFont.Size != 10.5f)) node.NodeFont = new Font("新宋体", 10.5f);
            // Every row gets the same light blue fill, starting 2 pixels in and spanning the tree
            // width minus 5 pixels.
            var normalBodyRect = new Rectangle(2, node.Bounds.Top, treeView1.Width - 5, itemHeight);
            var normalBack = new SolidBrush(ColorTranslator.FromHtml("#C0D0FF"));
            canvas.FillRectangle(normalBack, normalBodyRect);

            // 4. 文字绘制
            using (var textBrush = new SolidBrush(Color.Black))
            {
                string text = node.Text;
                if (node.Level == 0)
                {
                    if (node.NodeFont == null || node.NodeFont.Size != 13f) node.NodeFont = new Font("新宋体", 13f);
                    using (SolidBrush backgroundBrush = new SolidBrush(Color.FromArgb(140, 180, 220)))
                    {
                        // The root's darker fill starts at x 0 and covers the 2-pixel gap left by
                        // the common fill.
                        normalBodyRect.Location = new Point(0, normalBodyRect.Top);
                        canvas.FillRectangle(backgroundBrush, normalBodyRect);
                    }
                    textBrush.Color = Color.Black;
                    text = node.Text.SubstringSkipLen(2);
                }
                else if (node.NodeFont == null || node.NodeFont.Size != 10.5f) node.NodeFont = new Font("新宋体", 10.5f);


                // 绘制文字
                var textRect = new Rectangle(normalBodyRect.Left + 15, normalBodyRect.Top - 5
                    , normalBodyRect.Width - 30, itemHeight - 10);
                // Text is drawn 15 pixels in, 30 narrower, 5 pixels higher and 10 shorter than the
                // row, in the node's own ForeColor so marked categories stay red.
                TextRenderer.DrawText(
                    canvas,
                    text,
                    node.NodeFont,
                    textRect,
                    node.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.WordBreak
                );
                // A 4-pixel strip at x 171 lines up with the split container's splitter distance
                // of 171.
                canvas.FillRectangle(new SolidBrush(Color.FromArgb(204, 204, 255)), new RectangleF(171, node.Bounds.Top + 2, 4, node.Bounds.Height - 3));
            }
        }
        #endregion
        #region 用于窗口自定义标题栏的鼠标拖动
        private Point _dragOffset;
        /// <summary>
        /// The offset is taken in panelTitle coordinates; the panel sits at the form's origin, so
        /// these equal form coordinates, and the move handler relies on that.
        /// </summary>
        private void panelTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // 鼠标的屏幕坐标 - 窗口左上角的屏幕坐标 = 偏移量（核心）
                _dragOffset = e.Location;
                mouseDown = true;
            }
        }

        /// <summary>
        /// e.Location is converted with the form's PointToScreen, and subtracting the grab offset
        /// keeps the same point of the title under the pointer.
        /// </summary>
        private void panelTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // 鼠标当前位置 - 偏移量 = 窗口新位置
                Point currentMousePos = PointToScreen(e.Location);
                this.Location = new Point(
                    currentMousePos.X - _dragOffset.X,
                    currentMousePos.Y - _dragOffset.Y
                );
            }
        }

        private void panelTitle_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;
        }

        #endregion
        #region  窗体设计器生成的代码

        private Point mouseOff;//鼠标移动位置变量
        private bool mouseDown;//鼠标是否按下

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panelTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.CausesValidation = false;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeView1.Font = new System.Drawing.Font("新宋体", 13F);
            this.treeView1.PathSeparator = "ˇ";
            this.treeView1.ShowLines = false;
            this.treeView1.Size = new System.Drawing.Size(171, 477);
            this.treeView1.TabIndex = 0;

            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(182)))), ((int)(((byte)(247)))));
            this.panelTitle.Controls.Add(this.lblTitle);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(864, 36);
            this.panelTitle.TabIndex = 1;
            this.panelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTitle_MouseDown);
            this.panelTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelTitle_MouseMove);
            this.panelTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelTitle_MouseUp);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("新宋体", 13F);
            this.lblTitle.Location = new System.Drawing.Point(3, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(108, 26);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "添加注释行符号";
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Location = new System.Drawing.Point(0, 36);
            this.splitMain.Name = "splitMain";
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.treeView1);
            this.splitMain.Size = new System.Drawing.Size(864, 477);
            this.splitMain.SplitterDistance = 171;
            this.splitMain.TabIndex = 2;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(182)))), ((int)(((byte)(247)))));
            this.panelBottom.Controls.Add(this.btnCancel);
            this.panelBottom.Controls.Add(this.btnConfirm);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 513);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(864, 60);
            this.panelBottom.TabIndex = 3;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirm.Font = new System.Drawing.Font("新宋体", 13F);
            this.btnConfirm.Location = new System.Drawing.Point(400, 10);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(80, 36);
            this.btnConfirm.TabIndex = 0;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.Font = new System.Drawing.Font("新宋体", 13F);
            this.btnCancel.Location = new System.Drawing.Point(500, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 36);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // dialog
            // 
            this.ClientSize = new System.Drawing.Size(864, 573);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTitle);
            this.Controls.Add(this.splitMain);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "dialog";
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterParent;
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.splitMain.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.StartPosition = FormStartPosition.CenterParent; // 窗口居中
        }
        #endregion
        private TreeView treeView1;
        private Panel panelTitle;
        private Label lblTitle;
        private SplitContainer splitMain;
        private Panel panelBottom;
        private Button btnCancel;
        private Button btnConfirm;
    }


}
