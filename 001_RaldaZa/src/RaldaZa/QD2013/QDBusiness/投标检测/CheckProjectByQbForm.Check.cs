using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using QB.Core.DataModels;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.Qb;
using RaldaZa.QD2013.QDBusiness.Utils;
using RaldaZa.QD2013.WorkSpace.AppAction;

namespace RaldaZa.QD2013.QDBusiness.投标检测
{
    partial class CheckProjectByQbForm
    {
        /// <summary>
        /// 不可竞争费评审值: in 费率评审 its first two characters are K.
        /// </summary>
        string QianFeeEvaluationStr = "1";

        /// <summary>
        /// 不可竞争费评审方式 chosen in the menu: 金额评审 or 费率评审.
        /// </summary>
        string QianFeeEvaluationString
        {
            get { return 金额Evaluation.Checked ? "金额评审" : "费率评审"; }
        }

        /// <summary>
        /// 检测参数: the values the check runs with.
        /// </summary>
        XElement CalcJson;

        /// <summary>
        /// A value of the evaluation changed since the last check.
        /// </summary>
        bool _evaluationChanged;

        /// <summary>
        /// Set, closing keeps the shared instance.
        /// </summary>
        bool neverInit;

        /// <summary>
        /// The project checked (the bid), and the one the window was opened on.
        /// </summary>
        Document balanceDocument;
        Document previousDocument;

        string SectionEvaluateString = "";
        string ZhuYaoXMZYCLEvaluationStr = "";
        string BZBM = "";

        /// <summary>
        /// The exchange file the checked project was written to for the check.
        /// </summary>
        string checkedProjectFile;

        readonly Dictionary<string, string> urlCorrections = new Dictionary<string, string>();

        /// <summary>
        /// The project's evaluation settings, beside the project: "(内部勿删)" + its file name + "评审设置.xml";
        /// null for a project not saved yet.
        /// </summary>
        string CurrentXmlFilePath
        {
            get
            {
                Document doc = balanceDocument ?? workspace.Document;
                if (string.IsNullOrEmpty(doc.FileName) || string.IsNullOrEmpty(Path.GetDirectoryName(doc.FileName)))
                    return null;
                return Path.Combine(Path.GetDirectoryName(doc.FileName), "(内部勿删)" + doc.FileShortName + "评审设置.xml");
            }
        }

        /// <summary>
        /// 清单评审忽略换行符: the menu's choice is taken before the values are read.
        /// </summary>
        private void introGD(int mode)
        {
            qdEvaluationstr = 忽略Evaluation.Checked;
        }

        private void RefreshXmlText()
        {
            _toCheckUrl = Convert.ToString(Word_chart.SelectedItem);
            Word_chart.Refresh();
        }

        private void AddCheckUrlCorrectionStateByOpenXmlStr(string url, string correction)
        {
            urlCorrections[url] = correction;
        }

        /// <summary>
        /// The wait panel shows over the window until the check ends.
        /// </summary>
        private void EndPanelRefresh()
        {
            panel_Wait.Visible = true;
            panel_Wait.BringToFront();
        }

        /// <summary>
        /// A check already listed is run again when a value of the evaluation changed.
        /// </summary>
        private void CheckEvaluateResult(EventHandler check)
        {
            if (_evaluationChanged && Word_chart.Items.Count > 0)
                check(this, EventArgs.Empty);
        }

        private void UpdateDqDocument()
        {
            DqDocument = workspace.Document;
            balanceDocument = DqDocument;
            if (previousDocument == null)
                previousDocument = DqDocument;
        }

        /// <summary>
        /// The check's exchange file of the document goes.
        /// </summary>
        private void CloseOpenedDocument(Document document)
        {
            if (checkedProjectFile != null && File.Exists(checkedProjectFile))
                File.Delete(checkedProjectFile);
            checkedProjectFile = null;
        }

        private void SetSignTextColor(string text, Control control)
        {
            ListBox list = control as ListBox;
            if (list != null)
                list.Items.Add(text);
            control.ForeColor = Color.Red;
        }

        /// <summary>
        /// K or the 编制价 changed: the check's values are taken again.
        /// </summary>
        private void variationParamProcess()
        {
            SetCalcData();
            _evaluationChanged = true;
        }

        private bool CheckKValueRight()
        {
            decimal k;
            if (decimal.TryParse(txtKValue.Text.Trim(), out k) && k > 0)
                return true;
            UICommonHelp.ShowMsg("K值不是有效数字，请填入大于0的K值！");
            return false;
        }

