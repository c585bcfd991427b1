using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Newtonsoft.Json;
using CxXxjDbLibrary;
using System.Diagnostics;
using DevExpress.Spreadsheet;
using DevExpress.XtraBars;
using DevExpress.XtraSpreadsheet;
using System.Runtime.Caching;

namespace RaldaZa.ImportExcelHelpersV2
{
    internal partial class FrmExcelView : Form
    {
        private bool IsAutoed = false; //已经识别出项目
        public List<string> _tabTexts;
        private List<Button> _tabButtons = new List<Button>();
        private List<Panel> _contentPanels = new List<Panel>();
        private int _selectedTabIndex = 0;
        private readonly Color _colorActiveBg = Color.WhiteSmoke;
        private readonly Color _colorActiveText = SystemColors.ControlText;
        private readonly Color _colorInactiveBg = SystemColors.ControlLight;
        private readonly Color _colorInactiveText = Color.Gray;
        private readonly Color _colorHoverBg = Color.WhiteSmoke;
        string DxName { get; set; }
        string DwName { get; set; }
        string PageText { get; set; }
        public Dictionary<string, byte[]> _excelCache;
        public void ReSetDxDwName()
        {
            DxName = "分部工程";
            DwName = "单位工程";
        }
        //根据sheet名称确定DW解析
        public void ReSetDxDwNameBySheetName()
        {
            if (!string.IsNullOrEmpty(_excelFaConfig.FaName) && _excelFaConfig.TabArrInfo.ContainsKey(_excelFaConfig.FaName))
            {
                var tabArrConfig = _excelFaConfig.TabArrInfo[_excelFaConfig.FaName];
                ExcelTabConfArrInfo configArrInfo = null;
                if (tabArrConfig.ContainsKey(this.SheetName))
                {
                    configArrInfo = tabArrConfig[this.SheetName];
                }
                else
                {
                    if (tabArrConfig.ContainsKey("默认"))
                    {
                        configArrInfo = tabArrConfig["默认"];
                    }
                    else
                    {
                        if (tabArrConfig.ContainsKey("分部分项工程量清单"))
                        {
                            configArrInfo = tabArrConfig["分部分项工程量清单"];
                        }
                        else
                        {
                            if (tabArrConfig.ContainsKey("单位工程概预算表"))
                            {
                                configArrInfo = tabArrConfig["单位工程概预算表"];
                            }
                            else
                            {
                                if (tabArrConfig.ContainsKey("单项工程概预算汇总表"))
                                {
                                    configArrInfo = tabArrConfig["单项工程概预算汇总表"];
                                }
                                else
                                {
                                    if (tabArrConfig.ContainsKey("工程建设其他费用概预算表"))
                                    {
                                        configArrInfo = tabArrConfig["工程建设其他费用概预算表"];
                                    }
                                }
                            }
                        }
                    }
                }
                if (configArrInfo != null)
                {
                    this.DxName = string.IsNullOrEmpty(configArrInfo.DxName) ? "分部工程" : configArrInfo.DxName;
                    this.DwName = string.IsNullOrEmpty(configArrInfo.DwName) ? "单位工程" : configArrInfo.DwName;
                }
                else
                {
                    ReSetDxDwName();
                }
            }
            else
            {
                ReSetDxDwName();
            }
        }
        public FrmExcelView(string configFile, bool useFaAndOption, string defaultFa = null, string fileName = null, bool isBanIdent = false, bool skipConfirm = true, string pageText = "分部分项")
        {
            InitializeComponent();

            _tabWidth = spreadsheetControl1.Width / 2 - 11; // 统一宽度
            _tabHeight = 26; // 统一高度
            _tabMinHeight = 24; // 统一高度
            BuildPerfectSearchBox();
            _devWorkBookHelpers = new DevWorkBookHelpers(this);
            _form = this;
            SheetNames = new List<string>();
            if (!string.IsNullOrEmpty(fileName))
            {
                SetExcelPath(fileName, skipConfirm);
            }
            this.Text ="清单识别 "+ Global.Instance.GetProductName();
            if (File.Exists(string.Format("{0}Icon.ico", Global.Instance.AssemblyPath)))
            {
                this.Icon = new System.Drawing.Icon(string.Format("{0}Icon.ico", Global.Instance.AssemblyPath));
            }
            UseFaAndOption = useFaAndOption;
            this.IsBanIdent = isBanIdent;
            this.skipConfirm = skipConfirm;
            this.PageText = pageText;
            InitTabControl();
            InitView(configFile, defaultFa);
            UpdateTabButtonStyles();
        }
        private void BuildPerfectSearchBox()
        {
        }
        private void InitTabControl()
        {
            // 设置TabPanel基本属性
            this.panelTabContainer.AutoScroll = false;
            this.panelTabContainer.BackColor = Color.WhiteSmoke;
            this.panelTabContainer.BorderStyle = BorderStyle.None;
            this.panelTabContainer.Height = _tabHeight + _scrollBarHeight + 5;
            this.panelTabContainer.Padding = new Padding(0, 0, 0, 0);
            // 创建内容容器
            _panelTabContent = new Panel();
            _panelTabContent.AutoScroll = false;
            _panelTabContent.BackColor = _colorActiveBg;
            _panelTabContent.BorderStyle = BorderStyle.None;
            _panelTabContent.Dock = DockStyle.Bottom;
            _panelTabContent.Height = _tabHeight + _scrollBarHeight + 5;
            _panelTabContent.Padding = new Padding(0, 0, 0, 0);
            _panelTabContent.Margin = new Padding(0, 0, 0, 0);
            this.panelTabContainer.Controls.Add(_panelTabContent);

            for (int i = 0; i < SheetNames.Count; i++)
            {
                var name = SheetNames[i];
                var tabBtn = new Button();
                tabBtn.FlatStyle = FlatStyle.Flat;
                tabBtn.FlatAppearance.BorderSize = 0;
                tabBtn.TextAlign = ContentAlignment.MiddleCenter;
                tabBtn.Width = _tabWidth;
                tabBtn.Height = SheetNames.Count <= 6 ? _tabMinHeight : _tabHeight;
                tabBtn.Tag = i;          // 存储tab项的索引
                tabBtn.Text = name; // 设置初始文本
                tabBtn.TabStop = false; // 设置按钮不可获得焦点
                tabBtn.Click += TabButton_Click;
                tabBtn.Paint += TabButton_Paint;
                _panelTabContent.Controls.Add(tabBtn);
                _tabButtons.Add(tabBtn);
                var contentPanel = new Panel();
                this.spreadsheetControl1.Dock = DockStyle.Fill;
                contentPanel.Controls.Add(this.spreadsheetControl1);
                this.panelTabContent.Controls.Add(contentPanel);
                _contentPanels.Add(contentPanel);
            }
            _tabTexts = _tabButtons.Select(b => b.Text).ToList();
            this.UpdateTabButtonStyles();
        }
        //选项卡 样式
        private void UpdateTabButtonStyles()
        {
            // 设置选项卡按钮大小
            var offsetY = (_tabHeight - _tabMinHeight) / 2;
            var x = (SheetNames.Count - 1) * _tabWidth / 2;
            if (x > (panelTabContainer.Width - _tabWidth))
            {
                x = panelTabContainer.Width - _tabWidth;
            }
            if (x < 0)
            {
                x = 0;
            }
            for (int i = 0; i < _tabButtons.Count; i++)
            {
                Button btn = _tabButtons[i];
                // 设置按钮状态（激活/未激活）
                if (_selectedTabIndex == i)
                {
                    if (SheetNames.Count > 6)
                    {
                        x += 11;
                    }
                    else
                    {
                        x += offsetY * 2;
                    }
                    btn.BringToFront();
                    // 激活状态样式
                    btn.BackColor = _colorActiveBg;
                    btn.ForeColor = _colorActiveText;
                    btn.FlatAppearance.BorderSize = 0;
                    _contentPanels[i].Visible = true;//选中时 显示
                    _contentPanels[i].Controls.Add(this.spreadsheetControl1);

                    if (SheetNames.Count <= 6)
                    {
                        btn.Margin = new Padding(x, 0, 0, 0);
                    }
                    else
                    {
                        btn.Margin = new Padding(x, offsetY, 0, 0);
                    }
                }
                else
                {
                    // 未激活状态样式
                    btn.BackColor = _colorInactiveBg;
                    btn.ForeColor = _colorInactiveText;
                    btn.FlatAppearance.BorderSize = 0;
                    if (SheetNames.Count <= 6)
                    {
                        btn.Margin = new Padding(x, offsetY, 0, 0);
                    }
                    else
                    {
                        btn.Margin = new Padding(x, offsetY, 0, 0);
                    }
                    _contentPanels[i].Visible = false;//不选中时 隐藏
                }
            }
        }
        private void TabButton_Click(object sender,EventArgs e)
        {
            _selectedTabIndex = (int)(sender as Button).Tag;
            var name = SheetNames[_selectedTabIndex];
            var task = new Task(() =>
            {
                UpdateTabButtonStyles();
                LoadSheet(name);
            });
            task.RunSynchronously();
        }
        //操作完成后，确定保存 每次操作完成后，都需要保存当前sheet，然后再载入操作的sheet
        public void SaveSheet(string name)
        {
            string dtPath = _excelFaConfig.DtPath;
            if (string.IsNullOrEmpty(dtPath)||Directory.Exists(dtPath)==false)
            {
                dtPath = ExcelHelpers.GetDxdwdtDir();
            }
            var filePath = Path.Combine(dtPath, name+".xlsx");
            if(PageText== "取费表")
            {
                var outPath = Path.Combine(ExcelHelpers.GetDxdwdtDir(), name+".xlsx");
                spreadsheetControl1.SaveDocument(ExcelHelpers.FormatfilePath(outPath), DocumentFormat.Xlsx);
            }
            else
            {
                spreadsheetControl1.SaveDocument(ExcelHelpers.FormatfilePath(filePath), DocumentFormat.Xlsx);
            }
            
        }
        //实现载入选择的sheet
        public void LoadSheet(string name)
        {
            
            string dtPath = _excelFaConfig.DtPath;
            if (string.IsNullOrEmpty(dtPath) || Directory.Exists(dtPath) == false)
            {
                dtPath = ExcelHelpers.GetDxdwdtDir();
            }
            var filePath = Path.Combine(dtPath, name+".xlsx");
            if (File.Exists(filePath))
            {
                MacthModels = null;
                spreadsheetControl1.LoadDocument(ExcelHelpers.FormatfilePath(filePath), DocumentFormat.Xlsx);
            }
            else
            {
                var outPath = Path.Combine(ExcelHelpers.GetDxdwdtDir(), name+".xlsx");
                if (File.Exists(outPath))
                {
                    if (PageText == "取费表")
                    {
                        MacthModels = null;
                        spreadsheetControl1.LoadDocument(ExcelHelpers.FormatfilePath(outPath), DocumentFormat.Xlsx);
                    }
                    else
                    {
                        MacthModels = null;
                        if (PageText == "分部单价")
                        {
                            spreadsheetControl1.SaveDocument(ExcelHelpers.FormatfilePath(outPath), DocumentFormat.Xlsx);//先保存
                            spreadsheetControl1.LoadDocument(ExcelHelpers.FormatfilePath(outPath), DocumentFormat.Xlsx);
                        }
                        else
                        {
                            spreadsheetControl1.LoadDocument(ExcelHelpers.FormatfilePath(outPath), DocumentFormat.Xlsx);
                        }
                    }
                }
                else
                {
                    var filepath = Path.Combine(ExcelHelpers.GetDxdwdtDir(), name+".xls");
                    if (File.Exists(filepath))
                    {
                        MacthModels = null;
                        spreadsheetControl1.LoadDocument(ExcelHelpers.FormatfilePath(filepath), DocumentFormat.Xls);
                    }
                }
            }
            var shownSheet = spreadsheetControl1.Document.Worksheets[name];
            if (shownSheet != null)
            {
                spreadsheetControl1.Document.Worksheets.ActiveWorksheet = shownSheet;
            }
            ActiveSheet = spreadsheetControl1.ActiveWorksheet;
            SheetName = name;
            if (PageText == "取费表"&& "费用名称,综合单价(元)".Split(',').Contains(SheetData.CBasicxx.Kind.name))
            {
                if (File.Exists(ExcelHelpers.FormatfilePath(filePath)))
                {
                    spreadsheetControl1.LoadDocument(ExcelHelpers.FormatfilePath(filePath), DocumentFormat.Xlsx);
                    spreadsheetControl1.SaveDocument(ExcelHelpers.FormatfilePath(Path.Combine(ExcelHelpers.GetDxdwdtDir(), name + ".xlsx")), DocumentFormat.Xlsx);
                }
                DevWorkSheetHelpers workSheetHelpers = new DevWorkSheetHelpers(ActiveSheet,this, null);
                //导入计价表时调用获取计价表标准版动态链接库接口处理工料机显示
                if(name=="人工表")
                {
                    workSheetHelpers.ResetSheetInfo(ActiveSheet, MathUtils.MarkRobotInfo.工料机编码列标志);
                    workSheetHelpers.SetRGRow(ActiveSheet, MathUtils.MarkRobotInfo.机上人工行标志, MathUtils.MarkRobotInfo.工料机编码列标志);
                }
                if(name == "材料表")
                {
                    workSheetHelpers.ResetSheetInfo(ActiveSheet, MathUtils.MarkRobotInfo.工料机编码列标志);
                    workSheetHelpers.SetCLRow(ActiveSheet, MathUtils.MarkRobotInfo.机上材料行标志, MathUtils.MarkRobotInfo.工料机编码列标志);
                }
                if (name == "机械表")
                {
                    workSheetHelpers.ResetSheetInfo(ActiveSheet, MathUtils.MarkRobotInfo.工料机编码列标志);
                    workSheetHelpers.SetJXRow(ActiveSheet, MathUtils.MarkRobotInfo.机上机械行标志, MathUtils.MarkRobotInfo.工料机编码列标志);
                }
                if (name == "主材表")
                {
                    workSheetHelpers.ResetSheetInfo(ActiveSheet, MathUtils.MarkRobotInfo.工料机编码列标志);
                    workSheetHelpers.SetZCRow(ActiveSheet, MathUtils.MarkRobotInfo.机上材料行标志, MathUtils.MarkRobotInfo.工料机编码列标志);
                }
            }
        }
        private void DrawTabUnderline(Button btn, bool isDraw)
        {
            if (isDraw)
            {
                if (MathUtils.RectTop == null)
                {
                    MathUtils.RectTop = new MathUtils.RealFloatRect();
                }
                if (MathUtils.RectBottom == null)
                {
                    MathUtils.RectBottom = new MathUtils.RealFloatRect();
                }
                MathUtils.RectTop.X = btn.ClientRectangle.X;
                MathUtils.RectTop.Y = btn.ClientRectangle.Y;
                MathUtils.RectTop.Width = btn.ClientRectangle.Width;
                MathUtils.RectTop.Height = btn.ClientRectangle.Height/2;

                MathUtils.RectBottom.X = btn.ClientRectangle.X;
                MathUtils.RectBottom.Y = btn.ClientRectangle.Y+btn.ClientRectangle.Height / 2;
                MathUtils.RectBottom.Width = btn.ClientRectangle.Width;
                MathUtils.RectBottom.Height = btn.ClientRectangle.Height / 2;
                btn.Refresh();
            }
            else
            {
                if (MathUtils.RectTop == null)
                {
                    MathUtils.RectTop = new MathUtils.RealFloatRect();
                }
                if (MathUtils.RectBottom == null)
                {
                    MathUtils.RectBottom = new MathUtils.RealFloatRect();
                }
                MathUtils.RectTop.X = btn.ClientRectangle.X;
                MathUtils.RectTop.Y = btn.ClientRectangle.Y;
                MathUtils.RectTop.Width = 0;
                MathUtils.RectTop.Height = 0;

                MathUtils.RectBottom.X = btn.ClientRectangle.X;
                MathUtils.RectBottom.Y = btn.ClientRectangle.Y;
                MathUtils.RectBottom.Width = 0;
                MathUtils.RectBottom.Height = 0;
                btn.Refresh();
            }
        }
        private void TabButton_Paint(object sender,PaintEventArgs e)
        {
            int btnIndex = (int)(sender as Button).Tag;
            if (_underlineTabIndex == btnIndex) return;
            if (_underlineTabIndex != _selectedTabIndex)
            {
                MathUtils.RectTop = new MathUtils.RealFloatRect();
                MathUtils.RectBottom = new MathUtils.RealFloatRect();
                _underlineTabIndex = _selectedTabIndex;
            }
            DrawTabUnderline(sender as Button, _underlineTabIndex == btnIndex);
            Graphics graph = e.Graphics;
            if (MathUtils.RectTop == null)
            {
                MathUtils.RectTop = new MathUtils.RealFloatRect();
            }
            if (MathUtils.RectBottom == null)
            {
                MathUtils.RectBottom = new MathUtils.RealFloatRect();
            }
            graph.DrawLine(new Pen(Color.Green,3), MathUtils.RectTop.X, MathUtils.RectTop.Y + MathUtils.RectTop.Height, MathUtils.RectTop.X + MathUtils.RectTop.Width, MathUtils.RectTop.Y + MathUtils.RectTop.Height);
            graph.DrawLine(new Pen(Color.Green,3), MathUtils.RectBottom.X, MathUtils.RectBottom.Y, MathUtils.RectBottom.X + MathUtils.RectBottom.Width, MathUtils.RectBottom.Y);
        }
        private readonly int _tabWidth;
        private readonly int _tabHeight;
        private readonly int _tabMinHeight;
        private readonly int _scrollBarHeight = 21;
        private Panel _panelTabContent;
        private int _underlineTabIndex = -1;
        public bool IsBanIdent { get; set; }
        public const string HeaderIdent = "标题";
        public const string CatalogIdent = "目录";
        public const string ContinueIdent = "续前项";
        public const string InvalidDataIdent = "无效数据";
        public const string FbxjIdent = "分部小计";
        private bool ForCl { get; set; }
        private static FrmExcelView _form;

