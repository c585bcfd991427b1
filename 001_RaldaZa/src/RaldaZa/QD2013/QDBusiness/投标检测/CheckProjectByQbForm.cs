/*
 * Runs a single-instance WinForms dialog that gathers cost totals from the workspace's active
 * document and lets the user balance a price against a control value through a ratio K.
 * GetInstance hands out the one shared form. On Shown, ReadProjectCalcSetting and GetHJ fill the
 * three value boxes and store the evaluation mode in txtKValue.Tag, which CalcKValue and SetKText
 * later read. The boxes feed each other: CalcMbjValue derives the price as control value times K,
 * and CalcKValue derives K as price over control value. Starting a check packs the settings into
 * an XElement and arms two timers that each run one deferred step, and FormClosing writes the
 * evaluation settings back to a temp XML file.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare;
using RaldaZa.QD2013.QdViewShare.投标检测;
using RaldaZa.QD2013.QdViewShare.投标检测.Base;
using RaldaZa.QD2013.QdViewShare.费用项调整.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TASK = System.Threading.Tasks.Task;
using System.Data;
using System.Runtime.CompilerServices;
using RaldaZa.Framework.Core;
using System.Xml.Linq;
using RaldaZa.QD2013.QDBusiness.投标检测;

namespace RaldaZa.QD2013.QDBusiness.投标检测
{
    public partial class CheckProjectByQbForm : Form
    {
        #region Private type

		/// <summary>
		/// Reads and writes the process-wide FundamentalSetting.targetCalcEngine, so a change here
		/// is seen by every other reader of that setting; the value "NativeEngine" switches
		/// CalcMbjValue, JudgeEqualMbj and the range-setting menu to their alternate paths.
		/// </summary>
		string engineType
		{
			get{ return QDBusiness.FundamentalSetting.targetCalcEngine;}
			set{ QDBusiness.FundamentalSetting.targetCalcEngine = value;}
		}
        #endregion

        #region Private fields

        /// <summary>
        /// 动态实例创建的窗口实例
        /// </summary>
        static CheckProjectByQbForm _CheckProjectByQbForm;

        /// <summary>
        /// 活动窗口
        /// </summary>
        private readonly IDocumentWorkspace workspace;

        /// <summary>
        /// URLs that getUrlList matches against: an exact entry is returned alone, otherwise
        /// entries are compared by their text from the first colon on.
        /// </summary>
        private readonly List<string> lisAllLinkUrl = new List<string>();

        /// <summary>
        /// 清单评审忽略换行符
        /// </summary>
        bool qdEvaluationstr = false;

        /// <summary>
        /// 材料暂估价评审忽略材料类别
        /// </summary>
        bool ZYCLSTB = false;

        /// <summary>
        /// 源造价文件隐藏暂估价列
        /// </summary>
        bool _isKzjFileADWQF = false;

        /// <summary>
        /// 需要处理的文档集合
        /// </summary>
        private string pendingDocuments;

        /// <summary>
        /// 需要处理的文档集合中 包含Url的文档集合
        /// </summary>
        private Regex rgxLocateUrl;

        /// <summary>
        /// 需要修改措施费的文档集合中 分割类似数量单价1#2#3#4#5#6#7#的列的正则表达式
        /// </summary>
        private Regex rgxCorrectUrl;

        /// <summary>
        /// 编辑器字典
        /// </summary>
        private Dictionary<Object, Dictionary<QBContentType, Dictionary<string, LocateCorrect>>> dicCorrected;
       
        /// <summary>
        /// 正在检测的URL
        /// </summary>
        string _toCheckUrl;
		
		/// <summary>
        /// 打开的控制价文件名
        /// </summary>
        string _kzjXmlPath;

        /// <summary>
        /// 异步任务取消对象
        /// </summary>
        private CancellationTokenSource cts;

        /// <summary>
        /// 文档文件帮助类
        /// </summary>
        FilesHelper filesHelper = new FilesHelper();

        /// <summary>
        /// 打开的招标文件名
        /// </summary>
        private string zbFileName;

        /// <summary>
        /// 打开的投标文件名
        /// </summary>
        private string tbFileName;

        /// <summary>
        /// 性能测试文件目录
        /// </summary>
        private string performanceTestDir;

        /// <summary>
        /// 性能测试当前文件名
        /// </summary>
        private string performanceTestFileName;

        /// <summary>
        /// 清单对象
        /// </summary>
        private RaldaZa.QD2013.Model.Document DqDocument;

        /// <summary>
        /// 不可竞争费金额值
        /// </summary>
        decimal _bKJZF;

        /// <summary>
        /// 不可竞争费评审方式
        /// </summary>
        string NonCompeteFeeEvaluationStr;		
		
        #region 费率值

        /// <summary>
        /// 投标方费率下浮幅度
        /// </summary>
        string _fbfxDownText;
        /// <summary>
        /// 投标方费率上浮幅度
        /// </summary>
        string _fbfxUpText;
        /// <summary>
        /// 措施费措施费下浮幅度
        /// </summary>
        string _csfdDownText;
        /// <summary>
        /// 措施费用措施费上浮幅度
        /// </summary>
        string _csfdUpText;
        /// <summary>
        /// 主材暂估价下浮幅度
        /// </summary>
        string _zyclDownText;
        /// <summary>
        /// 主材暂估价上浮幅度
        /// </summary>
        string _zyclUpText;
        #endregion

        #endregion

        #region Init Controls text

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnOpenKzjXML;
        private Label lblKzjValue;
        private TextBox txtKzjValue;
        private GroupBox grpParamSet;
        private OpenFileDialog ofdKzjXml;
        private Panel panel_Wait;
        private Label label_Wait;
        private TextBox txtKValue;
        private Label lblKValue;
        private TextBox txtMbjValue;
        private Label lblMbjValue;
        private Label lblZzjValue;
        private TextBox txtZzjValue;
        private Button btnCheck;
        private Button btnAssessSetting;
        private System.Windows.Forms.Timer timerOnNavigate;
        private ContextMenuStrip contextMenuStrip_EvaluationsSetting;
        private ToolStripMenuItem 不可竞争费评审方式ToolStripMenuItem;
        private ToolStripMenuItem 费率Evaluation;
        private ToolStripMenuItem 金额Evaluation;
        private ToolStripMenuItem 设置控制价主要项目主要材料ToolStripMenuItem;
        private ToolStripMenuItem 主要项目主要材料幅度设置ToolStripMenuItem;
        private ToolStripMenuItem 清单核对忽略换行符ToolStripMenuItem;
        private ToolStripMenuItem 忽略Evaluation;
        private ToolStripMenuItem 不忽略Evaluation;
        private PictureBox pictureBox1;
        private ToolStrip miniToolStrip;
        private GroupBox grpContent;
        private System.Windows.Forms.Timer timerCalcProject;

        #endregion
        #region Custom method

        /// <summary>
        /// 返回惰性实例
        /// </summary>
        /// <param name="workspace">文档工作区实例</param>
        public static CheckProjectByQbForm GetInstance(IDocumentWorkspace workspace)
        {
            // A disposed form can't be shown again, so a closed instance is replaced; while one is
            // alive, the workspace argument of later calls is ignored and the first caller's
            // workspace stays in use.
            if (_CheckProjectByQbForm == null)
                _CheckProjectByQbForm = new CheckProjectByQbForm(workspace);
            else if (_CheckProjectByQbForm.IsDisposed)
                _CheckProjectByQbForm = new CheckProjectByQbForm(workspace);
            return _CheckProjectByQbForm;
        }


        /// <summary>
        /// 销毁窗口实例
        /// </summary>
        public static void CloseInstance()
        {
            // Close raises FormClosing, which is where the static field is reset.
            if (_CheckProjectByQbForm != null)
                _CheckProjectByQbForm.Close();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="workspace">文档工作区</param>
        private CheckProjectByQbForm(IDocumentWorkspace workspace)
        {
            // The workspace is stored first; InitializeComponent must precede Init because Init
            // finds controls by name in this.Controls.
            this.workspace = workspace;
            InitializeComponent();
            this.Init();
            // 控制控件的样式
            UICommonHelp.ControlStyle(panel_Wait, label_Wait, this);
            miniToolStrip.ForeColor = Color.White;
            miniToolStrip.BackColor = UICommonHelp.LabelForeColor;
            grpParamSet.ForeColor = UICommonHelp.LabelForeColor;
            grpContent.ForeColor = UICommonHelp.LabelForeColor;
            this.contextMenuStrip_EvaluationsSetting.BackColor
                = UICommonHelp.LabelForeColor;
            this.contextMenuStrip_EvaluationsSetting.ForeColor = Color.White;


		}
		

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Init()
        {
            // Resource read through ClassReadFile; its XML root holds one child per control, whose
            // name attribute is the control name and whose inner text becomes the caption.
            string initControlsNamespacePath = "ResourcesFiles.Init_控件描述.xml";
            Dictionary<string, string> InitWords = new Dictionary<string, string>();
            #region 赋值描述
            if (initControlsNamespacePath != null)
            {
                //读取文件
                ClassReadFile mClassReadFile = new ClassReadFile();
                string temp;
                mClassReadFile.read_TempFile(initControlsNamespacePath, out temp);
                //解析XML
                XElement Xelement = XElement.Parse(temp);
                //Init store
                foreach (var item in Xelement.Elements())
                {
                    // Dictionary.Add throws on a repeated name and a child without a name
                    // attribute throws NullReferenceException, so every name in the resource must
                    // be present and unique.
                    InitWords.Add(item.Attribute("name").Value, item.Value);
                }
                //Set text
                foreach (var pair in InitWords)
                {
                    // The name prefix picks the target: btn matches Buttons, lbl matches Labels,
                    // frm sets the form caption, any other prefix is ignored. Find searches nested
                    // containers, so a control inside a group box is still reached.
                    if (pair.Key.StartsWith("btn"))
                    {
                        var selects = from cr in this.Controls.Find(pair.Key, true)
                                      where cr is Button
                                      select cr;
                        foreach (Control item in selects)
                        {
                            item.Text = pair.Value;
                        }
                    }
                    if (pair.Key.StartsWith("lbl"))
                    {
                        var selects = from cr in this.Controls.Find(pair.Key, true)
                                      where cr is Label
                                      select cr;
                        foreach (Control item in selects)
                        {
                            item.Text = pair.Value;
                        }
                    }
                    if (pair.Key.StartsWith("frm"))
                    {
                        this.Text = pair.Value;
                    }
                }
            }
            #endregion
		}

		/// <summary>
		/// Copies the caller's evaluation settings into the fields that btnCheck_ClickEvent,
		/// StartCalcProject and the range dialog read; qdevaluationstr sits between tempzycldown
		/// and tempzyclup, so arguments must follow that order.
		/// </summary>
		public void InitSetting(string tempNonCompeteFee, string tempfbfxdown, string tempfbfxup, string tempcsfddown, string tempcsfdup, string tempzycldown, bool qdevaluationstr, string tempzyclup, bool zyclstb)
        {
            //初始化设置
            this.qdEvaluationstr = qdevaluationstr;
            // The two menu items mirror the flag, so exactly one of them shows a check.
            不忽略Evaluation.Checked = !qdEvaluationstr;
            忽略Evaluation.Checked = qdEvaluationstr;
            this.ZYCLSTB = zyclstb;
            this.NonCompeteFeeEvaluationStr = tempNonCompeteFee;
            this._fbfxDownText = tempfbfxdown;
            this._fbfxUpText = tempfbfxup;
            this._csfdDownText = tempcsfddown;
            this._csfdUpText = tempcsfdup;
            this._zyclDownText = tempzycldown;
            this._zyclUpText = tempzyclup;
		}


        /// <summary>
        /// Reports false when no instance exists; a closed but not yet cleared instance reports its
        /// own Visible value.
        /// </summary>
        internal static bool FormVisible()
        {
            if (_CheckProjectByQbForm != null)
                return _CheckProjectByQbForm.Visible;
            else
                return false;
        }


		/// <summary>
		/// Fills the price (Mbj), control value (Zzj) and K boxes from the active document and
		/// stores QianFeeEvaluationString in txtKValue.Tag; CalcKValue and SetKText call
		/// Tag.ToString(), so they depend on this having run. With no usable document it returns
		/// early, changing nothing and keeping the old DqDocument.
		/// </summary>
		public void GetHJ()
        {
	        //写规范文件在前 其意义在评审换行
	        introGD(1);
	        RaldaZa.QD2013.Model.Document document = workspace.Document;
	        if (document == null || !document.CanUse())
	            return;
	        DqDocument = document;
	
	        FyItem fyItem;
	        // KzjFileInAll stored as true selects the whole-project table's 暂估价 row, falling back
	        // to its 设备购置费 row when that row is missing or has no value; otherwise the 设备费 row of
	        // the single-item summary is used.
	        if (document.GetDocumentData("KzjFileInAll") != null && document.GetDocumentData("KzjFileInAll") is bool && (bool)document.GetDocumentData("KzjFileInAll"))
	        {
	            fyItem = GetFyItemByName("建设项目总造价表", "其中：暂估价");
	            if ((fyItem == null) || !(fyItem.Value.HasValue))
	            {
	                fyItem = GetFyItemByName("建设项目总造价表", "其中：设备购置费");
	            }
	        }
	        else
	        {
	            fyItem = GetFyItemByName("单项工程造价汇总表", "设备费");
	
	        }
	        // Sum of DJ × SL × item SL over every 主材 entry; this sum, not the found fee row, is
	        // what fills the price box.
	        double valueOrDefault = GetJgclfHJ(document);
	        // Only whether fyItem exists picks this branch; its Value isn't read. The price is
	        // fixed here and K is left editable, highlighted in yellow.
	        if (fyItem != null)
	        {
	            txtMbjValue.Text = valueOrDefault.ToString("N2", System.Threading.Thread.CurrentThread.CurrentCulture);
	            txtMbjValue.Tag = valueOrDefault.ToString("N2", System.Threading.Thread.CurrentThread.CurrentCulture);
	            txtKzjValue.ReadOnly = true;
	            txtMbjValue.ReadOnly = true;
	            txtKzjValue.BackColor = Color.White;
	            txtMbjValue.BackColor = Color.White;
	            txtKValue.ReadOnly = false;
	            txtKValue.BackColor = Color.Yellow;
	        }
	        else
	        {
	            //计算
	            if (QianFeeEvaluationString == "金额评审" && QianFeeEvaluationStr != "")
	            {
	                // In amount mode with a stored amount, that amount becomes the price, K is
	                // pinned to 1 and locked, and CalcMbjValue rewrites the price as control value
	                // box × 1; the control value box still holds its earlier text at this point,
	                // since it is filled further below.
	                txtMbjValue.Text = QianFeeEvaluationStr;
	                txtMbjValue.Tag = QianFeeEvaluationStr;
	                txtKzjValue.ReadOnly = true;
	                txtMbjValue.ReadOnly = true;
	                txtKzjValue.BackColor = Color.White;
	                txtMbjValue.BackColor = Color.White;
	                txtKValue.Text = "1";
	                txtKValue.ReadOnly = true;
	                txtKValue.BackColor = Color.White;
	                CalcMbjValue();
	            }
	            else
	            {
	                txtMbjValue.Text = valueOrDefault.ToString("N2");
	                txtMbjValue.Tag = valueOrDefault.ToString("N2");
	                txtKzjValue.ReadOnly = true;
	                txtMbjValue.ReadOnly = true;
	                txtKzjValue.BackColor = Color.White;
	                txtMbjValue.BackColor = Color.White;
	                txtKValue.ReadOnly = false;
	                txtKValue.BackColor = Color.Yellow;
	            }
	        }
			
			
	        // Control value total: each item's HLItems of class 主材, or whose class contains 措施项目费,
	        // add DJ × SL × item SL, skipping zero unit prices; e.g. DJ 20 and SL 3 on an item
	        // with SL 2 add 120.
	        double ZYZGJ = 0;
	        foreach (var qdglfbfx in document.GetXmItems(false, true))
	        {
	            // 主材 and 措施项目费 entries count; the other program's markers (16, 15) and cost
	            // check have no counterpart in this model.
	            Func<RaldaZa.QD2013.Model.HLItem, bool> result = q =>
	                "主材".Equals(q.LB) || (q.LB ?? "").Contains("措施项目费");
	            var qdexits = qdglfbfx.HLItems.Where(result);
	            foreach (var qd in qdexits)
	            {
	                if (qd.DJ != 0)
	                {
	                    ZYZGJ += qd.DJ * qd.SL * qdglfbfx.SL;
	                }
	            }
	        }

	        // Every 措施项目费 entry supplied by the employer (甲供) adds its amount here.
	        decimal csxmf = 0;
	        // A second pass adds ZcItems whose class contains 措施项目费, summed as decimal and then
	        // folded into the double total.
	        foreach (var q in document.GetXmItems(false, true))
	        {
	            foreach (var qd in q.ZcItems().Where(uu => (uu.LB ?? "").Contains("措施项目费")))
	            {
	                csxmf += (decimal)(qd.DJ * qd.SL * q.SL);
	            }
	        }
	        ZYZGJ = ZYZGJ + ((double)csxmf);
	        // A zero total falls back to the stored amount in amount mode, else to the 主材 sum used
	        // for the price.
	        if (ZYZGJ != 0.0)
	        {
	            txtZzjValue.Text = ZYZGJ.ToString("N2");
	            txtZzjValue.Tag = ZYZGJ.ToString("N2");
	        }
	        else
	        {
	            if (QianFeeEvaluationString == "金额评审" && QianFeeEvaluationStr != "")
	            {
	                txtZzjValue.Text = QianFeeEvaluationStr;
	                txtZzjValue.Tag = QianFeeEvaluationStr;
	            }
	            else
	            {
	                txtZzjValue.Text = valueOrDefault.ToString("N2");
	                txtZzjValue.Tag = valueOrDefault.ToString("N2");
	
	            }
	        }
			
	        //初始化计算K值
	
	        txtKValue.Text = "";
	        // This runs after the branches above, so the "1" that amount mode put into K is
	        // cleared too, and the mode string is kept in Tag for later reads.
	        txtKValue.Tag = QianFeeEvaluationString;
	    
		
	        if (QianFeeEvaluationString == "费率评审")
	        {
				string result;
				// In rate mode K takes the first two characters of the stored string, or its only
				// character when it is one long; e.g. "8500" gives "85" and "9" gives "9". The
				// price box is then emptied.
				if (QianFeeEvaluationStr.Length >= 2)
				{
					result = QianFeeEvaluationStr.Substring(0, 2);
				}else{
					result = QianFeeEvaluationStr.Substring(0, 1);
				}
				txtKValue.Text = result;
				
	            txtMbjValue.Text = "";
	        }
			
	    }
      
        /// <summary>
        /// 获取分项费用
        /// </summary>
        /// <param name="FyTableName">费用汇总表的名称.</param>
        /// <param name="FyItemName">费用项目的名称.</param>
        /// <returns></returns>
        private FyItem GetFyItemByName(string FyTableName, string FyItemName)
        {
            // Reads every fee row of the active document through ReadQdFy and returns the first
            // whose table and item names both match exactly.
            Document activateDocument = workspace.Document;
            IEnumerable<FyItem> enumerable = from all in ApiManager.QdItemApi.ReadQdFy(activateDocument).ToList<FyItem>()
                                             where (all.FyTableName == FyTableName) && (all.FyItemName == FyItemName)
                                             select all;
            if (enumerable.Count<FyItem>() > 0)
            {
                return enumerable.First<FyItem>();
            }
            FyItem fyItem = null;
            // With no exact match, the whole-project 设备购置费 row can be built when KzjFileInAll is
            // not true, from the Values of every fee item named 设备费; any other unmatched pair
            // returns null.
            if (("建设项目总造价表".Equals(FyTableName) && "其中：设备购置费".Equals(FyItemName)) && !activateDocument.GetDocumentData("KzjFileInAll").Equals(true))
            {
                // The project's 设备费 rows are summed into a row of their own; theirs stay as they are.
                foreach (FyItem fyItem2 in activateDocument.FyItems.Where(f => f.MC == "设备费"))
                {
                    if (fyItem == null)
                    {
                        // The first 设备费 row seeds the new item and later rows add to it, so rows
                        // of 100, 200 and 50 give 350.
                        fyItem = new FyItem { FyTableName = FyTableName, FyItemName = FyItemName, Value = fyItem2.Value };
                    }
                    else if (fyItem2 != null)
                    {
                        fyItem.Value = fyItem.Value.Value + fyItem2.Value.Value;
                    }
                }
            }
            return fyItem;
        }

        /// <summary>
        /// 获取建造设备费所有值的总和
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private double GetJgclfHJ(Document doc)
        {
            // Flattens each item's ZcItems, keeps class exactly 主材 and sums DJ × SL × item SL; a
            // document with no such entries gives 0.
            var joh = (from kkk in doc.GetXmItems(false, true)
                       from qmxrgj in kkk.ZcItems()
                       where qmxrgj.LB == "主材"
                       select qmxrgj.DJ * qmxrgj.SL * kkk.SL).Sum();
            return Convert.ToDouble(joh);
        }

        /// <summary>
        /// 延时刷新 定位效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerOnNavigate_Tick(object sender, System.EventArgs e)
        {
            // Disabling after the refresh turns each Start into one delayed refresh, which
            // SingleOperation and btnCheck_ClickEvent rely on.
            RefreshXmlText();
            timerOnNavigate.Enabled = false;
        }

        /// <summary>
        /// 批量处理，直接处理子项中的urllist，中间不经过批处理程序
        /// </summary>
        /// <param name="UrlList"></param>
        private void BatchOperation(List<string> UrlList)
        {

            // Only the list's first URL is handled; the test compares string values, so a later
            // copy of that same URL is handled again. An empty list does nothing.
            foreach (var url in UrlList)
            {
                //第一个加载，之后加载的url会关联到前一个加载的tab进行展示
                if (UrlList.First() != url)
                    continue;
                string LocCorrInfo = "";
                // Correction text is looked up as dicCorrected[workspace][Qd_xh][url]; a miss at
                // any level leaves it empty.
                if (dicCorrected.ContainsKey(workspace) == true)
                {
                    var documentCorrectInfo = dicCorrected[workspace];
                    if (documentCorrectInfo.ContainsKey(QBContentType.Qd_xh) == true)
                    {
                        var contentCorrectInfo = documentCorrectInfo[QBContentType.Qd_xh];
                        if (contentCorrectInfo.ContainsKey(url))
                        {
                            LocCorrInfo = contentCorrectInfo[url].ExportToCorrectString().Trim();
                        }
                        else LocCorrInfo = "";
                    }
                    else LocCorrInfo = "";
                }
                else LocCorrInfo = "";
                //先设置定位修改状态
                AddCheckUrlCorrectionStateByOpenXmlStr(url, LocCorrInfo);
                SingleOperation(url);
                // The result list takes input only while it lists something.
                Word_chart.Enabled = Word_chart.Items.Count > 0;
            }
        }

        /// <summary>
        /// Selects the result line matching url. A Qd_xh URL that is itself a line gets the equal
        /// line and no refresh is scheduled; in every other case the substring match is selected
        /// and timerOnNavigate schedules RefreshXmlText. For url "Fy:12" with lines "Qd" then "Fy",
        /// "Fy" is selected.
        /// </summary>
        private void SingleOperation(string url)
        {
            // The result list's lines, each the text of one difference; a line is its own tag.
            var lines = Word_chart.Items.Cast<object>().ToList();
            if (lines.Contains(url) && url.StartsWith("Qd_xh"))

            {
                // a is a found flag, set to 1 once an equal line is selected.
                int a = 0;
                foreach (var obj in lines)
                {
                    if (obj == null) //防止异常报错  
                        continue;
                    if (obj.ToString().Equals(url))
                    {
                        Word_chart.SelectedItem = obj;
                        a = 1;
                        break;
                    }
                    else continue;
                }
                if (a == 0)
                {
                    // Fallback: the first line that is a substring of url wins, in list order.
                    object test = lines.Find(c => c != null && url.Contains(c.ToString()));
                    // Find returns null when no line matches, which clears the selection.
                    Word_chart.SelectedItem = test;
                    timerOnNavigate.Start(); //需延时处理，定位过去会引起页面刷新
                }
            }
            else
            {
                // The same substring rule applies here.
                object first = lines.Find(c => c != null && url.Contains(c.ToString()));
                Word_chart.SelectedItem = first;
                timerOnNavigate.Start(); //需延时处理，定位过去会引起页面刷新
            }
        }

        /// <summary>
        /// An exact entry is returned alone. Otherwise, for a url with a colon, entries whose text
        /// from their first colon equals ":" plus the url's second colon-separated part are
        /// collected; e.g. url "A:12" matches entry "B:12" but not "B:12:3", and url "A:12:3" also
        /// compares only "12".
        /// </summary>
        private List<string> getUrlList(string url)
        {
            if (this.lisAllLinkUrl.Contains(url))
            {
                return new List<string>(new string[] { url });
            }
            else
            {
                List<string> ios = new List<string>();
                foreach (var obj in lisAllLinkUrl)
                {
                    if (url.Contains(":"))
                    {
                        if ((":" + url.Split(':')[1]).Equals(obj.Substring(obj.IndexOf(':'))))
                        {
                            ios.Add(obj);
                        }
                    }
                    else if (url.Contains("定额子目材料暂估价")) //同一个定位定到多个地方来            
                    {
                        return (from q in ios
                                where q.Contains(url)
                                select q).ToList();
                    }
                }
                return ios;
            }

        }

        private void btnOpenKzjXML_Click(object sender, System.EventArgs e)
        {
            this.Focus();
            txtKzjValue.Focus();
            // The dialog opens in the folder of the running assembly.
            ofdKzjXml.InitialDirectory = new FileInfo(Assembly.GetExecutingAssembly().Location).Directory.FullName;
            if (ofdKzjXml.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen path is kept in KzjXmlPath; txtKzjValue_MouseLeave resets the box to
                // this value, so text typed into the box doesn't survive.
                KzjXmlPath = ofdKzjXml.FileName;
                txtKzjValue.Text = KzjXmlPath;
            }
        }

        private void SetCalcData()
        {
            // A smaller settings element than btnCheck_ClickEvent builds: K under NonCompeteFee,
            // the six range texts and the file box text.
            CalcJson = new XElement("a"
                        , new XElement("NonCompeteFee", txtKValue.Text)
                        , new XElement("btbffbfx_down", _fbfxDownText)
                        , new XElement("btbffbfx_up", _fbfxUpText)
                        , new XElement("safefee_down", _csfdDownText)
                        , new XElement("safefee_up", _csfdUpText)
                        , new XElement("mainmaterials_down", _zyclDownText)
                        , new XElement("mainmaterials_up", _zyclUpText)
                        , new XElement("kzj", txtKzjValue.Text));
        }


       

        private bool JudgeKzjXml()
        {
            // When the shared zdhxChecked flag is set, this reports false with no message.
            // Otherwise only length is tested: fewer than five characters, e.g. "a.xm", shows a
            // message and fails, while "a.xml" passes whatever it names.
            if (UICommonHelp.zdhxChecked == true)
            {
                return false;
            }
            else
            {
                if (txtKzjValue.Text.Length < 5)
                {
                    UICommonHelp.ShowMsg("源造价文件格式不正确！", "提示 **");
                    return false;
                }
                else return true;
            }
        }

        public string KzjXmlPath
        {
            get { return _kzjXmlPath; }
            set { _kzjXmlPath = value; }
        }


        public bool zbkzjCacheFileRead
        {
            get;
            set;
        }

        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            btnCheck_ClickEvent();
        }


        private void btnCheck_ClickEvent()
        {
            // A new token source per check; ManualCancelPanelRefresh cancels the current one. In
            // the element below, calc_Ejjn comes from GetZLJE and mainmaterials_calc from GetZGJ,
            // and a null GetZGJ result leaves that element empty because XElement ignores null
            // content.
            cts = new System.Threading.CancellationTokenSource();

            // 开始检测
            CalcJson = new XElement("a"
                       , new XElement("calc_Ejjn", GetZLJE(DqDocument).ToString()) //暂列金额暂估价控制价值
                       , new XElement("NonCompeteFee", this.txtKValue.Text.Trim())
                       , new XElement("EvaluationsSetting", NonCompeteFeeEvaluationStr)
                       , new XElement("btbffbfx_down", _fbfxDownText)
                       , new XElement("btbffbfx_up", _fbfxUpText)
                       , new XElement("btbffbfx_calc", 0) // 控制价措施费用费率计算值
                       , new XElement("safefee_down", _csfdDownText)
                       , new XElement("safefee_up", _csfdUpText)
                       , new XElement("safefee_calc", 0) // 控制价措施费费率计算值
                       , new XElement("mainmaterials_down", _zyclDownText)
                       , new XElement("mainmaterials_up", _zyclUpText)
                       , new XElement("mainmaterials_calc", GetZGJ(DqDocument))
                       , new XElement("kzj", txtKzjValue.Text)
                       , new XElement("isKzjFileADWQF", _isKzjFileADWQF)
            );
            // Both timers defer work: timerOnNavigate runs one RefreshXmlText and timerCalcProject
            // one CheckKzjFile(null), each stopping itself after its tick; the settings element is
            // complete before either fires.
            timerOnNavigate.Start();//延时执行，定位创建位置
            StartPanelRefresh();
            EndPanelRefresh();
            GC.Collect();

            timerCalcProject.Start(); //延时执行，打开计算进度窗口
        }

        private static void GetTimeConsuming(ref DateTime startT, string processName)
        {
        }

        private void StartPanelRefresh()
        {
            // The button doubles as cancel while a check runs; CancelPanelRefresh restores the
            // start caption.
            btnCheck.Text = "取消检测";

        }

        private void ProcessPanelRefresh()
        {
        }

        private void CancelPanelRefresh()
        {
            btnCheck.Text = "开始检测";
        }

        private void ManualCancelPanelRefresh()
        {
            // cts is created only in btnCheck_ClickEvent, so this must follow a started check.
            cts.Cancel(); //取消检测

            WaitWindow.ChangeCaption("正在取消任务……");
        }

        private void CheckXml(string zbfilePath, string tbfilePath)
        {
            FileInfo fif = new FileInfo(zbfilePath);
            FileInfo tif = new FileInfo(tbfilePath);
            DateTime zt = fif.LastWriteTime;
            DateTime tt = tif.LastWriteTime;
            if (new FileInfo(zbfilePath).LastWriteTime.Equals(zt)
                && new FileInfo(tbfilePath).LastWriteTime.Equals(tt))
            {
                UICommonHelp.ShowMsg("请重新检测!");
                return;
            }
        }

        /// <summary>
        /// 评审保留位数设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAssessSetting_Click(object sender, System.EventArgs e)
        {
            // The menu opens 20 pixels below the button's top-left corner.
            contextMenuStrip_EvaluationsSetting.Show(btnAssessSetting, 0, 20);
        }

        /// <summary>
        /// This and the three wrappers below marshal their setters to the UI thread with a blocking
        /// Invoke when called from another thread; their getters read the control directly.
        /// </summary>
        private string txtKzjValueString
        {
            get
            {
                return txtKzjValue.Text;
            }
            set
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<string>(s => { txtKzjValue.Text = s; }), value);
                }
                else
                {
                    txtKzjValue.Text = value;
                }
            }
        }

        private string txtZzjValueString
        {
            get
            {
                return txtZzjValue.Text;
            }
            set
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<string>(s => { txtZzjValue.Text = s; }), value);
                }
                else
                {
                    txtZzjValue.Text = value;
                }
            }
        }

        /// <summary>
        /// Public, unlike the other three wrappers, so outside code can set the price box from any
        /// thread.
        /// </summary>
        public string txtMbjValueString
        {
            get
            {
                return txtMbjValue.Text;
            }
            set
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<string>(s => { txtMbjValue.Text = s; }), value);
                }
                else
                {
                    txtMbjValue.Text = value;
                }
            }
        }

        private string txtKValueString
        {
            get
            {
                return txtKValue.Text;
            }
            set
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<string>(s => { txtKValue.Text = s; }), value);
                }
                else
                {
                    txtKValue.Text = value;
                }
            }
        }

        /// <summary>
        /// Written out as BKJZF in FormClosing's settings dictionary.
        /// </summary>
        public decimal BKJZF
        {
            get { return _bKJZF; }
            set
            {
                if (value != _bKJZF)
                {
                    _bKJZF = value;
                }

            }
        }


        /// <summary>
        /// These static entry points forward to the live form and do nothing when none exists; a
        /// closed form still gets the call until FormClosing clears the field.
        /// </summary>
        public static void UpdataMbj(string targetZj)
        {
            if (_CheckProjectByQbForm != null)
                _CheckProjectByQbForm.SetMbjString(targetZj);
        }

        public static void UpdataK(string targetK)
        {
            if (_CheckProjectByQbForm != null)
                _CheckProjectByQbForm.SetKString(targetK);
        }

        private bool JudgeEqualMbj(string targetZj)
        {
            // Compares the fee computed from balanceDocument with the given text as
            // FundamentalPrice values; under NativeEngine both are rounded first, so values
            // differing only below the rounding step count as equal.
            var e1 = new FundamentalPrice(QDBusiness.Fee.FeeCalculator.calcLine_Fbfxf_fee(balanceDocument));// 1是投标方费用
            var e2 = new FundamentalPrice(targetZj);
            if (engineType.Equals("NativeEngine"))
                return e1.roundMoney().isEquals(e2.roundMoney());
            return e1.isEquals(e2);
        }

        private void SetMbjText(string targetZj)
        {
            // Invoke runs the block on the UI thread and blocks the caller until it ends; from the
            // UI thread it runs at once. The price is set, K is rederived from it, then the result
            // is checked, in that order.
            Invoke(new MethodInvoker(() =>
            {
                txtMbjValue.Text = targetZj;
                CalcKValue(true);
                CheckEvaluateResult(btnCheck_Click);
            }));
        }

        private void SetMbjString(string targetZj)
        {
        }

        private void SetKString(string targetK)
        {
        }

        private void SetKText(string targetK)
        {
            Invoke(new MethodInvoker(() =>
            {
                txtKValue.Text = targetK;
                // In amount mode the price is recomputed from the new K before the result check;
                // in other modes only K changes.
                if (txtKValue.Tag.ToString() == "金额评审")
                {
                    CalcMbjValue();
                }
                CheckEvaluateResult(btnCheck_Click);
            }));
        }

        private void txtKzjValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter moves focus to the form, taking it off the box.
                this.Focus();
            }
        }

        private void txtKzjValue_MouseLeave(object sender, System.EventArgs e)
        {
            // The box always reverts to the path chosen in the dialog before UpdateDqDocument
            // runs.
            this.txtKzjValue.Text = this.KzjXmlPath;
			UpdateDqDocument();
        }

        private void txtMbjValue_MouseLeave(object sender, System.EventArgs e)
        {
            // An emptied price is first rebuilt from control value × K, then K is rederived from
            // that price and _evaluationChanged is set.
            if (txtMbjValue.Text == "")
                CalcMbjValue();

            CalcKValue(true);
            _evaluationChanged = true;
        }

        private void txtMbjValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                CalcKValue(true);
                _evaluationChanged = true;
            }
        }

        /// <summary>
        /// Only amount mode derives K. Both boxes must parse as decimals, else the failing box is
        /// emptied, a message shows, and the method returns before variationParamProcess. Then K =
        /// round(price / control value, 4), e.g. 950,000 / 1,000,000 gives 0.95 and 2 / 3 gives
        /// 0.6667.
        /// </summary>
        public void CalcKValue(bool changeMbj)
        {
            if (txtKValue.Tag.ToString() == "金额评审")
            {
                try
                {
                    Convert.ToDecimal(txtMbjValue.Text);
                }
                catch (System.Exception ex)
                {
                    txtMbjValue.Text = "";
                    UICommonHelp.ShowMsg("编制人元不是数字，请填入用于评审的编制人价格！");
                    return;
                }
                try
                {
                    Convert.ToDecimal(txtZzjValue.Text);
                }
                catch (System.Exception ex)
                {
                    txtZzjValue.Text = "";
                    UICommonHelp.ShowMsg("控制价值不是数字，请填入用于评审的控制价值！");
                    return;
                }
                // A price of zero or less leaves K as it was; a K that is then empty gets the
                // marker text in Word_chart.
                if (Convert.ToDecimal(txtMbjValue.Text) > 0)
                    txtKValue.Text = Convert.ToString(Math.Round(Convert.ToDecimal(txtMbjValue.Text) / Convert.ToDecimal(txtZzjValue.Text), 4)).Trim();
                if (txtKValue.Text.Equals(""))
                {
                    SetSignTextColor("评审无金额值传出", this.Word_chart);
                }
            }
            // variationParamProcess runs in every mode when changeMbj is true; only the parse
            // failures above skip it.
            if (changeMbj)
                variationParamProcess();
        }

        private void txtKValue_MouseLeave(object sender, System.EventArgs e)
        {
            if (CheckKValueRight() == false)
                return;
            // Leaving the K box with a valid K rebuilds a blank price from K, then rederives K
            // from the price.
            if (string.IsNullOrWhiteSpace(txtMbjValue.Text))
                CalcMbjValue();
            CalcKValue(true);
            _evaluationChanged = true;
        }

        private void txtKValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (CheckKValueRight() == false)
                    return;
                // Enter, unlike leaving the box, always rewrites the price from K and does not
                // rederive K.
                CalcMbjValue();
                _evaluationChanged = true;
            }
        }

        private void CalcMbjValue()
        {
            // Price = control value × K, four decimals with group separators, e.g. 1,000,000 ×
            // 0.95 gives "950,000.0000". Under NativeEngine, K first passes as a double through
            // FundamentalPrice.alarmToNativeEngine_underConstructionFunction. A non-numeric box
            // makes Convert throw FormatException.
            if (engineType.Equals("NativeEngine"))
                txtMbjValue.Text = (Convert.ToDecimal(txtZzjValue.Text) * FundamentalPrice.alarmToNativeEngine_underConstructionFunction(Convert.ToDouble(txtKValue.Text)))
                    .ToString("N4");
            else
                txtMbjValue.Text = (Convert.ToDecimal(txtZzjValue.Text) * Convert.ToDecimal(txtKValue.Text)).ToString("N4");
        }

        /// <summary>
        /// 获取造暂估价
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private double? GetZGJ(Document doc)
        {
            // First pass: for each ReadFxgccs record, sums hj of ReadQdmxs rows sharing its
            // louceng, danwei and danxiang whose lbmc is 主材 or contains 措施 with bjbsxm "15"; a row
            // with null dj counts 0. ReadQdmxs is read again for each record.
            double ZYZGJ = 0;
            foreach (var item in ApiManager.fxgcApi.ReadFxgccs(doc).ToList())
            {
                ZYZGJ += ApiManager.qdmxApi.ReadQdmxs(doc).Where(a => a.louceng == item.louceng && a.danwei == item.danwei && a.danxiang == item.danxiang)
                    .Where(a => "主材".Equals(a.lbmc) || (a.lbmc.Contains("措施") && a.bjbsxm.Equals("15"))).Sum(a => (a.dj == null) ? 0.0 : a.hj);
            }

            // Second pass adds jgclfbj of 措施 rows reached through each Fbfx with the same three
            // keys; a row is added once per such Fbfx, so two matching Fbfx add it twice.
            foreach (var fx in ApiManager.fxgcApi.ReadFxgccs(doc).ToList())
            {
                foreach (var fbfx in ApiManager.fbfxApi.ReadFbfxs(doc).ToList<Fbfx>().Where(a => a.louceng == fx.louceng && a.danwei == fx.danwei && a.danxiang == fx.danxiang))
                {
                    foreach (var mx in ApiManager.qdmxApi.ReadQdmxs(doc).ToList<Qdmx>().Where(a => a.louceng == fbfx.louceng && a.danwei == fbfx.danwei && a.danxiang == fbfx.danxiang)
                        .Where(a => a.lbmc.Contains("措施")))
                    {
                        if (mx.jgclfbj != null)
                        {
                            ZYZGJ += mx.jgclfbj.Value;
                        }
                    }
                }
            }

            // A zero total returns null, which leaves mainmaterials_calc empty in the settings
            // element.
            if (ZYZGJ == 0.0)
            {
                return null;
            }
            else
            {
                return new double?(ZYZGJ);
            }
        }

        /// <summary>
        /// When the document has any items, starts from hj summed over rows with louceng, danwei
        /// and danxiang all 0 and bjbsxm "2a", null dj counting 0; then adds jgclfbj of rows whose
        /// lbmc contains 措施项目费, matched as in GetZGJ. Returns 0, not null, when nothing matches.
        /// </summary>
        private double? GetZLJE(Document doc)
        {
            double ZLJ = 0;

            if (doc.GetXmItems(false, true).FirstOrDefault() != null)
            {
                ZLJ = ApiManager.qdmxApi.ReadQdmxs(doc).Where(q => q.louceng == 0 && q.danwei == 0 && q.danxiang == 0 && q.bjbsxm == "2a")
                    .Sum(q => (q.dj == null) ? 0.0 : q.hj);
            }

            foreach (var fx in ApiManager.fxgcApi.ReadFxgccs(doc).ToList())
            {
                foreach (var fbfx in ApiManager.fbfxApi.ReadFbfxs(doc).ToList<Fbfx>().Where(a => a.louceng == fx.louceng && a.danwei == fx.danwei && a.danxiang == fx.danxiang))
                {
                    foreach (var mx in ApiManager.qdmxApi.ReadQdmxs(doc).ToList<Qdmx>().Where(a => a.louceng == fbfx.louceng && a.danwei == fbfx.danwei && a.danxiang == fbfx.danxiang)
                        .Where(a =>
                        {
                            return a.lbmc.Contains("措施项目费");
                        }))
                    {
                        if (mx.jgclfbj != null)
                        {
                            ZLJ += mx.jgclfbj.Value;
                        }
                    }
                }
            }

            return new double?(ZLJ);
        }

        /// <summary>
        /// The two items act as a radio pair: a click checks its own item and clears the other.
        /// </summary>
        private void 费率Evaluation_Click(object sender, System.EventArgs e)
        {
            费率Evaluation.Checked = true;
            金额Evaluation.Checked = false;
        }

        private void 金额Evaluation_Click(object sender, EventArgs e)
        {
            费率Evaluation.Checked = false;
            金额Evaluation.Checked = true;
        }

        /// <summary>
        /// Each click flips both items of the ignore pair, whichever one was clicked, so exactly
        /// one stays checked.
        /// </summary>
        private void 忽略Evaluation_Click(object sender, EventArgs e)
        {
            if (忽略Evaluation.Checked)
            {
                忽略Evaluation.Checked = false;
                不忽略Evaluation.Checked = true;
            }
            else
            {
                忽略Evaluation.Checked = true;
                不忽略Evaluation.Checked = false;
            }

            Console.WriteLine("here toggle checkProject.....");
        }

        private void 不忽略Evaluation_Click(object sender, EventArgs e)
        {
            if (不忽略Evaluation.Checked)
            {
                不忽略Evaluation.Checked = false;
                忽略Evaluation.Checked = true;
            }
            else
            {
                不忽略Evaluation.Checked = true;
                忽略Evaluation.Checked = false;
            }

            Console.WriteLine("here toggle checkProject.....");
        }

        private void 设置控制价主要项目主要材料ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // On OK the settings are reread and pushed through UpdataProperty; _evaluationChanged
            // is set even when the dialog is cancelled.
            if (ShowSettingForm()
                == DialogResult.OK)
            {
                ReadZYCLSetting();
                UpdataProperty();
            }
            _evaluationChanged = true;
        }

        /// <summary>
        /// When previousDocument is set, balanceDocument is closed and the evaluation settings are
        /// saved as XML to CurrentXmlFilePath. Any exception is caught and dropped, so the close
        /// goes ahead but the remaining steps, clearing the static instance among them, are
        /// skipped.
        /// </summary>
        private void CheckProjectByQbForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this.previousDocument != null)
                {
                    CloseOpenedDocument(balanceDocument);
                    //正常的关闭，应该是保存一下文档的评审相关信息
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    dictionary["BKJZF"] = this.BKJZF.ToString();
                    dictionary["SECTION_EVALUATE_STRING"] = SectionEvaluateString;
                    dictionary["FEEEVALUATION_STRING"] = NonCompeteFeeEvaluationStr;
                    dictionary["FEEEVALUATION"] = QianFeeEvaluationString;
                    dictionary["CTIVITY_EVALUATE_STRING"] = ZhuYaoXMZYCLEvaluationStr;
                    ClassReadFile mClassReadFile = new ClassReadFile();

                    // A stored EvaluateByEntities value replaces BZBM before it is saved.
                    if (balanceDocument.GetDocumentData("EvaluateByEntities") != null)
                    {
                            BZBM = balanceDocument.GetDocumentData("EvaluateByEntities").ToString();
                    }
                    dictionary["BZBM"] = BZBM;
                    string buf = XmlService.SaveProjectSettingToXmlAsXElement(dictionary).ToString();
                    mClassReadFile.write_TempFile(CurrentXmlFilePath, buf);

                    GC.Collect();
                    // A non-blank DelayedEnding value is overwritten with "contral"; a missing or
                    // blank one is left alone.
                    if (balanceDocument.GetDocumentData("DelayedEnding") != null && !string.IsNullOrWhiteSpace(balanceDocument.GetDocumentData("DelayedEnding").ToString()))
                        balanceDocument.SaveDocData("DelayedEnding", "contral");

                }

                if (DqDocument != null)
                    DqDocument.SaveDocData("EndTime", DateTime.Now);
                // With neverInit set the static field keeps this form; GetInstance still replaces
                // it once it is disposed.
                if (neverInit) return;
                _CheckProjectByQbForm = null;
            }
            catch (System.Exception ex)
            {

            }
        }

        private void 主要项目主要材料幅度设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Under NativeEngine the ranges go through ShowSettingForm and ReadProjectCalcSetting.
            // Otherwise a modeless CheckProjectByQbSettingForm opens with the six range texts
            // copied in; this method returns at once, so nothing edited there flows back through
            // here, and _evaluationChanged isn't set on this path.
            if (this.engineType.Equals("NativeEngine"))
            {
                if (ShowSettingForm()== DialogResult.OK)
                {
                    ReadProjectCalcSetting();
                    UpdataProperty();
                }
                _evaluationChanged = true;
                return;
            }
            //设置主要项目主要材料评审范围
            CheckProjectByQbSettingForm sv = new CheckProjectByQbSettingForm(workspace) { _fbfxDownText = _fbfxDownText, _fbfxUpText = _fbfxUpText, _csfdDownText = _csfdDownText, _csfdUpText = _csfdUpText, _zyclDownText = _zyclDownText, _zyclUpText = _zyclUpText };
            sv.StartPosition = FormStartPosition.CenterScreen;
            sv.Show();
        }

        private void button1_MouseEnter(object sender, EventArgs e)
        {

        }

        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            SoftInformationHelp.Show(pictureBox1, SoftInformationHelp.InfomationType.Introduction);
        }

        private void CheckProjectByQbForm_Shown(object sender, EventArgs e)
        {
            // The unit project's settings and the project's figures fill the boxes.
            ReadProjectCalcSetting();
            GetHJ();
        }

        private void txtMbjValue_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Builds the same settings element as btnCheck_ClickEvent except mainmaterials_calc, which
        /// takes the control value box text instead of GetZGJ. CalcProject then runs on a
        /// thread-pool task that isn't awaited, so this returns before the calculation ends and its
        /// exceptions aren't observed here.
        /// </summary>
        public void StartCalcProject()
        {
            CalcJson = new XElement("a"
                       , new XElement("calc_Ejjn", GetZLJE(DqDocument).ToString()) //暂列金额暂估价控制价值
                       , new XElement("NonCompeteFee", this.txtKValue.Text.Trim())
                       , new XElement("EvaluationsSetting", this.NonCompeteFeeEvaluationStr)
                       , new XElement("btbffbfx_down", this._fbfxDownText)
                       , new XElement("btbffbfx_up", this._fbfxUpText)
                       , new XElement("btbffbfx_calc", 0) // 控制价措施费用费率计算值
                       , new XElement("safefee_down", this._csfdDownText)
                       , new XElement("safefee_up", this._csfdUpText)
                       , new XElement("safefee_calc", 0) // 控制价措施费费率计算值
                       , new XElement("mainmaterials_down", this._zyclDownText)
                       , new XElement("mainmaterials_up", this._zyclUpText)
                       , new XElement("mainmaterials_calc", txtZzjValue.Text)
                       , new XElement("kzj", this.txtKzjValue.Text)
                       , new XElement("isKzjFileADWQF", this._isKzjFileADWQF)
            );
            TASK.Factory.StartNew(() =>
            {
                workspace.Calcer.CalcProject(true);
            }
            );
        }

        private void timerCalcProject_Tick(object sender, EventArgs e)
        {
            // Stopping after the work makes the timer fire once per Start.
            CheckKzjFile(null);
            GC.Collect();
            timerCalcProject.Stop();
        }
        #endregion


    }
}