        /// <summary>
        /// 投标检测 settings of the unit project (CheckProjectByQbSettingForm).
        /// </summary>
        private DialogResult ShowSettingForm()
        {
            using (CheckProjectByQbSettingForm form = new CheckProjectByQbSettingForm(workspace))
            {
                form.Init();
                form.ShowDialog(this);
            }
            return DialogResult.OK;
        }

        /// <summary>
        /// 控制价主要项目主要材料: the unit project's main-material range and its 不可竞争费 evaluation (费率/金额).
        /// </summary>
        private void ReadZYCLSetting()
        {
            Dwgc unit = workspace.Document.Dwgc;
            if (unit == null)
                return;
            _zyclDownText = unit.Qb_ZYCLXB;
            _zyclUpText = unit.Qb_ZYCLXT;
            ZYCLSTB = unit.ZYCLSTB;
            金额Evaluation.Checked = unit.QBT_ZYJFSP_JE;
            费率Evaluation.Checked = !unit.QBT_ZYJFSP_JE;
        }

        /// <summary>
        /// 主要项目主要材料幅度: the unit project's ranges and 比较清单 flag.
        /// </summary>
        private void ReadProjectCalcSetting()
        {
            Dwgc unit = workspace.Document.Dwgc;
            if (unit == null)
                return;
            InitSetting(NonCompeteFeeEvaluationStr, unit.ImportantProjectsDown, unit.ImportantProjectsUp, unit.MeasureProjectDown, unit.MeasureProjectUp,
                unit.Qb_ZYCLXB, unit.QDEvaluationStr, unit.Qb_ZYCLXT, unit.ZYCLSTB);
        }

        private void UpdataProperty()
        {
            SetCalcData();
        }

        /// <summary>
        /// 检测: the open project, written as an exchange file, is checked against the source cost
        /// file (控制价) by QB's evaluations; each difference is a line of the result list.
        /// </summary>
        private void CheckKzjFile(object state)
        {
            Word_chart.Items.Clear();
            lisAllLinkUrl.Clear();
            try
            {
                if (!JudgeKzjXml())
                    return;
                if (!File.Exists(KzjXmlPath))
                {
                    UICommonHelp.ShowMsg("源造价文件不存在！", "提示 **");
                    return;
                }
                UpdateDqDocument();
                CloseOpenedDocument(balanceDocument);
                checkedProjectFile = Path.Combine(Path.GetTempPath(), "raldaza-qbcheck-" + Guid.NewGuid().ToString("N") + ".xml");
                BaseFjDzExportAction.WriteExchangeFile(balanceDocument, "投标检测", checkedProjectFile);
                QbOptions options = new QbOptions
                {
                    KZJFilePath = KzjXmlPath,
                    Kzj = txtZzjValue.Text,
                    Mbj = txtMbjValue.Text,
                    Bkjzf = BKJZF,
                    UseRate = QianFeeEvaluationString == "费率评审",
                    IgnoreXmtzControlChars = qdEvaluationstr,
                };
                ZYItemsAmplitudeSetting ranges = new ZYItemsAmplitudeSetting
                {
                    _fbfxDownText = _fbfxDownText,
                    _fbfxUpText = _fbfxUpText,
                    _csfdDownText = _csfdDownText,
                    _csfdUpText = _csfdUpText,
                    _zyclDownText = _zyclDownText,
                    _zyclUpText = _zyclUpText,
                    ZYCLSTB = ZYCLSTB,
                };
                EvaluationResult result = QbUtils.GetReportOnly(KzjXmlPath, checkedProjectFile, null, options, ranges, null, cts == null ? System.Threading.CancellationToken.None : cts.Token);
                foreach (BidderResult bidderResult in result.Results)
                {
                    foreach (var r in bidderResult.Results)
                    {
                        Word_chart.Items.Add(r.Message);
                        lisAllLinkUrl.Add(r.Message);
                    }
                    if (bidderResult.IsValid)
                        Word_chart.Items.Add("清单与源造价文件一致");
                }
                _evaluationChanged = false;
            }
            catch (Exception ex)
            {
                // A source file QB cannot read, or a project that cannot be written out, ends the check with its reason
                // (the reading's own, not its task's).
                UICommonHelp.ShowMsg("检测失败：" + ex.GetBaseException().Message, "提示 **");
            }
            finally
            {
                panel_Wait.Visible = false;
                CancelPanelRefresh();
            }
        }
    }
}
