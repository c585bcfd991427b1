/*
 * Drives a local HTML page in a WinForms WebBrowser to show and edit a OneKeyResult. The
 * constructor counts items and starts navigating. Once the page has loaded, DrawSummary hands the
 * grouped value limits to the page script init and writes the result table and chart containers.
 * Save reads the user's choices back from the page's form elements, serializes them to JSON,
 * passes that to a project script and updates static flags on AutoAdjustPriceHelper. All element
 * access goes through GetById, so drawing or saving before the page finishes loading, or on a page
 * without a queried id, throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// 汇总界面辅助操作类
    /// </summary>
    [ComVisible(true)]
    public partial class HtmlSummaryHelper
    {
        /// <summary>
        /// Source of the counts, totals and value limits shown; Save also calls back into it.
        /// </summary>
        private readonly OneKeyResult _result;
        private readonly AutoAdjustPriceHelper _helper;
        private readonly WebBrowser _wbsSummaryDetail;

        private string HtmlPath;

        /// <summary>
        /// Filled by CountInit from the result's Qds before navigation; DrawResultTable prints them
        /// in its last row.
        /// </summary>
        private int CountOfCl { get; set; }
        private int CountOfFx { get; set; }
        private int CountOfDe { get; set; }
        private int CountOfQd { get; set; }

        public HtmlSummaryHelper(OneKeyResult result, AutoAdjustPriceHelper helper, WebBrowser wbsSummaryDetail)
        {
            _result = result;
            _helper = helper;
            _wbsSummaryDetail = wbsSummaryDetail;
            Init();
        }

        /// <summary>
        /// Counting happens here rather than when drawing, so a result changed later keeps the old
        /// counts until Init runs again. The handler is removed before it is added so that repeated
        /// Init calls keep a single subscription. Navigate returns before loading ends, so the
        /// Document is not usable yet.
        /// </summary>
        public void Init()
        {
            // 加载基本文件
            HtmlPath = AppDomain.CurrentDomain.BaseDirectory + "html\\智能调价界面.html";
            CountInit(_result);
            // Turns off drag-and-drop, the browser context menu and its shortcut keys on the page.
            _wbsSummaryDetail.AllowWebBrowserDrop = false;
            _wbsSummaryDetail.IsWebBrowserContextMenuEnabled = false;
            _wbsSummaryDetail.WebBrowserShortcutsEnabled = false;
            _wbsSummaryDetail.DocumentCompleted -= OnSummaryDocumentCompleted;
            _wbsSummaryDetail.DocumentCompleted += OnSummaryDocumentCompleted;
            _wbsSummaryDetail.Navigate(HtmlPath);
        }

        /// <summary>
        /// Script errors on the page are marked handled so no error dialog appears, and any click
        /// in the page runs Clear.
        /// </summary>
        private void OnSummaryDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            _wbsSummaryDetail.Document.Window.Error += (s, ev) => ev.Handled = true;
            _wbsSummaryDetail.Document.Click += (s, ev) => Clear();
        }

        public void DrawSummary()
        {
            Load();
            DrawResultTable();
        }

        /// <summary>
        /// Writes three rows of six cells: labels, totals and counts. N2 formats with two decimals
        /// and the current culture's group separator; for example, 1234567.891 shows as
        /// 1,234,567.89 under en-US. A null SumOfFxFees shows as 0.00.
        /// </summary>
        public void DrawResultTable()
        {
            string sumFees = string.Format("{0:N2}", _result.SumOfFees);

            string sumFxFees = string.Format("{0:N2}", _result.SumOfFxFees.GetValueOrDefault());

            HtmlElement tbResult = GetById("resultTable");
            tbResult.InnerHtml = string.Format("<tr class='odd' valign='middle'><td width='140' bgcolor='#69C3FF' align='center'>{0}</td><td width='140' bgcolor='#69C3FF' align='center'>{1}</td><td width='140' bgcolor='#69C3FF' align='center'>{2}</td><td width='140' bgcolor='#69C3FF' align='center'>{3}</td><td width='140' bgcolor='#69C3FF' align='center'>{4}</td><td width='140' bgcolor='#69C3FF' align='center'>{5}</td></tr>" +
                                                "<tr><td bgcolor='#fff' align='center'>{6}</td><td bgcolor='#fff' align='center'>{7}</td><td bgcolor='#fff' align='center'>{8}</td><td bgcolor='#fff' align='center'>{9}</td><td bgcolor='#fff' align='center'>{10}</td><td bgcolor='#fff' align='center'>{11}</td></tr>" +
                                                "<tr class='odd'><td bgcolor='#fff' align='center'>{12}</td><td bgcolor='#fff' align='center'>{13}</td><td bgcolor='#fff' align='center'>{14}</td><td bgcolor='#fff' align='center'>{15}</td><td bgcolor='#fff' align='center'>{16}</td><td bgcolor='#fff' align='center'>{17}</td></tr>"
                                                , "项目", "清单", "定额", "人工", "材料", "机械", sumFees, _result.Qds.Count, _result.Nums, _result.RatioNum, _result.ClNum, _result.JxNum, sumFxFees, CountOfQd, CountOfDe, CountOfFx, CountOfCl, CountOfCl);
            // 饼图
            HtmlElement tbPie = GetById("pieBox");
            // The box gets the chart frame only when IsDrawPie is set and is emptied otherwise.
            // The icon calls the page function drawVPie, and divPie is the chart's target.
            tbPie.InnerHtml = _result.IsDrawPie ?
                "<div style=\"width:355px;height:270px;margin:0 auto\"><table width='300px' height='270px' align='center' valign='middle'>" +
                       " <tr><td style='font-weight:bolder;' align='center'>费用构成<img style='cursor:hand;' title='将饼状图另存为HTML文档' onclick='drawVPie()'src='./img/right.gif' /></td></tr>" +
                       " <tr><td align='center'><div id='divPie'></div></td></tr></table></div>" : "";

            HtmlElement tbValuePredict = GetById("valuePredict");
            // Remark is inserted as markup, not as escaped text.
            tbValuePredict.InnerHtml = _result.ValuePredict.Remark;

            // 柱状图
            HtmlElement tbBar = GetById("barBox");
            // Works like the pie box, using IsDrawBar, drawVBar and divBar.
            tbBar.InnerHtml = _result.IsDrawBar ?
                "<div style=\"width:355px;height:270px;margin:0 auto\"><table width='300px' height='270px' align='center' valign='middle'>" +
                       " <tr><td style='font-weight:bolder;' align='center'>要素对比<img style='cursor:hand;' title='将柱状图另存为HTML文档' onclick='drawVBar()'src='./img/right.gif' /></td></tr>" +
                       " <tr><td align='center'><div id='divBar'></div></td></tr></table></div>" : "";
        }

        /// <summary>
        /// Five-column layout without the 机械 column: the first row stays empty, then the header
        /// labels, the totals row and the counts row. The chart boxes are wrapped in td colspan='5',
        /// so pieBox and barBox must be table rows on that page.
        /// </summary>
        public void DrawResultTable_Compatible()
        {
            string sumFees = string.Format("{0:N2}", _result.SumOfFees);

            string sumFxFees = string.Format("{0:N2}", _result.SumOfFxFees.GetValueOrDefault());

            HtmlElement tbResult = GetById("resultTable");
            tbResult.InnerHtml = string.Format("<tr class='odd'><td width='195' align='center'>{0}</td><td width='195' align='center'>{1}</td><td width='195' align='center'>{2}</td><td width='195' align='center'>{3}</td><td width='195' align='center'>{4}</td></tr>" +
                                                "<tr valign='middle'><td width='195' bgcolor='#69C3FF' align='center'>{5}</td><td width='195' bgcolor='#69C3FF' align='center'>{6}</td><td width='195' bgcolor='#69C3FF' align='center'>{7}</td><td width='195' bgcolor='#69C3FF' align='center'>{8}</td><td width='195' bgcolor='#69C3FF' align='center'>{9}</td></tr>" +
                                                "<tr><td bgcolor='#fff' align='center'>{10}</td><td bgcolor='#fff' align='center'>{11}</td><td bgcolor='#fff' align='center'>{12}</td><td bgcolor='#fff' align='center'>{13}</td><td bgcolor='#fff' align='center'>{14}</td></tr>" +
                                                "<tr class='odd'><td bgcolor='#fff' align='center'>{15}</td><td bgcolor='#fff' align='center'>{16}</td><td bgcolor='#fff' align='center'>{17}</td><td bgcolor='#fff' align='center'>{18}</td><td bgcolor='#fff' align='center'>{19}</td></tr>"
                                                , "", "", "", "", "", "项目", "清单", "定额", "人工", "材料", sumFees, _result.Qds.Count, _result.Nums, _result.RatioNum, _result.ClNum, sumFxFees, CountOfQd, CountOfDe, CountOfFx, CountOfCl);

            // 饼图
            HtmlElement tbPie = GetById("pieBox");
            tbPie.InnerHtml = _result.IsDrawPie ?
                "<td colspan='5'><div style=\"width:370px;height:270px;margin:0 auto\"><table width='370px' height='270px' align='center' valign='middle'>" +
                       " <tr><td style='font-weight:bolder;' align='center'>费用构成<img style='cursor:hand;' title='将饼状图另存为HTML文档' onclick='drawVPie()'src='./img/right.gif' /></td></tr>" +
                       " <tr><td align='center'><div id='divPie'></div></td></tr></table></div></td>" : "";

            // 柱状图
            HtmlElement tbBar = GetById("barBox");
            tbBar.InnerHtml = _result.IsDrawBar
                                  ?
                                      "<td colspan='5'><div style=\"width:370px;height:270px;margin:0 auto\"><table width='370px' height='270px' align='center' valign='middle'>" +
                                         " <tr><td style='font-weight:bolder;' align='center'>要素对比<img style='cursor:hand;' title='将柱状图另存为HTML文档' onclick='drawVBar()'src='./img/right.gif' /></td></tr>" +
                                         " <tr><td align='center'><div id='divBar'></div></td></tr></table></div></td>"
                                  : "";

        }

        /// <summary>
        /// Builds three ValueLimit arrays by key from the result, each in the order of ValueLimits,
        /// and passes them as one object to the page function init.
        /// </summary>
        private void Load()
        {
            ValueLimit[] zjItems;
            // Without the 无固定费用 feature the group holds 直接费, 企业管理费, 利润 and 合计. With it, the three
            // split 直接费(…) keys take the place of the plain 直接费.
            if (!_helper.XmGlj.Features.Contains(ProjectFeature.智能调价_无固定费用))
                zjItems = _result.ValueLimits.Where(d => d.Key == "直接费" || d.Key == "企业管理费" || d.Key == "利润" || d.Key == "合计").Select(t => t.Value).ToArray();
            else
                zjItems = _result.ValueLimits.Where(d => d.Key == "企业管理费" || d.Key == "利润" || d.Key == "合计" || d.Key == "直接费(获取可拆性材料)" || d.Key == "直接费(获取可拆分专业材料)" ||d.Key== "直接费(不可调整)").Select(t => t.Value).ToArray();
            ValueLimit[] zbItems;
            // With the 无分部分项 feature this group is sent empty.
            if (!_helper.XmGlj.Features.Contains(ProjectFeature.智能调价_无分部分项))
                zbItems = _result.ValueLimits.Where(d => d.Key == "人材机" || d.Key == "分部分项" || d.Key == "措施项目" || d.Key == "其他费用" || d.Key == "补充合计").Select(t => t.Value).ToArray();
            else
                zbItems = new ValueLimit[0];
            ValueLimit[] zyItems;
            // Without the feature this group takes every key outside the nine fixed ones, so split
            // 直接费 keys, when present, land here too. With the feature, only the nine listed keys
            // are kept.
            if (!_helper.XmGlj.Features.Contains(ProjectFeature.智能调价_无其中主材和商品混泥土))
                zyItems = _result.ValueLimits.Where(d => !new[] { "直接费", "企业管理费", "利润", "合计", "人材机", "分部分项", "措施项目", "其他费用", "补充合计" }.Contains(d.Key)).Select(t => t.Value).ToArray();
            else
                zyItems = _result.ValueLimits.Where(d => d.Key == "人工费" || d.Key == "机械费" || d.Key == "分部分项暂估人工价" || d.Key == "人机合计" || d.Key == "定额人工费" || d.Key == "定额机械费" || d.Key == "人机费合计" || d.Key == "杂项暂估材料" || d.Key == "杂项暂估设备").Select(t => t.Value).ToArray();

            // The script sees the groups as zygl, zbgl and zyzb: zjItems goes to zygl and zyItems
            // to zyzb.
            object prams = new
            {
                zygl = zjItems,
                zbgl = zbItems,
                zyzb = zyItems,
            };

            // Any failure of the script call, such as a page not yet loaded, is swallowed without
            // notice.
            try
            {
                var document = _wbsSummaryDetail.Document;
                document.InvokeScript("init", new object[] { prams });
            }
            catch
            {
            }
        }

        /// <summary>
        /// 响应界面努力的清空状态
        /// </summary>
        private void Clear()
        {
            // ClearResult runs first, and a failing clearHidden script call is ignored.
            ClearResult();
            try
            {
                var document = _wbsSummaryDetail.Document;
                document.InvokeScript("clearHidden");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads its state from the page, so it needs the loaded page with every id it queries. A
        /// missing id makes GetById return null, and the next call on it throws. The desp and
        /// fxRatio lists are left empty here.
        /// </summary>
        public void Save()
        {
            var model = new ADJ_Save_Model
            {
                wsValue = new List<ADJ_Save_WsValue>(),
                ratio = new List<ADJ_Save_Ratio>(),
                plan = new List<ADJ_Save_Plan>(),
                desp = new List<ADJ_Save_Desp>(),
                fxRatio = new List<ADJ_Save_FxRatio>(),
                isSaveRatio = false,
                isSavePlan = false,
                qdGljType = -1,
            };
            var valueLimit = _result.ValueLimits;
            // Each value limit is saved under its key, with its Remark and only its MinValue as
            // text.
            foreach (var item in valueLimit)
            {
                var val = item.Value;
                var wsValue = new ADJ_Save_WsValue { name = item.Key, pValue = val.Remark,value = val.MinValue.ToStringOrDefault() };
                model.wsValue.Add(wsValue);
            }

            var htmlAuto = GetById("isAutoCalF");
            var htmlRatio = GetById("optRatio");
            // checked is compared with the text "true", ignoring case. bool.Parse at the end accepts only "true" or
            // "false" in any case and throws otherwise.
            var isRatio = htmlRatio.GetAttribute("checked");
            var htmlPlan = GetById("optPlan");
            var isPlan = htmlPlan.GetAttribute("checked");
            var htmlQdType = GetById("QdType");

            model.isAutoCalc = string.Equals(htmlAuto.GetAttribute("checked"), "true", StringComparison.OrdinalIgnoreCase);
            // int.Parse throws when the value of QdType is empty or not an integer.
            model.qdGljType = int.Parse(htmlQdType.GetAttribute("value"));
            model.isSaveRatio = string.Equals(isRatio, "true", StringComparison.OrdinalIgnoreCase);
            model.isSavePlan = string.Equals(isPlan, "true", StringComparison.OrdinalIgnoreCase);

            var htmlRatioTr = GetById("ratioTr");
            var htmlRatioRes = GetById("ratioResult");
            // Ratio rows are read only when ratioTr has a first child that is not disabled. Each
            // child of ratioResult yields one entry from its first select: the select's value
            // becomes the code, or -1 when blank, and the text of the select's parent becomes the
            // name.
            if (htmlRatioTr.Children.Count > 0 && !htmlRatioTr.Children[0].GetAttribute("disabled").Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                var ratioRes = htmlRatioRes.Children;
                foreach (HtmlElement item in ratioRes)
                {
                    var firSel = item.GetElementsByTagName("select");
                    var codeSel = firSel[0].GetAttribute("value");
                    var name = firSel[0].Parent.InnerText;
                    var ratio = new ADJ_Save_Ratio
                    {
                        name = name,
                        code = string.IsNullOrWhiteSpace(codeSel) ? "-1" : codeSel,
                        intelClass = 0
                    };
                    model.ratio.Add(ratio);
                }
            }

            var htmlPlanTr = GetById("planTr");
            var htmlPlanRes = GetById("scPlanResult");
            // Uses the same gate with planTr. Each row needs at least two selects, giving firCode
            // and secCode, with -1 for blanks.
            if (htmlPlanTr.Children.Count > 0 && !htmlPlanTr.Children[0].GetAttribute("disabled").Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                var planRes = htmlPlanRes.Children;
                foreach (HtmlElement item in planRes)
                {
                    var firSel = item.GetElementsByTagName("select");
                    var firCode = firSel[0].GetAttribute("value");
                    var secCode = firSel[1].GetAttribute("value");
                    var pric = new ADJ_Save_Plan
                    {
                        name = firSel[0].Parent.InnerText,
                        firCode = string.IsNullOrWhiteSpace(firCode) ? "-1" : firCode,
                        secCode = string.IsNullOrWhiteSpace(secCode) ? "-1" : secCode,
                    };
                    model.plan.Add(pric);
                }
            }

            //刷新比例取费区间
            if (model.isSaveRatio)
            {
                try
                {
                    // IsZbgcGclb decides which page element's markup is handed to IsSaveRatio. Any
                    // exception there is swallowed.
                    if (_result.IsZbgcGclb)
                        _result.IsSaveRatio(GetById("zbgcGclb").GetAttribute("innerHTML"));
                    else
                        _result.IsSaveRatio(GetById("fxgcGclb").GetAttribute("innerHTML"));
                }
                catch
                {
                    //没有定额部分，为降低低工的难度，暂时只能一直到
                }
            }
            else
            {
                // When ratios are not saved, the result's RecoverXml is called instead.
                _result.RecoverXml();
            }

            // The whole model goes to the project script as one JSON string argument.
            var json = SimpleJson.SerializeObject(model);
            _helper.XmGlj.RunScript("提供智能调价数据", new object[] { json });

            AutoAdjustPriceHelper.IsSavePlan = bool.Parse(isPlan);
            AutoAdjustPriceHelper.IsSaveRatio = bool.Parse(isRatio);
        }

        /// <summary>
        /// Returns null when the page has no element with that id.
        /// </summary>
        private HtmlElement GetById(string id)
        {
           return _wbsSummaryDetail.Document.GetElementById(id);
        }
        /// <summary>
        /// Resets all four counts, then adds only items with IsQd. For each such item, Fx counts
        /// its FxList, and De counts the items of each non-null Fxgc whose fee type is 人工费 and
        /// whose GlId is set. Cl sums those items' ChildItems. For example, a qd with two fx, one
        /// with a null Fxgc and one holding two matching items with 4 and 1 children, gives Qd 1,
        /// Fx 2, De 2 and Cl 5.
        /// </summary>
        private void CountInit(OneKeyResult result)
        {
            CountOfQd = 0;
            CountOfDe = 0;
            CountOfFx = 0;
            CountOfCl = 0;
            foreach (var item in result.Qds)
            {
                if (item.IsQd)
                {
                    CountOfQd++;
                    CountOfFx = CountOfFx + item.FxList.Count;
                    var de = (from fxItem in item.FxList
                              where fxItem.Fxgc != null
                              from deItem in fxItem.Fxgc.Items
                              where deItem.Gczjsj.FeeType.Value == RaldaZa.QD2013.Model.FeeTypeInt.人工费
                              where deItem.GlId != null
                              select deItem).ToList();
                    CountOfDe = CountOfDe + de.Count;
                    var cl = de.Aggregate(0, (current, deItem) => current + deItem.ChildItems.Count);
                    CountOfCl = CountOfCl + cl;
                }
            }
        }
        /// <summary>
        /// 定额子目 entries get the code, a space and the name; other types get the code alone.
        /// </summary>
        private static string GetFxFullName(RaldaZa.QD2013.Model.Fxgc fxgc)
        {
            string @fullName = fxgc.Gclx.Value == RaldaZa.QD2013.Model.GclxInt.定额子目
                                   ? string.Format("{0} {1}", fxgc.RationDetail.DetailCode, fxgc.RationDetail.Name)
                                   : fxgc.RationDetail.DetailCode;
            return @fullName;
        }
    }
}