        private static readonly Color OptionCaptionColor = ColorTranslator.FromHtml("#207BB4");
        private Font OptionFont
        {
            get
            {
                _optionFont = new Font("微软雅黑", 9f);
                return _optionFont;
            }
        }
        //调整分部分项选项的布局
        private void BuildOptionGroups(List<OptionControlItem> options)
        {
            var remaining = (from item in options
                where item != null && item.Item != null
                where item.Item.Parent == this.flowLayoutPanel2
                select item).ToList();
            var columns = new List<List<OptionControlItem>>();
            foreach (var groupDef in from groupDef in OptionGroupDefinitions
                where this.flowLayoutPanel2.Controls.ContainsKey("gb" + groupDef.Caption)
                select groupDef)
            {
                var groupItems = TakeGroupItems(groupDef, remaining);
                if (groupItems.Count > 0)
                {
                    columns.Add(groupItems);
                }
            }
            columns.Add(TakeGroupItems(OptionGroupDefinitions[OptionGroupDefinitions.Length - 1], remaining));
            var validColumns = (from column in columns
                where column != null && column.Count > 0
                select column).ToList<List<OptionControlItem>>();
            validColumns = SplitColumns(validColumns);
            if (remaining.Count > 0)
            {
                var optionColumns = new[] {OptionGroupDefinitions[1].Order, OptionGroupDefinitions[2].Order};
                for (var j = 0; j < optionColumns.Length; j++)
                {
                    var tail = new List<OptionControlItem>();
                    foreach (var part1 in optionColumns[j])
                    {
                        var num = (
                            from x in remaining
                            where x.Name == part1
                            select remaining.IndexOf(x)).DefaultIfEmpty(-1).FirstOrDefault<int>();
                        if (num >= 0)
                        {
                            tail.Add(remaining[num]);
                            remaining.RemoveAt(num);
                        }
                    }
                    if (tail.Count > 0)
                    {
                        validColumns.Add(tail);
                    }
                }
                validColumns.Add(remaining);
            }
            this.flowLayoutPanel2.Controls.Clear();
            foreach (var column in validColumns)
            {
                this.flowLayoutPanel2.Controls.Add(BuildOptionPanel(null, new List<List<OptionControlItem>> {column})
                    );
            }
        }
        private static readonly Color OptionSeparatorColor = ColorTranslator.FromHtml("#E9E9E9");

