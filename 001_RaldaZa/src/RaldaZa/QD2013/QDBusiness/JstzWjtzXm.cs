/*
 * Applies rate adjustments to HL items in the bill (Qd) and section (Fb) trees, driven by the
 * TZJSGF parameter records, and holds the JstzConfigItem rows that decide which HL items a config
 * covers. DoExecWjtz walks the records, picks the tree from param3, and passes each HL to
 * ApplyQdHs or ApplyFbHs. Both register undo state before binding hsTZ.OprValue into the item,
 * using operations that JxtzHsUtils.GetHlOprs builds from YSFXDEJG. ApplyQdHs then also derives
 * FeeBackRate and TaxFeeBackRate from the item's own BL ratio. GetMatchConfig returns the first
 * JstzConfigItem whose IsMatch accepts an HL, which relies on the code-range rules in IsInclude.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness
{
    /*jgxsWjtz.xml文件项目节点*/
    public class JstzWjtzXm : WjtzXm
    {
        /// <summary>
        /// Config rows in stored order; GetMatchConfig returns the first row that matches, so order
        /// decides precedence.
        /// </summary>
        private List<JstzConfigItem> jstzWjtzCfgItems;
        /// <summary>
        /// 实例化对象.
        /// </summary>
        public JstzWjtzXm()
        {
            jstzWjtzCfgItems = new List<JstzConfigItem>();
        }

        public List<JstzConfigItem> JstzWjtzCfgItems
        {
            get { return jstzWjtzCfgItems; }
        }

        public override void LoadDataFile()
        {

        }
        public JstzConfigItem GetMatchConfig(HLItem hl)
        {
            // HL codes starting with "多", or whose first character passes IsZm, get no config; any
            // other code gets the first row whose IsMatch is true, or null.
            if (!hl.BH.StartsWith("多") && !hl.BH[0].IsZm())
            {
                return JstzWjtzCfgItems.FirstOrDefault(p => p.IsMatch(hl));
            }
            return null;
        }
        public override void DoExecWjtz(Element element)
        {
            throw new InvalidOperationException("该方法不适应人材机调整");
        }
        public override void DoExecWjtz()
        {
            // Each TZJSGF record drives one pass: param1 is checked against the category list,
            // param2 is the code given to AutoHsHlItem, and param3 selects the tree.
            var prms = FrmMdiMain.Document.XmInfo.CfgFileMgr.GetParams("TZJSGF").toStkHlRecs();
            if (prms == null || prms.Count < 0)
                return;
            if (FrmMdiMain.Document.XmInfo.stmt.ISYSJES == "1")
            {
                prms = prms.Where(p => @"人工,材料,机械".Contains(p.param1)).ToList();
            }
            var xm = (XmItem)Reflect.Instance.GetXmItem();
            foreach (var rec in prms)
            {
                // "qd" adjusts only the bill-tree HL items found for param2. "fbfx" and any
                // unknown value adjust every section group. "all" does both, first visiting the
                // FbGharm parent of each QDSumProp.
                switch (rec.param3)
                {
                    case "qd":
                        xm.Qd.AutoHsHlItem(rec.param2, (hl) => { ApplyQdHs(hl); }); break;
                    case "fbfx":
                        xm.Fb.AutoHsEachGharm((hl) => { ApplyFbHs(hl); }); break;
                    case "all":
                        foreach (QDSumProp prp in xm.SubList<QDSumProp>()) { prp.GetParent<FbGharm>().AutoHsHlItem(rec.param2, (hl) => { ApplyQdHs(hl); }); }
                        xm.Fb.AutoHsEachGharm((hl) => { ApplyFbHs(hl); });
                        break;
                    default:
                        xm.Fb.AutoHsEachGharm((hl) => { ApplyFbHs(hl); }); break;
                }
                // Headless runs skip the refresh. With a GUI, the current sheet node of the bill
                // view or the section view is refreshed after each record, chosen by Qd.IsDoHl.
                if (!RunOutEnviron.IsWithGui)
                    continue;
                if (xm.Qd.IsDoHl)
                    FrmMdiMain.Document.Qd.CurShtNode.RefreshChilds();
                else
                    FrmMdiMain.Document.Fb.CurShtNode.RefreshChilds();
            }
        }
        /// <summary>
        /// Works in two phases: it binds HsValue, then sets the two rates. Each phase registers its
        /// own undo delegate before it changes the item.
        /// </summary>
        void ApplyQdHs(HLItem hl)
        {
            Func<IMemento> undoHlmementoState = () =>
            {
                //跳过自动计算地方
                var isOk = ((Action)(() => hl.Qd.QuickMode = hl.Save()))
                .RunWithOutCompTz(false);
                return isOk ? null : hl.GetMemento();
            };
            UndoHelper.AddUndo(undoHlmementoState);
            if (RunOutEnviron.IsWithGui)
                hl.DataBind.SyncControlProp(hl.GetXmItem().Name);
            var exsString = Reflect.Instance.GetXmItem().stmt.YSFXDEJG;
            // HsValue is bound to hsTZ.OprValue with the HL-only operations GetHlOprs derives from
            // YSFXDEJG; DE terms in that expression contribute nothing here.
            hl.DataBind.AddDataBind("HsValue", "hsTZ.OprValue", "",
            LogCmdType.Query, "", "-1",
            beforeFlag: "Operations_DePubJgBack_" + JxtzHsUtils.GetHlOprs(exsString, true),
            skipLen: 1);
            hl.DataBind.SyncControl(LogCmdType.Query);
            //保证一个hl 只能被one变量 覆盖
            if (hl.FeeBackRate != 0 && hl.TaxFeeBackRate != 0) return;
            // The rate step runs when at least one of FeeBackRate and TaxFeeBackRate is zero, and
            // it then overwrites both; an item with both rates already nonzero keeps them.
            Func<IMemento> undoHlmementoState1 = () =>
            {
                //跳过自动计算地方
                var isOk = ((Action)(() =>
            hl.Qd.QuickMode = hl.Save()))
                .RunWithOutCompTz(false);
                return isOk ? null : hl.GetMemento();
            };
            UndoHelper.AddUndo(undoHlmementoState1);
            // GetBL gives a ratio, and the rates store its excess over 1; for example, 1.16
            // becomes 0.16.
            var rate = hl.GetBL();
            hl.FeeBackRate = rate - 1;
            if (RunOutEnviron.IsWithGui)
                hl.DataBind.SyncControlProp(hl.GetXmItem().Name);
            if (hl.IsTaxByTotal)
                hl.TaxFeeBackRate = rate - 1;
            else
            {
                // Without total-based tax, the tax rate adds the extra amount GetExTaxHls lists
                // for the default DE's ExTaxLevelItem. For example, rate 1.16 with an entry of
                // 0.02 gives 0.18. If the project has no extra tax or the level is not listed,
                // nothing is added.
                var dftDe = hl.GetDefaultFromDe();
                var xm1 = (XmItem)dftDe.XmItem;
                var taxHls = new Dictionary<ExTaxLevel, double>();
                if (xm1.Qd.IsExistExTax)
                    taxHls = hl.GetExTaxHls(null);
                hl.TaxFeeBackRate = rate - 1 + (taxHls.ContainsKey(dftDe.ExTaxLevelItem) ?
                    taxHls[dftDe.ExTaxLevelItem] : 0);
            }
        }
        /// <summary>
        /// Unlike ApplyQdHs, both rates come straight from hsTZ.OprValue with the same "* 0.01"
        /// expression, so FeeBackRate and TaxFeeBackRate are bound identically. There is no
        /// BL-based step and no guard against overwriting.
        /// </summary>
        void ApplyFbHs(HLItem hl)
        {
            Func<IMemento> undoHlmementoState = () =>
            {
                //跳过自动计算地方
                var isOk = ((Action)(() => hl.Qd.QuickMode = hl.Save()))
                .RunWithOutCompTz(false);
                return isOk ? null : hl.GetMemento();
            };
            UndoHelper.AddUndo(undoHlmementoState);
            if (RunOutEnviron.IsWithGui)
                hl.DataBind.SyncControlProp(hl.GetXmItem().Name);
            var exsString = Reflect.Instance.GetXmItem().stmt.YSFXDEJG;
            hl.DataBind.AddDataBind("FeeBackRate", "hsTZ.OprValue", "* 0.01",
                        LogCmdType.Query, "", "-1",
                        beforeFlag: "Operations_DePubJgBack_" + JxtzHsUtils.GetHlOprs(exsString, true),
                        skipLen: 1);
            hl.DataBind.AddDataBind("TaxFeeBackRate", "hsTZ.OprValue", "* 0.01",
                        LogCmdType.Query, "", "-1",
                        beforeFlag: "Operations_DePubJgBack_" + JxtzHsUtils.GetHlOprs(exsString, true),
                        skipLen: 1);
            hl.DataBind.SyncControl(LogCmdType.Query);
        }
    }
    /// <summary>
    /// 单费率换算调整的相关配置信息.
    /// </summary>
    /*jgxsWjtz.xml.XmNode.jstz.cfg.item*/
    public class JstzConfigItem
    {
        /// <summary>
        /// Fw2HlHsLb in JxtzHsUtils looks rows up by this name, using "人材机" or "机械".
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Comma-separated code ranges given to IsInclude; an HL is accepted when it falls in
        /// ClMatchRange and not in ClExRange.
        /// </summary>
        public string ClMatchRange { get; set; }
        public string ClExRange { get; set; }
        /// <summary>
        /// Read by JxtzHsUtils.Fw2HlHsLb as a comma list of category codes.
        /// </summary>
        public string LbMatch { get; set; }
        public string LbExclude { get; set; }
        public double Rate { get; set; }
        /*jgxsWjtz.xml.XmNode.jstz.cfg.item.属性*/
        /// <summary>
        /// 判定给定编号是否在指定范围内.
        /// </summary>
        /// <param name="range">范围字符串(支持类似20-26, 21,22,23,24 格式)</param>
        /// <param name="str">待匹配的字符串</param>
        /// <param name="mode">匹配模式,取值bh,mc,lb</param>
        /// <returns></returns>
        bool IsInclude(string range, string str, string mode = "bh")
        {
            // In code mode the literal "全部" matches nothing and a null code matches any range; the
            // "全部" test runs first, so it wins over a null code.
            if (range == "全部" && mode == "bh") return false;
            var xm = FrmMdiMain.Document.XmInfo;
            if (mode == "bh" && str == null) return true;
            // Each comma piece is tried in turn, and the first hit returns true; pieces are
            // trimmed only for the exact comparison.
            var bhArray = range.Split(',');
            foreach (var itemBH in bhArray)
            {
                if (mode == "bh" && itemBH.Trim() == str) return true;
                //mustMatchStr为编号前缀时
                if (mode == "bh" && str.StartsWith("3-") && itemBH.Length == 2 && !itemBH.Contains('-')) return true;
                if (mode == "bh" && itemBH.Contains('-'))
                {
                    double str1;
                    // Numeric codes are tested against inclusive bounds: "23" is inside "20-26"
                    // and "27" is not. Both bounds must parse as numbers, otherwise double.Parse
                    // throws.
                    if (double.TryParse(str, out str1))
                    {
                        int index = itemBH.IndexOf('-');
                        double num1 = double.Parse(itemBH.Substring(0, index));
                        double num2 = double.Parse(itemBH.Substring(index + 1));
                        if (num1 <= str1 && str1 <= num2) return true;
                    }
                    //工程量清单中规范中没有对应的编号的情况下进行调整
                    else
                    {
                        // For a non-numeric code, the text before the first '换' names an FbGharm
                        // in the project; for example, "3-5换" looks for group "3-5". If there is
                        // no such group, this piece is skipped.
                        string bh = str.Split('换')[0];
                        var pmFbGharm = xm.GetChildItem<FbGharm>(x => x.BH == bh);
                        if (pmFbGharm == null) continue;
                        var hl = pmFbGharm.GetChildItem<HLItem>(x => x.BH == str);
                        //找规范中的换
                        if (hl == null)
                        {
                            // Only when the group has no HL with the full code is the group asked
                            // for a "换" code under this range piece. That code must parse as a
                            // number before it is range-tested.
                            string hlBh = pmFbGharm.GetChildItem("换", itemBH);
                            if (hlBh != null && hlBh != "")
                            {
                                int index1 = itemBH.IndexOf('-');
                                double num1 = double.Parse(itemBH.Substring(0, index1));
                                double num2 = double.Parse(itemBH.Substring(index1 + 1));
                                str1 = double.Parse(hlBh);
                                if (num1 <= str1 && str1 <= num2) return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 判定给定的定额是否符合配置.
        /// </summary>
        /// <param name="hl">待判定的定额</param>
        /// <returns>符合返回true, 否则返回false</returns>
        public bool IsMatch(HLItem hl)
        {
                // Code or name can satisfy each range; for example, an HL inside ClMatchRange by
                // code but inside ClExRange by name is rejected. LbMatch, LbExclude and Rate play
                // no part here.
                var matchstr =  hl.BH;
                bool removeCl = IsInclude(this.ClExRange, matchstr) || IsInclude(this.ClExRange, hl.Name, mode: "mc");
                bool matchCl = IsInclude(this.ClMatchRange, matchstr) || IsInclude(this.ClMatchRange, hl.Name, mode: "mc");
                if (matchCl && !removeCl) return true;
            return false;
        }
    }
}