        private static readonly OptionGroupDefinition[] OptionGroupDefinitions = new[]
        {
            new OptionGroupDefinition("识别结构",
                new[]
                {
                    "autoIdent", "identHead", "headRowCount", "identBasis", "identFirstCol", "identSecondCol", "col4",
                    "identGCName", "col6"
                },
                new[]
                {
                    "autoIdent", "identHead", "identFirstCol", "identSecondCol", "identGCName", "identBasis",
                    "headRowCount", "col4", "col6"
                },
                new[]
                {
                    new[] {"autoIdent", "identHead", "identFirstCol", "identSecondCol", "identGCName"},
                    new[] {"identBasis", "headRowCount", "col4", "col6"}
                }),
            new OptionGroupDefinition("监控识别",
                new[] {"identSourcePrice", "identSJ", "identNumber", "identCompleteItem", "identOutlay", "col9"},
                new[] {"identSourcePrice", "identNumber", "identSJ"},
                new[] {new[] {"identSourcePrice", "identSJ", "identNumber"}}),
            new OptionGroupDefinition("识别赋值",
                new[] {"finalMachinePrice", "finalMaterialPrice", "col10", "isCalcBylabourPrice"},
                new[] {"finalMaterialPrice", "finalMachinePrice", "col10", "isCalcBylabourPrice"},
                new[] {new[] {"finalMaterialPrice", "finalMachinePrice", "col10", "isCalcBylabourPrice"}}),
            new OptionGroupDefinition("预览显示", new[] {"previewAllDE", "previewAllTN"},
                new[] {"previewAllDE", "previewAllTN"},
                new[] {new[] {"previewAllDE", "previewAllTN"}})
        };

        private Font _optionFont;
        private void InitView(string configFile, string defaultFa)
        {
            OptionHelper parka = new OptionHelper(this);
            bool func = false;
            var facw = new Facw(SheetNames, spreadsheetControl1, this);
            var tabBtns = _tabButtons.ToList();
            for (var i = 0; i < tabBtns.Count; i++)
            {
                var btnName = tabBtns[i];
                if (btnName.Text == "取费表")
                {
                    if (facw.Facws.ContainsKey(btnName.Text))
                    {
                        var facws = facw.Facws[btnName.Text];
                        if (facws.Count > 0)
                        {
                            var father = _tabButtons.LastOrDefault();
                            for (var j = 0; j < facws.Count; j++)
                            {
                                var item = facws[j];
                                if (false == CheckColumnHeader(item, out var cols))
                                {
                                    continue;
                                }
                                var btn = new Button();
                                btn.FlatStyle = FlatStyle.Flat;
                                btn.FlatAppearance.BorderSize = 0;
                                btn.TextAlign = ContentAlignment.MiddleCenter;
                                btn.Dock = DockStyle.Bottom;
                                btn.BackColor = _colorInactiveBg;

                                btn.Width = father.Width;
                                btn.Top = father.Top + father.Height;
                                btn.Height = _tabMinHeight;
                                btn.Tag = _tabButtons.Count;          // 存储tab项的索引
                                btn.Text = item.name; // 设置初始文本
                                btn.TabStop = false; // 设置按钮不可获得焦点
                                btn.Click += TabButton_Click;
                                btn.Paint += TabButton_Paint;
                                _panelTabContent.Controls.Add(btn);
                                _tabButtons.Add(btn);
                                var contentPanel = new Panel();
                                this.spreadsheetControl1.Dock = DockStyle.Fill;
                                contentPanel.Controls.Add(this.spreadsheetControl1);
                                this.panelTabContent.Controls.Add(contentPanel);
                                _contentPanels.Add(contentPanel);
                                father = btn;
                                item.Href = cols <= 0 ? (item.Serial - 1).ToString() : index_to_excel_col(cols);
                            }
                        }
                    }
                }
            }
            if (UseFaAndOption)
            {
                ExcelFaConfigHelper excelFaConfig;
                try
                {
                    excelFaConfig = JsonConvert.DeserializeObject<ExcelFaConfigHelper>(File.ReadAllText(configFile));
                }
                catch (Exception ex)
                {
                    var exception = ex;
                    MessageBox.Show(exception.Message, Global.Instance.GetProductName());
                    Close();
                    return;
                }
                this._excelFaConfig = excelFaConfig;
                InitMacthMatchModels();
                InitFas(_excelFaConfig, defaultFa);
                InitColunmHiddenIndex();
                BuildOptionGroups(new List<OptionControlItem>
                {
                    new OptionControlItem("xjfbfxxm", IdentHeadCheckBox),
                    new OptionControlItem("sbyj", IdentBasisCheckBox),
                    new OptionControlItem("cl", FinalMaterialPriceCheckBox),
                    new OptionControlItem("jx", FinalMachinePriceCheckBox),
                    new OptionControlItem("sl", IdentFirstColCheckBox),
                    new OptionControlItem("xh", IdentSecondColCheckBox),
                    new OptionControlItem("dw", IdentGCNameCheckBox),
                    new OptionControlItem("filterCon", AutoIdentCheckBox),
                    new OptionControlItem("previewAllDE", previewAllDE),
                    new OptionControlItem("previewAllTN", previewAllTN),
                    new OptionControlItem("toggleJsyGF", toggleJsyGF),
                    new OptionControlItem("toggleSGDW", toggleSGDW),
                    new OptionControlItem("headRowCount", headRowCount)
                });
                var folderPath = Application.StartupPath + "\\User\\" + Global.Instance.AppInfo.i_systemname +
                                 "\\CAPINDEXPATH.DAT";
                if (File.Exists(folderPath))
                {
                    try
                    {
                        this.SheetNameAndDxdw =
                            JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(folderPath)) ??
                            new Dictionary<string, string>();
                    }
                    catch (JsonException)
                    {
                        this.SheetNameAndDxdw = new Dictionary<string, string>();
                    }
                }
                else
                {
                    this.SheetNameAndDxdw = new Dictionary<string, string>();
                }
                if (this._excelFaConfig.TabArrInfo.Count > 0)
                {
                    var index = 0;
                    while (index < SheetNames.Count && !new[] {"单项工程", "单位工程", "分部分项"}.Contains(SheetNames[index]))
                    {
                        index++;
                        if (index >= SheetNames.Count)
                        {
                            index = 0;
                            break;
                        }
                    }
                    LoadSheet(this.SheetNames[index]);
                }
                ReSetDxDwNameBySheetName();
                return;
            }
            parka.Parse(new[]
            {
                new OptionItem(IdentHeadCheckBox, "xjfbfxxm", this, true),
                new OptionItem(IdentBasisCheckBox, "sbyj", this, true),
                new OptionItem(FinalMaterialPriceCheckBox, "cl", this, true),
                new OptionItem(FinalMachinePriceCheckBox, "jx", this, true),
                new OptionItem(IdentFirstColCheckBox, "sl", this, true),
                new OptionItem(IdentSecondColCheckBox, "xh", this, true),
                new OptionItem(IdentGCNameCheckBox, "dw", this, true, new dw2(Facw.ZmjzWorkSheetSer)),
                new OptionItem(AutoIdentCheckBox, "filterCon", this, true)
            });
            var shjgff = from p in IdentCheckConfig._identchecks
                        where p.checkname == "识别结果分析"
                        select p;
            func = (from p in shjgff
                    where p.mtarget == ZhuangShiWorkSheetSer.Target
                    select new { p.checkvalue }).FirstOrDefault().checkvalue == true.ToString();
            parka.Parse(new OptionItem(IdentFirstColCheckBox, "sl2", this, true, func), DefaultConsiderTJ);
            _excelFaConfig = ExcelFaConfigHelper.Instance;
            InitFas(_excelFaConfig, defaultFa);
        }

        public void InitFas(object excelFaConfig, string defaultFa = null)
        {
            gbDatas.Visible = false;
            groupBox7.Visible = false;

            cbFa.Visible = true;
            IdentifyConfHelpers idf = new IdentifyConfHelpers();
            idf.LoadIdentfDy();
            //定额取费表排的相对靠前面，有可能将定额取费表默认选中
            FaText = defaultFa ?? "定额规则";
            List<string> FaInfos = ExcelFaConfigHelper.Instance.FaInfo.Select(o => o.Name).ToList();
            for (int i = 0; i < FaInfos.Count; i++)
            {
                if (FaInfos[i] == FaText)
                {
                    //定额取费表存在时 默认选定定额
                    if (idf._Idents.Where(p => p.treeText == FaInfos[i]).FirstOrDefault() != null)
                    {
                        FaText = "定额规则";
                        break;
                    }
                }
            }
        }

        public string FaText
        {
            get
            {
                var cbFaFa = this.cbFa;
                if (cbFaFa == null)
                {
                    return null;
                }
                return cbFaFa.Text;
            }
            set
            {
                var cbFaFa = this.cbFa;
                if (cbFaFa == null)
                {
                    return;
                }
                cbFaFa.Text = value;
            }
        }

        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            var rbt = sender as RadioButton;
            while (rbt.Parent is RadioButton)
            {
                rbt = (rbt.Parent as RadioButton);
            }
            if (rbt.Checked)
            {
                rbTag = rbt.Tag as string;
                var identInfo = (from p in _excelFaConfig.IdentInfo
                                 where p.Name == FindTitle(rbTag, _excelFaConfig.RuleInfo).Identkey
                                 select p).FirstOrDefault();
                if (null != identInfo)
                {
                    if (identInfo.ProjectDxInfo == null || identInfo.ProjectDxInfo.Length <= 0)
                    {
                        IdentDxLabel.Visible = false;
                        cbBDxInfo.Visible = false;
                    }
                    else
                    {
                        string[] projectDxInfo = identInfo.ProjectDxInfo.Split(',');
                        cbBDxInfo.Items.Clear();
                        IdentDxLabel.Visible = true;
                        cbBDxInfo.Visible = true;
                        cbBDxInfo.Items.Clear();
                        for (int i = 0; i < projectDxInfo.Length; i++)
                        {
                            cbBDxInfo.Items.Add(projectDxInfo[i]);
                        }
                        cbBDxInfo.Text = projectDxInfo[0];
                        cbBDxInfo.Refresh();
                    }
                    InitIdentBasis(identInfo.OptionItem);
                }
                else
                {
                    //隐藏显示选项
                    IdentGCLabel.Visible = false;
                    cbBGCInfo.Visible = false;
                    IdentDxLabel.Visible = false;
                    cbBDxInfo.Visible = false;
                    Label_Alert.Visible = false;
                }
            }
            else
            {
                HideViewOptions();
            }
        }

        //设置工程规则ComboBox的items
        private void InitIdentBasis(OptionItem item, int count = 0)
        {
            if (cbBGCInfo.InvokeRequired)
            {
                cbBGCInfo.BeginInvoke(
                    new MethodInvoker(delegate () { InitIdentBasis(item, PTMTHCOUNT.GetValueOrDefault(0)); }));
                return;
            }
            if (item != null &&
                (item.ProjectGCInfo != null && item.ProjectGCInfo.Length > 0 ||
                 (item.IdentGCName || item.GCJL || item.GCJLI || item.GCJLII || item.GCJLIII)))
            {
                var selectOutLine = (from p in _excelFaConfig.RuleInfo
                                     where !string.IsNullOrEmpty(p.RbGroup) && rbTag == p.RbTag
                                     select p).ToList();
                var selectMatchInfos = !selectOutLine.Any() ? null : (
                        from p in _excelFaConfig.MatchInfos
                        where MatchModels != null && string.Compare(selectOutLine[0].RbGroup, p.MatchKey) == 0
                        select p)
                    .ToList();
                var gcJlProject = (selectMatchInfos == null || !selectMatchInfos.Any())
                    ? null
                    : selectMatchInfos[0];
                List<string> optionItem;
                IdentGCLabel.Visible = true;
                cbBGCInfo.Visible = true;
                cbBGCInfo.Items.Clear();
                if (item == null || !item.IdentGCName &&
                                 (!item.GCJL || gcJlProject == null || string.IsNullOrEmpty(gcJlProject.GCMatch)) &&
                                 (!item.GCJLI || gcJlProject == null || string.IsNullOrEmpty(gcJlProject.GCMatchI)) &&
                                 (!item.GCJLII || gcJlProject == null ||
                                  string.IsNullOrEmpty(gcJlProject.GCMatchII)) &&
                                 (!item.GCJLIII || gcJlProject == null ||
                                  string.IsNullOrEmpty(gcJlProject.GCMatchIII)))
                {
                    optionItem = new List<string>((item.ProjectGCInfo ?? string.Empty).Split(' '));
                    for (var i = 0; i < optionItem.Count; i++)
                    {
                        cbBGCInfo.Items.Add(optionItem[i]);
                    }
                }
                else
                {
                    optionItem = new List<string>((item.ProjectGCInfo ?? string.Empty).Split(' '));
                    for (var i = 0; i < optionItem.Count; i++)
                    {
                        cbBGCInfo.Items.Add(optionItem[i]);
                    }
                    if (item.IdentGCName)
                    {
                        List<string> list;
                        if (ActiveSheet != null &&
                            ExcelHelpers.GetUsedRangeRows(ActiveSheet) >= PTMTHCOUNT.GetValueOrDefault(0))
                        {
                            var rowCount = this.PTMTHCOUNT ?? ExcelHelpers.GetUsedRangeRows(ActiveSheet);
                            list = ExcelHelpers.FindVaildValueNoRepeat(ActiveSheet, rowCount);
                        }
                        else
                        {
                            list = new List<string>();
                        }
                        var list2 = list;
                        for (var j = 0; j < list2.Count; j++)
                        {
                            var str = list2[j];
                            cbBGCInfo.Items.Add(str);
                        }
                    }
                    else if (item.GCJL && gcJlProject != null &&
                             !string.IsNullOrEmpty(gcJlProject.GCMatch))
                    {
                        cbBGCInfo.Items.Add(gcJlProject.GCMatch);
                    }
                    else if (item.GCJLI && gcJlProject != null &&
                             !string.IsNullOrEmpty(gcJlProject.GCMatchI))
                    {
                        cbBGCInfo.Items.Add(gcJlProject.GCMatchI);
                    }
                    else if (item.GCJLII && gcJlProject != null &&
                             !string.IsNullOrEmpty(gcJlProject.GCMatchII))
                    {
                        cbBGCInfo.Items.Add(gcJlProject.GCMatchII);
                    }
                    else if (item.GCJLIII && gcJlProject != null &&
                             !string.IsNullOrEmpty(gcJlProject.GCMatchIII))
                    {
                        cbBGCInfo.Items.Add(gcJlProject.GCMatchIII);
                    }
                }
                cbBGCInfo.Text = optionItem[0];
                cbBGCInfo.Refresh();
                HideViewOptions();
                return;
            }
            IdentGCLabel.Visible = false;
            cbBGCInfo.Visible = false;
            cbBDxInfo.Visible = false;//更改方案时 清空，避免未知原因存在
            Label_Alert.Visible = false;
            IdentDxLabel.Visible = false;
        }

        private void HideViewOptions()
        {
            if (null == cbBGCInfo.SelectedItem && cbBGCInfo.Items.Count < 1)
            {
                IdentGCLabel.Visible = false;
                cbBGCInfo.Visible = false;
                Label_Alert.Visible = false;
            }
            if (null == cbBDxInfo.SelectedItem && cbBDxInfo.Items.Count < 1)
            {
                IdentDxLabel.Visible = false;
                cbBDxInfo.Visible = false;
            }
        }

        //保存所有匹配项
        public void InitMacthMatchModels()
        {
            SourceMacthMatchModels.Clear();
            foreach (var item in _excelFaConfig.MatchInfos)
            {
                MatchModel matchModle = new MatchModel()
                {
                    RbTag = item.MatchKey,
                    RbText = item.MatchName,
                };
                matchModle.Container = JsonConvert.DeserializeObject<Dictionary<string, MatchItem>>(item.MatchValue) ?? new Dictionary<string, MatchItem>();
                MatchModel.SortMatchItem(matchModle);
                SourceMacthMatchModels.Add(matchModle);
            }
            MacthMatchModels = (List<MatchModel>)CommonMethodHelper.Instance.Clone(SourceMacthMatchModels);
        }

        //初始化列下拉列表
        private void InitColunmHiddenIndex()
        {
            var multityMatchModels = new List<MatchModel>();
            MacthMatchModels.ForEach(p =>
            {
                if (p.Container.Count > 1)
                {
                    multityMatchModels.Add(p.CloneSingle());
                    p.Container.Where(r => r.Key == Exist).ToList().ForEach(r =>
                    {
                        multityMatchModels.Add(new MatchModel { RbTag = "",IsMultiState=p.IsMultiState, RbText = r.Key, Container = { { r.Key, r.Value } } });
                    });
                }
                else
                {
                    multityMatchModels.Add(p);
                }
            });
            foreach (var cbh in from ctl in Controls.OfType<Panel>().SelectMany(ctl => ctl.Controls.OfType<ComboBox>()) where ctl.Name.StartsWith("cbh") select ctl)
            {
                cbh.DataSource = null;
                cbh.DropDownStyle = ComboBoxStyle.DropDownList;
                multityMatchModels.Insert(0, new MatchModel { RbTag = "", Tag = "", Container = new Dictionary<string, MatchItem>(), RbText = "请选择" });
                cbh.DataSource = multityMatchModels;
                cbh.DisplayMember = "RbText";
                cbh.ValueMember = "Tag";
                cbh.SelectedIndex = 0;
                cbh.SelectedIndexChanged += (ssender, ee) =>
                {
                    ComboBox c = ssender as ComboBox;
                    MatchModel mm = c.SelectedItem as MatchModel;
                    var matchModels = CommonMethodHelper.Instance.Clone(SourceMacthMatchModels) as List<MatchModel>;
                    if (c.Tag == null)
                    {
                        c.Tag = MacthMatchModels.First(p => p.RbText == c.Text).RbTag;
                    }
                    else
                    {
                        RbButton_Click(c, new EventArgs());
                        c.Tag = MacthMatchModels.First(p => p.RbText == c.Text).RbTag;
                    }
                    int colIndex = ExcelHelpers.GetColIndexOfName(h => h.Contains(c.Name.Substring(c.Name.Length - 1, 1)));

                    var flow_panel = this.Controls.OfType<Panel>().FirstOrDefault(p => p.Controls.ContainsKey(mm.RbTag));
                    if (flow_panel == null)
                    {
                        MacthMatchModels.FirstOrDefault(p => p.Container.ContainsKey(mm.Tag.ToString()))?.SetMatchModelOrignValue(mm.RbTag, -1, -1, 0);
                    }
                    else
                    {
                        MatchModel matchModel = flow_panel.Controls.OfType<RadioButton>().First(p => p.Checked).Tag as MatchModel;
                        if (matchModel.IsTitleMatch)
                        {
                            if (!SetMatchModelIndex(MacthMatchModels[colIndex], colIndex, TitleRowIndex))
                                MacthMatchModels[colIndex].SetMatchModelOrignValue(matchModel.RbTag, TitleRowIndex, -1, 0);
                        }
                        else
                        {
                            MacthMatchModels.FirstOrDefault(p => p.Container.ContainsKey(mm.Tag.ToString()))?.SetMatchModelOrignValue(mm.RbTag, -1, -1, 0);
                        }
                    }
                    if (ExcelHelpers.CheckMatchAndClearRepeat(mm, matchModels, ddmatchvalue))
                    {
                        InitMacthMatchModels();
                        ResetMatchModels();
                    }
                };
            }
        }

        public bool UseFaAndOption { get; set; }
        public ExcelFaConfigHelper tempConfig { get; set; }
        public ProgressForm ProgressForm { set; get; }
        public int Progress { set; get; }
        public List<MatchModel> MacthMatchModels { get; set; }
        public List<MatchModel> SourceMacthMatchModels { get; set; } = new List<MatchModel>();
        public string ExcelPath { get; set; }
        public string SheetName { get; set; }
        public List<string> SheetNames { get; set; }
        public Dictionary<string, string> SheetNameAndDxdw = new Dictionary<string, string>();
        public Worksheet ActiveSheet { get; set; }
        private int ActiveSheetRowCount { get; set; }
        private int ActiveSheetColumCount { get; set; }
        private RowExistXhFbryqGznr ExistXhFbryqGznr { get; set; }
        public bool IsClickAutoIdent { get; set; }
        public bool AutoIdent { get; set; }
        public bool TitleIdentShowed { get; set; }
        public bool RowIdentShowed { get; set; }
        public int HiddenIndex { get; set; }
        public string Filter { get; set; }
        private DevWorkBookHelpers _devWorkBookHelpers;
        public ExcelFaConfigHelper _excelFaConfig;
        private Catalogs Cat;

        //打开Excel文件
        public void LoadExcel()
        {
            LoadExcel(ExcelPath, false);
        }
        private void LoadExcel(string filePath, bool skipConfirm = false)
        {
            _devWorkBookHelpers.LoadExcel(filePath, skipConfirm);
        }

        //表名列表列出已载入的各表,选中当前表
        public void LoadSelectSheet()
        {
            ChangingSelectedIndex = true;
            cmbSheetNames.Items.Clear();
            cmbSheetNames.Items.Add("--请选择--");
            SheetNames.ForEach(p => cmbSheetNames.Items.Add(p));
            ChangingSelectedIndex = false;
            cmbSheetNames.SelectedItem = SheetName != null && SheetNames.Contains(SheetName) ? SheetName : "--请选择--";
        }

        private void SetAutoIdent()
        {
            var autoIdent = AutoIdent;
            CxIdentCondition.Instance.AutoIdent = autoIdent;
            CxIdentCondition.Instance.Save();
        }

        private void SetTitleIdent()
        {
            var titleIdentShow = cbIdentTitleShow.Checked;
            TitleIdentShowed = titleIdentShow;
            CxIdentCondition.Instance.TitleIdentShowed = titleIdentShow;
            CxIdentCondition.Instance.Save();
            LoadExcel(ExcelPath, true);
            if (titleIdentShow)
            {
                btnIdentHeader_Click(null, null);
            }
        }

        private void SetRowsIdent()
        {
            var identRowShow = cbIdentRowsShow.Checked;
            RowIdentShowed = identRowShow;
            CxIdentCondition.Instance.IdentRowShowed = identRowShow;
            CxIdentCondition.Instance.Save();
            LoadExcel(ExcelPath, true);
            if (identRowShow)
            {
                btnIdentRows_Click(null, null);
            }
        }

        //识别结果分析参数检测
        private void DoSpecialOperate()
        {
            DoSetRowsIdent();
            if (mCurrentFile != null)
            {
                var specialOperate = new SpecialOperate(ActiveSheet, mCurrentFile, this);
                specialOperate.OperateType = EditorValueChangedOperateType.编辑值改变;
                specialOperate.Operate(ActiveSheet);
            }
        }

        //获取selected radio的Text、Tag
        public Dictionary<string, string> GetRadioButtonDatas()
        {
            Dictionary<string, string> radioDatas = new Dictionary<string, string>();
            var matchInfos = _excelFaConfig.MatchInfos;
            string columnViewIndent = "识别视图";
            string ident = rbtnRadio1.Text == columnViewIndent ? "2" : "1";
            foreach (System.Windows.Forms.Control ctl in flowLayoutPanelIdents.Controls)
            {
                CustomControl control = ctl as CustomControl;
                if (control.Visible)
                {
                    foreach (System.Windows.Forms.Control ct in control.flowLayoutPanelIdent.Controls)
                    {
                        MatchModel matchModel;
                        RadioButton rb = ct as RadioButton;
                        if (rb.Checked)
                        {
                            matchModel = rb.Tag as MatchModel;
                            string columnIndex = rb.Parent.Name.Replace("paner", "");

                            var tag = "";
                            string cbColumnIndex = "";
                            if (rb.Text == "预览增补定额子目")
                            {
                                cbColumnIndex = "";
                            }
                            else
                            {
                                switch (columnIndex)
                                {
                                    case "1":
                                        cbColumnIndex = "1";
                                        break;
                                    case "2":
                                        cbColumnIndex = "f";
                                        break;
                                    default:
                                        cbColumnIndex = this.Controls.OfType<Panel>().FirstOrDefault(p => p.Name == "paneh" + int.Parse(columnIndex) / 3).Name.Replace("paneh", "");
                                        break;
                                }
                            }

                            ComboBox cb = this.Controls.Find("cbh" + cbColumnIndex, true)[0] as ComboBox;
                            if (cb != null)
                            {
                                matchModel = cb.SelectedItem as MatchModel;
                                if (matchModel.Container.Values.FirstOrDefault(t => t.PropertyClassification == 2) != null)
                                {
                                    tag = matchModel.Container.Keys.FirstOrDefault(t => matchModel.Container[t].PropertyClassification == 2);
                                }
                                else
                                {
                                    tag = matchModel.Tag.ToString();
                                }
                            }
                            radioDatas[rb.Text] = tag;
                        }
                    }
                }
            }

            return radioDatas;
        }

        public Dictionary<string, object> GetConfig()
        {
            Dictionary<string, object> config = new Dictionary<string, object>();

            //识别表头
            TryAdd(config, "identHead", IdentHeadCheckBox.Checked);
            TryAdd(config, "headRowCount", headRowCount.Text); //表头行数

            //识别基准
            TryAdd(config, "identBasis", IdentBasisCheckBox.Checked);
            string basisType = "1";
            string radioValue = "";
            string chooseValue = "";

            TryAdd(config, "basisType", basisType);
            TryAdd(config, "radioValue", radioValue);
            TryAdd(config, "chooseValue", chooseValue);

            //取定价
            TryAdd(config, "finalMaterialPrice", FinalMaterialPriceCheckBox.Checked);
            TryAdd(config, "finalMachinePrice", FinalMachinePriceCheckBox.Checked);
            TryAdd(config, "isCalcBylabourPrice", IsCalcBylabourPriceCheckBox.Checked); //人工费取定不更新

            TryAdd(config, "identFirstCol", IdentFirstColCheckBox.Checked);
            //其他列
            TryAdd(config, "identSecondCol", IdentSecondColCheckBox.Checked);
            //工程名称
            TryAdd(config, "identGCName", IdentGCNameCheckBox.Checked);
            string radios = "";
            if (rbtn定额行集合.Checked)
            {
                radios = "1";
            }
            else if (rbtn清单行集合.Checked)
            {
                radios = "2";
            }
            else if (rbtn工料机输入行集合.Checked)
            {
                radios = "3";
            }
            else if (rbtn补充输入行集合.Checked)
            {
                radios = "4";
            }
            else if (rbtn常用清单算定额.Checked)
            {
                radios = "5";
            }
            TryAdd(config, "identDeRowCollection", radios);

            TryAdd(config, "autoIdent", cbAutoIdent.Checked);
            TryAdd(config, "previewAllDE", previewAllDE.Checked);
            TryAdd(config, "previewAllTN", previewAllTN.Checked);
            TryAdd(config, "toggleSGDW", toggleSGDW.Checked);
            TryAdd(config, "toggleJsyGF", toggleJsyGF.Checked);
            TryAdd(config, "identSourcePrice", cbIdentSourcePrice.Checked);//考虑系数背景源单价
            TryAdd(config, "identSJ", cbIdentSJ.Checked);//考虑系数背景双价
            TryAdd(config, "identNumber", cbIdentNumber.Checked);//考虑系数背景工程量
            TryAdd(config, "identCompleteItem", cbIdentCompleteItem.Checked);//考虑系数背景完全相同项目
            TryAdd(config, "identOutlay", cbIdentOutlay.Checked);//考虑系数背景考虑人材机系数
            config["F1"] = this.cbFa.Text;
            return config;
        }

        private bool TryAdd(Dictionary<string, object> dic, string key, object value)
        {
            if (dic.ContainsKey(key))
            {
                dic[key] = value;
                return true;
            }
            else
            {
                dic.Add(key, value);
                return false;
            }
        }

        private string ToStr(object obj)
        {
            var result = "";
            if (obj != null)
            {
                result = obj.ToString();
            }
            return result;
        }

        private T GetXmlValue<T>(object dy, string key)
        {
            return RaldaZa.QD2013.Model.CxUtils.GetValueFromDy(dy, key, (T)CommonMethodHelper.Instance.SetNullToDefault(typeof(T)));
        }

        private void btnAutoIdent_Click(object sender, EventArgs e)
        {
            if (MacthMatchModels == null)
            {
                MessageBox.Show("请先加载Excel表");
                return;
            }
            var flag = new YIdenTify(IsAutoed).AutoIdent(ActiveSheet, false);
            IsAutoed = true;
            DoSetRowsIdent();
        }

        private void btnIdentHeader_Click(object sender, EventArgs e)
        {
            var identHeadCheckBoxChecked = IdentHeadCheckBox.Checked;
            var identHeader = new IdentHeader(ActiveSheet, this, skipConfirm, identHeadCheckBoxChecked, 0)
            {
                OperateType = EditorValueChangedOperateType.编辑值改变
            };
            identHeader.Operate(ActiveSheet);
        }

        private void btnIdentRows_Click(object sender, EventArgs e)
        {
            try
            {
                var dando = new DevAndoHelpers(spreadsheetControl1);
                dando.BeginHandle();
                DoSetRowsIdent();
                dando.EndHandle();
            }
            catch (Exception ex)
            {
                ShowMessageBox(ex.Message);
            }
        }

        private void DoSetRowsIdent()
        {
            var autoIdentChecked = cbAutoIdent.Checked;
            new IdentRow(ActiveSheet, this, autoIdentChecked, skipConfirm).Operate(ActiveSheet);
        }

        private void UnidentifiedRows()
        {
            lbUnidentified.Items.Clear();
            _filepath = ExcelPath;
            var unidentified = Breeze.DataCore.DBOffice.Default.Table<XMTEMP>();
            unidentified.RemoveAll(o => o.idpath == _filepath);
            int num1;
            if (lbUnidentified.HorizontalExtent < 200)
            {
                num1 = 200;
            }
            else
            {
                num1 = lbUnidentified.HorizontalExtent;
            }
            lbUnidentified.HorizontalExtent = num1;
            for (int i = 0, num = 1; i < ActiveSheet.GetUsedRange().RowCount; i++)
            {
                if (ActiveSheet.GetUsedRange()[0, 0].RowIndex != ActiveSheet.GetUsedRange().TopRowIndex)
                {
                    break;
                }
                Cell cell = ActiveSheet.GetUsedRange()[i, 0];
                var hasIdent = cell.GetVaueStartHasIdent();
                num++;
                bool shouldAdd = string.IsNullOrEmpty(hasIdent) || hasIdent == InvalidDataIdent || hasIdent == ContinueIdent;
                if (!shouldAdd) { continue; }
                lbUnidentified.Items.Add(string.Format("第{0}行   {1}", num, ActiveSheet.Cells[i, 0].Value));
                unidentified.Add(new XMTEMP { serialnum = num, displayname = ActiveSheet.Cells[i, 1].GetText(), idpath = _filepath });
            }
            usdLabel.Visible = lbUnidentified.Items.Count > 0;
        }

        private void lbUnidentified_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            Graphics graphics = e.Graphics;
            string s = "";
            Brush brush;
            if (e.Index >= 0)
            {
                s = ((ListBox)sender).Items[e.Index].ToString();
                // 画线
                graphics.DrawLine(new Pen(Color.LightGray, 0.5f), new Point(e.Bounds.Left, e.Bounds.Bottom - 1), new Point(e.Bounds.Right, e.Bounds.Bottom - 1));
            }
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                brush = Brushes.Azure;
            }
            else
            {
                brush = Brushes.Black;
            }

            float nx = (float)(e.Bounds.Left);
            float ny = (float)(e.Bounds.Top + (e.Bounds.Height - 13) / 2);
            graphics.DrawString(s, e.Font, brush, nx, ny);
        }

        //未识别行定位
        private void lbUnidentified_SelectedIndexChanged(object sender, EventArgs e)
        {
            var listbox = lbUnidentified;
            var sItem = listbox.SelectedItem as string;
            if (string.IsNullOrEmpty(sItem))
            {
                return;
            }
            var index = listbox.BeginInvoke(new Action(delegate ()
            {
                var s = listbox.SelectedItem as string;
                var num = -1;

                Regex regex = new Regex(@"([0-9]+)(\s+)?(.*)");
                Match result = regex.Match(s);
                if (result.Groups.Count > 1)
                {
                    System.Threading.Tasks.Task.Factory.StartNew(delegate ()
                    {
                        int.TryParse(result.Groups[1].Value, out num);
                        if (num < 0)
                        {
                            return;
                        }
                        Regex regex2 = new Regex(@"(.*?)(\s+)(.*)", RegexOptions.IgnoreCase);
                        var value = result.Groups[result.Groups.Count - 1].Value;
                        string match = regex2.Match(value) == null ? value : regex2.Match(value).Groups[regex2.Match(value).Groups.Count - 1].Value;
                        ActiveSheet.Workbook.SuspendChangedEvent();
                        ActiveSheet.SelectionFillColor = Color.White;
                        var autofilter = ActiveSheet.AutoFilter;
                        if (ActiveSheet.AutoFilter.Enabled == false)
                        {
                            ActiveSheet.AutoFilter.Enabled = true;
                            ActiveSheet.AutoFilter.Apply();
                        }
                        autofilter.Columns[0].Clear();
                        autofilter.Columns[0].AddValueFilterItem(match);
                        autofilter.Apply();
                        ActiveSheet.SelectionFont.Color = Color.Green;
                        num--;
                        this.BeginInvoke(new Action(() =>
                        {
                            ActiveSheet.ScrollTo(Math.Max(num, 0), 0);
                            ActiveSheet.Workbook.ResumeChangedEvent();
                        }));
                    }, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                }
                else
                {
                    regex = new Regex(@"(.*)(\s+)?(.*)");
                    var value = result.Groups[result.Groups.Count - 1].Value;
                    string match = regex.Match(value) == null ? value : regex.Match(value).Groups[regex.Match(value).Groups.Count - 1].Value;

                    ActiveSheet.SelectionFillColor = Color.White;
                    var autofilter = ActiveSheet.AutoFilter;
                    if (ActiveSheet.AutoFilter.Enabled == false)
                    {
                        ActiveSheet.AutoFilter.Enabled = true;
                        ActiveSheet.AutoFilter.Apply();
                    }
                    autofilter.Columns[0].Clear();
                    autofilter.Columns[0].AddValueFilterItem(match);
                    autofilter.Apply();
                    ActiveSheet.ScrollTo(Math.Max(listbox.SelectedIndex, 0), 0);
                    ActiveSheet.SelectionFont.Color = Color.Green;
                }
            }));
            return;
        }

        private void spreadsheetControl1_CellValueChanged(object sender, SpreadsheetCellEventArgs e)
        {
            UnidentifiedRows();

            DealExpression(e, ActiveSheet);
        }

        private void spreadsheetControl1_MouseClick(object sender, MouseEventArgs e)
        {
            var htInfo = spreadsheetControl1.ActiveWorksheet.ActiveView.GetHitInfo(new Point(e.X, e.Y));
            SetCurlCell();
            if (cbIndicatorsRemate.Checked)
            {
                if (htInfo.ViewInfo != null)
                {
                    CommonMethodHelper.Instance.CalculateCbzbStatisticalValue(spreadsheetControl1, htInfo.ViewInfo.CellValue);
                }
            }
        }

        private void spreadsheetControl1_CellBeginEdit(object sender, SpreadsheetCellCancelEventArgs e)
        {
            ChangeColumnIndex = e.CellPosition.ColumnIndex;
            ChangeRowIndex = e.CellPosition.RowIndex;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (SheetNames.Count > 4)
                {
                    var pageText = "分部分项";
                    var tabText = _tabTexts[_selectedTabIndex];
                    if (tabText == "综合单价" || tabText == "取费表")
                    {
                        pageText = tabText;
                    }
                    if(tabText == "分部分项清单")
                    {
                        pageText = "分部分项";
                    }
                    if (pageText == PageText)
                    {
                        CustomControl.OperaPage = PageText;
                    }
                }
                else
                {
                    var pageText = "分部分项";
                    var tabText = SheetNames[0];
                    if (tabText == "综合单价" || tabText == "取费表")
                    {
                        pageText = tabText;
                    }
                    if (tabText == "分部分项清单")
                    {
                        pageText = "分部分项";
                    }
                    if (pageText == PageText)
                    {
                        CustomControl.OperaPage = PageText;
                    }
                }
                foreach (var k in CxTemporaryData.Instance.Data.Keys)
                {
                    MethodHelper.SetRGJXCLturn(null, k);
                }
                ActiveSheet.DeleteRows(0,this.headRowCount.Text.Convert2Int().GetValueOrDefaultEx(0));
                var autoIdentChecked = cbAutoIdent.Checked;
                if (autoIdentChecked == false)
                {
                    new IdentRow(ActiveSheet, this, false, skipConfirm).Operate(ActiveSheet);
                }
                UnidentifiedRows();
                var cachepath = Path.Combine(ExcelHelpers.GetDxdwdtDir(), Path.GetFileNameWithoutExtension(spreadsheetControl1.Selection.Worksheet.Name) + ".xlsx");
                spreadsheetControl1.SaveDocument(ExcelHelpers.FormatfilePath(cachepath), DocumentFormat.Xlsx);
                spreadsheetControl1.SaveDocument(ExcelHelpers.FormatfilePath(cachepath.Replace(".xlsx", "")), DocumentFormat.OpenXml);
                var IndexPath = Path.Combine(Application.StartupPath, "User", Global.Instance.AppInfo.i_systemname);
                var folderPath = IndexPath + "\\CAPINDEXPATH.DAT";

                var fileName = Path.GetFileNameWithoutExtension(this.ExcelPath) + ".xlsx";
                if (!this.SheetNameAndDxdw.ContainsKey(fileName))
                {
                    this.SheetNameAndDxdw.Add(fileName, string.Empty);
                }

                if (!Directory.Exists(IndexPath))
                {
                    Directory.CreateDirectory(IndexPath);
                }

                File.WriteAllText(folderPath, JsonConvert.SerializeObject(this.SheetNameAndDxdw));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Global.Instance.GetProductName());
                return;
            }
            Close();
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOpenExcelFile_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "Excel文件(*.xls;*.xlsx)|*.xls;*.xlsx", Title = "打开Excel文件" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SetExcelPath(dialog.FileName);
                    //新表的选项卡
                    panelTabContainer.Controls.Remove(_panelTabContent);
                    panelTabContent.Controls.Clear();
                    _tabButtons.Clear();
                    _contentPanels.Clear();
                    _selectedTabIndex = 0;
                    InitTabControl();
                }
            }
        }

        private void SetExcelPath(string filename, bool skipConfirm = false)
        {
            ExcelPath = filename;
            LoadExcel(ExcelPath, skipConfirm);
            LoadSelectSheet();
        }


        private void cmbSheetName_SelectedValueChanged(object sender, EventArgs e)
        {
            if (ChangingSelectedIndex)
            {
                return;
            }
            if (cmbSheetNames.SelectedItem == null || "--请选择--" == cmbSheetNames.SelectedItem.ToString())
            {
                ActiveSheet = null;
            }
            else
            {
                ActiveSheet = spreadsheetControl1.Document.Worksheets[cmbSheetNames.Text];
                spreadsheetControl1.Document.Worksheets.ActiveWorksheet = ActiveSheet;
                SheetName = cmbSheetNames.Text;
            }
        }

        //载入sheetlist
        private List<string> BuildSheetList()
        {
            List<string> result;
            if (ActiveSheet == null)
            {
                result = (from p in SheetNames
                          where "分部分项" == p || "单项工程" == p || "单位工程" == p
                          select p).ToList<string>();
            }
            else
            {
                result = (from p in SheetNames
                          where "分部分项" == p || "单项工程" == p || "单位工程" == p
                          select p).ToList<string>();
            }
            return result;
        }

        private void cbAutoIdent_CheckedChanged(object sender, EventArgs e)
        {
            SetAutoIdent();
            if (cbAutoIdent.Checked)
            {
                cbAutoIdent.Checked = true;
            }
            else
            {
                cbAutoIdent.Checked = false;
            }
        }

        private void cbFa_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbFa.SelectedIndex > 0)
            {
                cbAutoIdent.Checked = true;
            }
            if (this.cbFa.SelectedIndex <= 0)
            {
                gbDatas.Visible = false;
                return;
            }
        }

        private void btnDetailFuncExplain_Click(object sender, EventArgs e)
        {
            string fileName = @"附件.docx";
            string assembelyPath = Global.Instance.AssemblyPath;
            Process.Start(assembelyPath + "\\" + fileName);
        }


        private void spreadsheetControl1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            var htInfo = spreadsheetControl1.ActiveWorksheet.ActiveView.GetHitInfo(new Point(e.Point.X, e.Point.Y));
            if (htInfo.Column != null)
            {
                // Hide the Column Popup menu.
                e.Menu = null;
            }
            else if (htInfo.ViewInfo != null)
            {

                Cell xuanzhongdeFirstCell = this.ActiveSheet.Selection.FirstOrDefault(p => ((p as Cell).Fill.BackgroundColor.R == 255 && (p as Cell).Fill.BackgroundColor.G == 255 && (p as Cell).Fill.BackgroundColor.B == 153) == false);
                Cell xuanzhongdeLastCell = this.ActiveSheet.Selection.LastOrDefault(p => ((p as Cell).Fill.BackgroundColor.R == 255 && (p as Cell).Fill.BackgroundColor.G == 255 && (p as Cell).Fill.BackgroundColor.B == 153) == false);
                if (xuanzhongdeFirstCell != null)
                {

                    var range = this.ActiveSheet.Workbook.Worksheets.ActiveWorksheet.Selection;
                    switch (htInfo.ViewInfo.Index)
                    {
                        case 3:
                            e.Menu.ShowPopup(new Point { X = htInfo.ViewInfo.Bounds.Left + 32, Y = htInfo.ViewInfo.Bounds.Bottom + 2 });
                            break;
                        case 2:
                            e.Menu.ShowPopup(new Point { X = htInfo.ViewInfo.Bounds.Left + 3, Y = htInfo.ViewInfo.Bounds.Bottom + 2 });
                            break;
                        default:
                            e.Menu.ShowPopup(new Point { X = htInfo.ViewInfo.Bounds.Left + 2, Y = htInfo.ViewInfo.Bounds.Bottom - 2 });
                            break;
                    }
                    foreach (var p in range.EnumerateCells(new CellRange(ActiveSheet, xuanzhongdeFirstCell.RowIndex, 0, xuanzhongdeLastCell.RowIndex, 0), true))
                    {
                        if (ActiveView.ConvertLogicalToPixels(ActiveSheet.Rows[p.RowIndex].HeightInTwips, DevExpress.Utils.Drawing.DpiScaleType.Vertical) < 15)
                        {
                            if (ActiveSheet.Rows[p.RowIndex].VisibleIndex > 5)
                            {
                                ActiveSheet.Rows[p.RowIndex].HeightInTwips = 276;
                            }
                        }
                    }

                }

                Cell curCell = htInfo.ViewInfo.CellValue;
                bool mInIndicatorsRemate = false;
                if (cbIndicatorsRemate.Checked)
                {
                    if (htInfo.ViewInfo != null)
                    {
                        this.contextCopy.Visible = true;
                        this.ToolStripSeparator16.Visible = true;
                        this.contextGsd.Visible = true;
                        this.contextFzy.Visible = true;
                        this.contextLzy.Visible = true;
                        this.contextKss.Visible = true;
                        this.ToolStripSeparator18.Visible = true;
                        this.contextToDB.Visible = true;
                        this.ToolStripSeparator19.Visible = true;
                        this.contextXchFzy.Visible = true;
                        this.contextXchLzy.Visible = true;
                        this.cbLocGcliByJjg.Visible = true;

                        spreadsheetControl1.ActiveWorksheet.Selection.Clear();
                        curCell = htInfo.ViewInfo.CellValue;
                        var cbzbRect = CommonMethodHelper.Instance.GetDataBase(curCell);

                        spreadsheetControl1.ActiveWorksheet.Selection.Clear();
                        CommonMethodHelper.Instance.CalculateCbzbStatisticalValue(spreadsheetControl1, curCell);
                        spreadsheetControl1.Focus();
                        mInIndicatorsRemate = true;

                        if (ZbFlag)
                        {
                            //成本指标启动时  取编码 ，直接查询指标库
                            if (CommonMethodHelper.Instance.UpdateCbzbqdbm())
                            {
                                UpdateCBZBValue(curCell);
                            }
                        }

                        if (_zbDialog != null)
                        {
                            _zbDialog.Close();
                            _zbDialog = null;
                        }
                        if (cbIndicatorsRelatedShow.Checked)
                        {
#if STANDARD

                            string xzpath = Path.Combine(Global.Instance.AppInfo.strApplicationPath,"Document" );

#else
                            string xzpath = Path.Combine(Global.Instance.AppInfo.strApplicationPath, "Document", "成本指标");
#endif
                            if (Directory.Exists(xzpath) == false)
                            {
                                Directory.CreateDirectory(xzpath);
                            }
                            _zbDialog = new IndicatorsRelatedViewer(xzpath);
                            var zb = _zbDialog as IndicatorsRelatedViewer;
                            curCell = htInfo.ViewInfo.CellValue;
                            string v1 = string.Empty;
                            Cell valCell = curCell.GetValEntry();
                            if (valCell != null)
                            {
                                v1 = CommonMethodHelper.Instance.UseGzOrTz(valCell.Value.ToString().Replace(" ", ""));
                            }
                            var range = ExcelHelpers.GetMergedRange(ActiveSheet, curCell.RowIndex, 0);
                            var v2 = "";
                            if (range.Height > range.Width)
                            {
                                var fristCol = ActiveSheet.Rows[range.TopRowIndex].GetEnumerable().ToList().FindLast(p => p.Value.IsEmpty == false && p.Value.IsText && !string.IsNullOrEmpty(p.Value.TextValue));
                                v2 = fristCol != null ? CommonMethodHelper.Instance.UseGzOrTz(fristCol.Value.ToString().Replace(" ", "")) : string.Empty; ;
                            }
                            string str8 = CommonMethodHelper.Instance.UseGzOrTz(ActiveSheet.Rows[ActiveSheet.Selection.LastCell.RowIndex][1].GetText().Replace(" ", ""));
                            zb.SetIndexDatail(v2, v1, v2, ActiveSheet.Rows[ActiveSheet.Selection.LastCell.RowIndex][2].GetText().Replace(" ", ""), str8);
                            zb.ShowInTaskbar = true;
                            zb.Opacity = 100;
                            zb.Show();
                        }
                    }
                }

                if (mInIndicatorsRemate)
                {
                    e.Menu = popupMenu4;
                }
                else
                {
                    Range orRange = ActiveSheet.Rows[curCell.RowIndex];
                    var matchings = ActiveSheet.Rows[orRange.TopRowIndex].Items.Where(h => h.Value.IsText && "名称/部位/内容/项目特征/类型".Split('/').Contains(h.Value.TextValue));
                    cmvSd.Visible = orRange.EndColumnIndex <= 12;

                    if (curCell.Merged != null)
                    {
                        if (Path.GetExtension(sourceFile).ToLower() == ".xlsx")
                        {
                            autoCjcx.Visible = true;
                        }
                        else
                        {
                            autoCjcx.Visible = false;
                        }
                        contextFzy.Visible = true;
                        contextLzy.Visible = true;
                        contextLzyValue.Visible = true;
                        contextFzyValue.Visible = true;
                        cmvSd.Visible = false;
                        cmsSplit.Visible = false;
                        cmsInsert.Visible = false;
                        cmsInsertMx.Visible = false;
                    }
                    else
                    {
                        cmvSd.Visible = true;
                        cmsInsertMx.Visible = true;
                        cmsInsert.Visible = true;
                    }

                    if (mergedCell.Visible == false && curCell != null && matchings.Count()<2)
                    {
                        bool flag1 =true;
                        bool flag2 = true;
                        if (curCell.Worksheet.Name == "措施项目清单")
                        {
                            flag1 = xmflag;
                            flag2 = fbgczflag;
                        }
                        else
                        {
                            //分部小计标识取对应的matchModel状态
                            if (this.MacthMatchModels.FirstOrDefault(p => p.RbTag == "qdfj1") != null)
                            {
                                flag1 = this.MacthMatchModels.FirstOrDefault(p => p.RbText == "项目名称").Container.Count <= 0;
                                flag2 = this.MacthMatchModels.FirstOrDefault(p => p.RbTag == "qdfj1").Container.Count <= 0;
                            }
                        }
                        
                        if (orRange.BottomRowIndex>orRange.TopRowIndex ||  (flag1&&flag2) )
                        {
                            e.Menu = popupMenu4;
                        }
                        else
                        {
                            e.Menu = popupMenu3;
                        }
                    }
                    else
                    {
                        if (curCell != null)
                        {
                            e.Menu = popupMenu3;
                            if (mergedCell.Visible)
                                mergedCell.Caption = curCell.Merged == null ? "合区域" : "消合区域";
                        }
                        else
                        {
                            e.Menu = popupMenu4;
                        }
                    }
                    foreach (object obj2 in (((IEnumerable)this.popupMenu3.ItemLinks)))
                    {
                        BarItemLink item = obj2 as BarItemLink;
                        ChangeItemEnable(item);
                    }
                }
            }
        }

        private void CancelLocateRowColor()
        {
            if (ActiveSheet != null && ActiveSheet.GetExists())
            {
                var rg = ActiveSheet.GetUsedRange();
                var ninRang = ActiveSheet.Range.FromLTRB(rg.TopRowIndex, 3, rg.BottomRowIndex + 500, 10).FormulaArray.Where(p => p.Value != null).ToList();
                ninRang.ForEach(r =>
                {
                    Cell cell = ActiveSheet[r.RowIndex, 3];
                    if (cell.Fill.BackgroundColor.R == 217 && cell.Fill.BackgroundColor.B == 101 && cell.Fill.BackgroundColor.G == 161)
                    {
                        ActiveSheet.Rows[cell.RowIndex].GetEnumerable().ToList().ForEach(rr =>
                        {
                            rr.Fill.BackgroundColor = System.Drawing.Color.White;
                        });
                    }
                });
            }
        }

        private void spreadsheetControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4)
            {
                if (null != spreadsheetControl1.ActiveWorksheet)
                {
                    spreadsheetControl1.ActiveWorksheet.Selection.Clear();
                }
            }
        }
        private void spreadsheetControl1_Enter(object sender, EventArgs e)
        {
            CancelLocateRowColor();
        }

        private void FrmExcelView_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_zbDialog != null)
            {
                _zbDialog.Close();
                _zbDialog = null;
            }
            _devWorkBookHelpers.Dispose();
            if (_form == this)
            {
                _form = null;
            }
        }

        private void tbUnidentifiedFilter_TextChanged(object sender, EventArgs e)
        {
            using (var context = Breeze.DataCore.DBOffice.Default.GetContext())
            {
                string filter2 = tbUnidentifiedFilter.Text.Replace("(", "\"(\"").Replace("（", "(").Replace(")", "\")\"").Replace("）", ")");
                var unidentifiedRows = context.CreateQuery<XMTEMP>()
                    .Where(o => (o.displayname.IndexOf(filter2) != -1 || filter2 == "\"(\"" && o.displayname == "(") && o.idpath == _filepath)
                    .OrderBy(o => o.serialnum).ToList();
                StringBuilder msg = new StringBuilder();
                lbUnidentified.Items.Clear();
                unidentifiedRows.ForEach(o =>
                {
                    msg.Append(string.Format("第{0}行   {1}\r\n\r\n", o.serialnum.ToString(), o.displayname));
                    lbUnidentified.Items.Add(string.Format("第{0}行   {1}", o.serialnum.ToString(), o.displayname));
                });
                if (msg.Length > 1)
                {
                    msg.Remove(msg.Length - 2, 2);
                }
                usdLabel.Visible = lbUnidentified.Items.Count > 0;
            }
        }

        #region 识别窗口的状态与辅助方法
        private string rbTag;
        private List<MatchModel> MacthModels;
        private List<MatchModel> MatchModels;
        private bool skipConfirm;
        private object mCurrentFile;
        private int TitleRowIndex;
        private int? PTMTHCOUNT;
        private const string Exist = "存在";
        private string ddmatchvalue;
        private bool xmflag;
        private bool fbgczflag;
        private string sourceFile = string.Empty;
        private string _filepath;
        private bool ZbFlag;
        private Form _zbDialog;
        private int ChangeRowIndex;
        private int ChangeColumnIndex;
        private bool ChangingSelectedIndex;
        private readonly object DefaultConsiderTJ = false;
        private ExcelSheetData SheetData = new ExcelSheetData();

        /// <summary>打开着的识别窗口</summary>
        internal static FrmExcelView Current { get { return _form; } }

        private WorksheetView ActiveView { get { return ActiveSheet == null ? null : ActiveSheet.ActiveView; } }

        /// <summary>表头行数(表头行数框的值)</summary>
        internal int HeadRowCount
        {
            get { int n; return int.TryParse(headRowCount.Text, out n) && n > 0 ? n : 0; }
            set { headRowCount.Text = value.ToString(); }
        }

        /// <summary>当前表(取费表时)的种类名</summary>
        private class ExcelSheetData
        {
            public Basic CBasicxx = new Basic();
            public class Basic { public KindInfo Kind = new KindInfo(); }
            public class KindInfo { public string name = string.Empty; }
        }

        //取出属于该组的选项(按组内顺序)
        private List<OptionControlItem> TakeGroupItems(OptionGroupDefinition groupDef, List<OptionControlItem> remaining)
        {
            var items = remaining.Where(x => groupDef.Keywords.Contains(x.Name))
                .OrderBy(x => Array.IndexOf(groupDef.Order, x.Name) < 0 ? int.MaxValue : Array.IndexOf(groupDef.Order, x.Name)).ToList();
            items.ForEach(x => remaining.Remove(x));
            return items;
        }

        //一列最多 5 项,多的分到下一列
        private List<List<OptionControlItem>> SplitColumns(List<List<OptionControlItem>> columns)
        {
            const int maxRows = 5;
            var result = new List<List<OptionControlItem>>();
            foreach (var column in columns)
            {
                for (int i = 0; i < column.Count; i += maxRows)
                {
                    result.Add(column.Skip(i).Take(maxRows).ToList());
                }
            }
            return result;
        }

        //一组选项的面板:标题(有时)和竖排的各选项
        private System.Windows.Forms.Control BuildOptionPanel(string caption, List<List<OptionControlItem>> columns)
        {
            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false, Font = OptionFont };
            if (!string.IsNullOrEmpty(caption))
            {
                panel.Name = "gb" + caption;
                panel.Controls.Add(new Label { Text = caption, ForeColor = OptionCaptionColor, AutoSize = true });
            }
            foreach (var item in columns.SelectMany(c => c))
            {
                panel.Controls.Add(item.Item);
            }
            return panel;
        }

        //取费表的费用列须有表头,cols 为其列号(从 1 起)
        private bool CheckColumnHeader(Facw.FacwItem item, out int cols)
        {
            cols = item == null || string.IsNullOrEmpty(item.name) ? 0 : item.Serial;
            return cols > 0;
        }

        //列号(从 1 起)转 Excel 列名:1→A,27→AA
        private static string index_to_excel_col(int index)
        {
            var name = string.Empty;
            while (index > 0)
            {
                index--;
                name = (char)('A' + index % 26) + name;
                index /= 26;
            }
            return name;
        }

        private void RbButton_Click(object sender, EventArgs e)
        {
            var control = sender as System.Windows.Forms.Control;
            if (control != null && control.Tag is string)
            {
                rbTag = (string)control.Tag;
            }
        }

        //匹配模型回到配置中的原样
        private void ResetMatchModels()
        {
            MacthMatchModels = (List<MatchModel>)CommonMethodHelper.Instance.Clone(SourceMacthMatchModels);
            MatchModels = MacthMatchModels;
        }

        //该单选项对应的规则,没有时为空规则
        private ExcelFaConfigHelper.FaRuleInfo FindTitle(string tag, List<ExcelFaConfigHelper.FaRuleInfo> rules)
        {
            return rules.FirstOrDefault(p => p.RbTag == tag) ?? new ExcelFaConfigHelper.FaRuleInfo();
        }

        //记下当前单元格
        private void SetCurlCell()
        {
            var selection = spreadsheetControl1.Selection;
            if (selection == null) return;
            ChangeRowIndex = selection.TopRowIndex;
            ChangeColumnIndex = selection.LeftColumnIndex;
        }

        //表头 rowIndex 行 colIndex 列的标题属于该模型时记下位置
        private bool SetMatchModelIndex(MatchModel model, int colIndex, int rowIndex)
        {
            if (model == null || ActiveSheet == null || colIndex < 0 || rowIndex < 0) return false;
            var title = ActiveSheet[rowIndex, colIndex].GetText().Trim();
            if (!model.Container.Values.Any(m => m.IsMatch(title))) return false;
            model.SetMatchModelOrignValue(model.RbTag, rowIndex, colIndex, 0);
            return true;
        }

        private void ShowMessageBox(string message)
        {
            MessageBox.Show(message, Global.Instance.GetProductName());
        }

        //行标识列以外的单元格改了值时,该行按新值重新识别
        private void DealExpression(SpreadsheetCellEventArgs e, Worksheet sheet)
        {
            if (sheet == null || e.ColumnIndex == 0) return;
            var cell = sheet[e.RowIndex, 0];
            if (cell.GetText().Trim() == HeaderIdent) return;
            cell.Value = IdentRow.IdentOf(sheet, e.RowIndex, sheet.GetUsedRange().RightColumnIndex);
        }

        //成本指标:选中行的统计值
        private void UpdateCBZBValue(Cell cell)
        {
            CommonMethodHelper.Instance.CalculateCbzbStatisticalValue(spreadsheetControl1, cell);
        }

        //菜单项只在有表时可用
        private void ChangeItemEnable(BarItemLink item)
        {
            if (item != null)
            {
                item.Enabled = ActiveSheet != null;
            }
        }

        //未识别行的右键菜单:把选中的行标为 清单/定额/目录/续前项/无效数据
        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var menu = sender as ToolStripMenuItem;
            if (menu == null || ActiveSheet == null || lbUnidentified.SelectedItem == null) return;
            var ident = menu.Text == "清单项" || menu.Text == "定额项" ? menu.Text.TrimEnd('项') : menu.Text;
            var match = Regex.Match(lbUnidentified.SelectedItem.ToString(), @"第(\d+)行");
            if (!match.Success) return;
            int rowIndex = int.Parse(match.Groups[1].Value) - 2;
            if (rowIndex < 0) return;
            ActiveSheet[rowIndex, 0].Value = ident;
            UnidentifiedRows();
        }
        #endregion

        private sealed class OptionControlItem
        {
            public OptionControlItem(string name, System.Windows.Forms.Control control)
            {
                Name = name;
                Item = control;
            }

            public string Name { get; private set; }

            public System.Windows.Forms.Control Item { get; private set; }
        }

        private sealed class OptionGroupDefinition
        {
            public OptionGroupDefinition(string caption, string[] keywords, string[] order, string[][] columns)
            {
                Caption = caption;
                Keywords = keywords;
                Order = order;
                Columns = columns;
            }

            public string Caption { get; private set; }

            public string[] Keywords { get; private set; }

            public string[] Order { get; private set; }

            public string[][] Columns { get; private set; }
        }

        internal class XlsItem
        {
            public string Name { get; set; }

            public int Index { get; set; }
        }
    }
}
