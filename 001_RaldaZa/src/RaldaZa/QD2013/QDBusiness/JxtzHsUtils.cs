/*
 * Builds the command strings that drive conversion adjustments, and runs or reverts those
 * adjustments on a project. GetOprs, GetDeOprs and GetHlOprs parse the same expression syntax:
 * '*'-separated DE and HL terms, plus an optional '|' definition part. They turn it into a
 * sequence of commands whose fields are joined by \x01 and each ended by \x00, and they differ in
 * which terms they translate. With setOrCancel true, ExecHs uses the HsHelper singleton to turn
 * the chosen HL items' DEs into SQL, updates those items, rebuilds a log catalog of DEs and
 * registers undo. With setOrCancel false it reverts the matching logs instead. HsHelper is rebuilt
 * when the document's project id changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using RaldaZa.QD2013.Model;


namespace RaldaZa.QD2013.QDBusiness
{

    public static class JxtzHsUtils
    {
        /// <summary>
        /// Shared across calls; HsHelper replaces it when the document's XmiId differs from the
        /// stored helper's project.
        /// </summary>
        private static JxtzHsHelper _hsHelper;

        static IEnumerable<HLItem> GetValidItems(XmItem _xmItem)
        {
            var hlset = _xmItem.GetCol("编号");
            // Keeps HL items whose trimmed HsSfyx is "是" or "可" and whose BH is not already in the
            // project's "编号" column.
            var rets = _xmItem.EachChildsOfIs<HLItem>(p => new string[] { "是", "可" }.Contains(p.HsSfyx.Trim()) && !hlset.Contains(p.BH));
            return rets;
        }
        /// <summary>
        /// 静态单例
        /// </summary>
        public static JxtzHsHelper HsHelper
        {
            get
            {
                // Created on first use; a helper tied to another project is discarded and rebuilt.
                if (_hsHelper == null)
                    _hsHelper = new JxtzHsHelper();
                //切换项目后需要清空
                var xmi = FrmMdiMain.Document.XmInfo;
                if (_hsHelper.Xmi != null && _hsHelper.Xmi.XmiId != xmi.XmiId)
                    _hsHelper = new JxtzHsHelper();

                // Xmhl is refreshed on every get, even when the helper is reused.
                _hsHelper.Xmhl = Reflect.Instance.GetXmHl(xmi, true);
                return _hsHelper;
            }
        }
        /// <summary>
        /// 生成换算操作的shellstr 字符串
        /// </summary>
        /// <param name="exp">表达式</param>
        /// <param name="setOrCancle">置换或撤消.true:置换; false:撤消</param>
        /// <returns></returns>
        public static string GetOprs(string exp, bool setOrCancle)
        {
            // Default definition used when exp has no '|'; it contains no ':', so it yields no
            // param commands and no category renaming.
            string define = "initValue | initparam/";
            StringBuilder sbuilder = new StringBuilder();
            StringBuilder defSbuilder = new StringBuilder();
            bool isOk = setOrCancle;//true:置换 false:撤消
            //xx*number 
            if (exp.Contains('/'))//拆分表达式 获取第一个表达式
            {
                exp = exp.Split('/')[0];
            }
            if (exp.Contains('|'))
            {
                // With several '|', only the first two pieces are used: sks[0] as the expression
                // and sks[1] as the definition.
                string[] sks = exp.Split('|');
                define = sks[1];
                exp = sks[0];
            }
            string[] strs = exp.Split('*');
            var defs = define.Split('/');
            // Each definition piece is read as "name:value". The last '/'-piece is never read, and
            // pieces without exactly one ':' are skipped.
            for (int i = 0, len = defs.Length - 1; i < len; i++)
            {
                string item = defs[i];
                if (string.IsNullOrWhiteSpace(item)) continue;
                string[] subtrs = item.Split(':');
                if (subtrs.Length != 2) continue;
                defSbuilder.AppendFormat("param\x01var\x01{0}\x01{1}\x00", subtrs[0].Trim(), subtrs[1].Trim());
            }
            // Terms are handled independently and in order, so the result is the concatenation of
            // each term's commands.
            for (int i = 0, len = strs.Length; i < len; i++)
            {
                string item = strs[i];
                // Terms starting with DE (after leading spaces) become deItem commands and terms
                // starting with HL become hlItem commands; anything else is dropped, such as the
                // "1.2" in "HL.rg*1.2".
                if (item.TrimStart().StartsWith("DE"))
                {
                    //新换算#只替换压制定额
                    if (isOk && item.IndexOf("YZDEBH") == -1)
                    {
                        // When setting, a DE term without YZDEBH becomes a single set command with
                        // spaces and brackets stripped; for example, "DE1" gives
                        // set\x01deItem\x01DE1\x00. Only YZDEBH terms, or any DE term when
                        // cancelling, reach the dotted form below.
                        sbuilder.AppendFormat(isOk ? "set\x01deItem\x01{0}\x00" : "cancel_set\x01deItem\x01{0}\x00", item.Trim(' ', '[', ']'));
                        continue;
                    }
                    // A dotted term "A.B" emits two queries (DEBH = A, RE_DEBH = B) followed by
                    // set or cancel_set on B. For example, "DE.YZDEBH" gives query DEBH=DE, query
                    // RE_DEBH=YZDEBH, then set YZDEBH. Terms with no dot or several dots fall back
                    // to one command on the whole term.
                    var deBH = item.Trim('[', ']').Split('.');
                    if (deBH.Length == 2)
                    {
                        var DEBH = deBH[0].Trim();
                        var RE_DEBH = deBH[1].Trim();
                        if (isOk)
                            sbuilder.AppendFormat("query\x01deItem\x01DEBH\x01=\x01{0}\x00query\x01deItem\x01RE_DEBH\x01=\x01{1}\x00set\x01deItem\x01{2}\x00", DEBH, RE_DEBH, RE_DEBH);
                        else
                            sbuilder.AppendFormat("query\x01deItem\x01DEBH\x01=\x01{0}\x00query\x01deItem\x01RE_DEBH\x01=\x01{1}\x00cancel_set\x01deItem\x01{2}\x00", DEBH, RE_DEBH, RE_DEBH);
                    }
                    else
                        sbuilder.AppendFormat(isOk ? "set\x01deItem\x01{0}\x00" : "cancel_set\x01deItem\x01{0}\x00", item.Trim().Trim('[', ']'));
                    continue;
                }
                if (item.TrimStart().StartsWith("HL"))
                {
                    //rg*1.2
                    string[] subtrs = item.Split('.');
                    if (subtrs.Length == 2)
                    {
                        if (!subtrs[1].Contains('='))
                        {
                            // "HL.x" without '=' becomes a calc_transfer (or cancel_calc_transfer)
                            // on the whole term; the same happens to HL terms with no dot or
                            // several dots.
                            sbuilder.AppendFormat(isOk ? "calc_transfer\x01hlItem\x01{0}\x00" : "cancel_calc_transfer\x01hlItem\x01{0}\x00", item.Trim().Trim('[', ']'));
                            continue;
                        }
                        // Worked example: exp "HL.人工=3-1|k:rg" gives define "k:rg", so "人工"
                        // becomes "rg". The output is query\x01hlItem\x01BH\x01=\x013-1\x00
                        // followed by set\x01hlItem\x01rg: and then param\x01var\x01HL\x01rg\x00.
                        var subsubtrs = subtrs[1].Split('=');
                        // Each HL term gets its own copy of the definition commands, plus one more
                        // param that binds the text before the dot to the value name.
                        StringBuilder sb = new StringBuilder(defSbuilder.ToString());
                        var defsub = define.Split(':');
                        if (defsub.Length > 1)
                        {
                            var defv = defsub[1];
                            defv = defv.Split('|')[0];
                            defv = defv.Split('/')[0].Trim();
                            // Category words become codes only when the definition's value (the
                            // text after the first ':', cut at '|' and '/') is one of rg, jx, jsj
                            // or cl.
                            if (defv == "rg" || defv == "jx" || defv == "jsj" || defv == "cl")
                            {
                                subsubtrs[0] = subsubtrs[0].Replace("人工", "rg")
                                    .Replace("机械", "jx")
                                    .Replace("机上", "jsj")
                                    .Replace("材料", "cl");
                            }
                        }
                        // subtrs[0] is used untrimmed, so any leading spaces of the term stay in
                        // the param name.
                        sb.AppendFormat("param\x01var\x01{0}\x01{1}\x00", subtrs[0], subsubtrs[0]);
                        if (isOk)
                            sbuilder.AppendFormat("query\x01hlItem\x01BH\x01=\x01{0}\x00set\x01hlItem\x01{1}:{2}\x00", subsubtrs[1], subsubtrs[0].Trim().Trim('[', ']'), sb.ToString());
                        else
                            sbuilder.AppendFormat("query\x01hlItem\x01BH\x01=\x01{0}\x00cancel_set\x01hlItem\x01{1}:{2}\x00", subsubtrs[1], subsubtrs[0].Trim().Trim('[', ']'), sb.ToString());
                    }
                    else
                        sbuilder.AppendFormat(isOk ? "calc_transfer\x01hlItem\x01{0}\x00" : "cancel_calc_transfer\x01hlItem\x01{0}\x00", item.Trim().Trim('[', ']'));
                    continue;
                }
            }
            // An expression with no DE or HL terms gives an empty string.
            return sbuilder.ToString();
        }

        /// <summary>
        /// 生成换算操作的shellstr 字符串
        /// </summary>
        /// <param name="exp">表达式</param>
        /// <param name="setOrCancle">置换或撤消.true:置换; false:撤消</param>
        /// <returns></returns>
        public static string GetDeOprs(string exp, bool setOrCancle)
        {
            // Uses the same grammar as GetOprs, except that every DE term goes through the dotted
            // parsing with no YZDEBH shortcut, and the definition value is cut only at '/'.
            string define = "initValue | initparam/";
            StringBuilder sbuilder = new StringBuilder();
            StringBuilder defSbuilder = new StringBuilder();
            bool isOk = setOrCancle;//true:置换 false:撤消
                                    //xx*number 
            if (exp.Contains('/'))//拆分表达式 获取第一个表达式
            {
                exp = exp.Split('/')[0];
            }
            if (exp.Contains('|'))
            {
                string[] sks = exp.Split('|');
                define = sks[1];
                exp = sks[0];
            }
            string[] strs = exp.Split('*');
            var defs = define.Split('/');
            for (int i = 0, len = defs.Length - 1; i < len; i++)
            {
                string item = defs[i];
                if (string.IsNullOrWhiteSpace(item)) continue;
                string[] subtrs = item.Split(':');
                if (subtrs.Length != 2) continue;
                defSbuilder.AppendFormat("param\x01var\x01{0}\x01{1}\x00", subtrs[0].Trim(), subtrs[1].Trim());
            }
            for (int i = 0, len = strs.Length; i < len; i++)
            {
                string item = strs[i];
                if (item.TrimStart().StartsWith("DE"))
                {
                    // For example, "DE1" alone gives set deItem DE1 whether or not it contains
                    // YZDEBH, and "A.B" gives the two queries and a set on B.
                    var deBH = item.Trim('[', ']').Split('.');
                    if (deBH.Length == 2)
                    {
                        var DEBH = deBH[0].Trim();
                        var RE_DEBH = deBH[1].Trim();
                        if (isOk)
                            sbuilder.AppendFormat("query\x01deItem\x01DEBH\x01=\x01{0}\x00query\x01deItem\x01RE_DEBH\x01=\x01{1}\x00set\x01deItem\x01{2}\x00", DEBH, RE_DEBH, RE_DEBH);
                        else
                            sbuilder.AppendFormat("query\x01deItem\x01DEBH\x01=\x01{0}\x00query\x01deItem\x01RE_DEBH\x01=\x01{1}\x00cancel_set\x01deItem\x01{2}\x00", DEBH, RE_DEBH, RE_DEBH);
                    }
                    else
                        sbuilder.AppendFormat(isOk ? "set\x01deItem\x01{0}\x00" : "cancel_set\x01deItem\x01{0}\x00", item.Trim().Trim('[', ']'));
                    continue;
                }
                if (item.TrimStart().StartsWith("HL"))
                {
                    //rg*1.2
                    string[] subtrs = item.Split('.');
                    if (subtrs.Length == 2)
                    {
                        if (!subtrs[1].Contains('='))
                        {
                            sbuilder.AppendFormat(isOk ? "calc_transfer\x01hlItem\x01{0}\x00" : "cancel_calc_transfer\x01hlItem\x01{0}\x00", item.Trim().Trim('[', ']'));
                            continue;
                        }
                        var subsubtrs = subtrs[1].Split('=');
                        StringBuilder sb = new StringBuilder(defSbuilder.ToString());
                        var defsub = define.Split(':');
                        if (defsub.Length > 1)
                        {
                            var defv = defsub[1];
                            defv = defv.Split('/')[0].Trim();
                            if (defv == "rg" || defv == "jx" || defv == "jsj" || defv == "cl")
                            {
                                subsubtrs[0] = subsubtrs[0].Replace("人工", "rg")
                                    .Replace("机械", "jx")
                                    .Replace("机上", "jsj")
                                    .Replace("材料", "cl");
                            }
                        }
                        sb.AppendFormat("param\x01var\x01{0}\x01{1}\x00", subtrs[0], subsubtrs[0]);
                        if (isOk)
                            sbuilder.AppendFormat("query\x01hlItem\x01BH\x01=\x01{0}\x00set\x01hlItem\x01{1}:{2}\x00", subsubtrs[1], subsubtrs[0].Trim().Trim('[', ']'), sb.ToString());
                        else
                            sbuilder.AppendFormat("query\x01hlItem\x01BH\x01=\x01{0}\x00cancel_set\x01hlItem\x01{1}:{2}\x00", subsubtrs[1], subsubtrs[0].Trim().Trim('[', ']'), sb.ToString());
                    }
                    else
                        sbuilder.AppendFormat(isOk ? "calc_transfer\x01hlItem\x01{0}\x00" : "cancel_calc_transfer\x01hlItem\x01{0}\x00", item.Trim().Trim('[', ']'));
                    continue;
                }
            }
            return sbuilder.ToString();
        }

        /// <summary>
        /// 生成换算操作shell字符串
        /// </summary>
        /// <param name="exp"></param>
        /// <param name="setOrCancle"></param>
        /// <returns></returns>
        public static string GetHlOprs(string exp, bool setOrCancle)
        {
            // Same as GetOprs, but only HL terms are translated; DE terms and everything else are
            // dropped, so an expression made only of DE terms yields an empty string.
            string define = "initValue | initparam/";
            StringBuilder sbuilder = new StringBuilder();
            StringBuilder defSbuilder = new StringBuilder();
            bool isOk = setOrCancle;//true:置换 false:撤消
                                    //xx*number 
            if (exp.Contains('/'))//拆分表达式 获取第一个表达式
            {
                exp = exp.Split('/')[0];
            }
            if (exp.Contains('|'))
            {
                string[] sks = exp.Split('|');
                define = sks[1];
                exp = sks[0];
            }
            string[] strs = exp.Split('*');
            var defs = define.Split('/');
            for (int i = 0, len = defs.Length - 1; i < len; i++)
            {
                string item = defs[i];
                if (string.IsNullOrWhiteSpace(item)) continue;
                string[] subtrs = item.Split(':');
                if (subtrs.Length != 2) continue;
                defSbuilder.AppendFormat("param\x01var\x01{0}\x01{1}\x00", subtrs[0].Trim(), subtrs[1].Trim());
            }
            for (int i = 0, len = strs.Length; i < len; i++)
            {
                string item = strs[i];
                if (item.TrimStart().StartsWith("HL"))
                {
                    //rg*1.2
                    string[] subtrs = item.Split('.');
                    if (subtrs.Length == 2)
                    {
                        if (!subtrs[1].Contains('='))
                        {
                            sbuilder.AppendFormat(isOk ? "calc_transfer\x01hlItem\x01{0}\x00" : "cancel_calc_transfer\x01hlItem\x01{0}\x00", item.Trim().Trim('[', ']'));
                            continue;
                        }
                        var subsubtrs = subtrs[1].Split('=');
                        StringBuilder sb = new StringBuilder(defSbuilder.ToString());
                        var defsub = define.Split(':');
                        if (defsub.Length > 1)
                        {
                            var defv = defsub[1];
                            defv = defv.Split('/')[0].Trim();
                            if (defv == "rg" || defv == "jx" || defv == "jsj" || defv == "cl")
                            {
                                subsubtrs[0] = subsubtrs[0].Replace("人工", "rg")
                                    .Replace("机械", "jx")
                                    .Replace("机上", "jsj")
                                    .Replace("材料", "cl");
                            }
                        }
                        sb.AppendFormat("param\x01var\x01{0}\x01{1}\x00", subtrs[0], subsubtrs[0]);
                        if (isOk)
                            sbuilder.AppendFormat("query\x01hlItem\x01BH\x01=\x01{0}\x00set\x01hlItem\x01{1}:{2}\x00", subsubtrs[1], subsubtrs[0].Trim().Trim('[', ']'), sb.ToString());
                        else
                            sbuilder.AppendFormat("query\x01hlItem\x01BH\x01=\x01{0}\x00cancel_set\x01hlItem\x01{1}:{2}\x00", subsubtrs[1], subsubtrs[0].Trim().Trim('[', ']'), sb.ToString());
                    }
                    else
                        sbuilder.AppendFormat(isOk ? "calc_transfer\x01hlItem\x01{0}\x00" : "cancel_calc_transfer\x01hlItem\x01{0}\x00", item.Trim().Trim('[', ']'));
                    continue;
                }
            }
            return sbuilder.ToString();
        }
        /// <summary>
        /// Returns false when no HL has code jxBh, when the name prompt comes back empty, or, when
        /// setting, when the chosen items have no DEs. Otherwise it queues the work through
        /// mdlPrg.BeginInvoke, clears cost info and returns true. An empty name makes the user pick
        /// from the distinct HsMc values of the found items.
        /// </summary>
        public static bool ExecHs(XmItem xmItem, string jxBh, string name, bool setOrCancel)
        {
            if (setOrCancel)
            {
                //1.hl筛选
                var hls = xmItem.SubList<HLItem>().Where(x => x.BH == jxBh).ToList();
                if (hls.Count == 0)
                {
                    mdlPrg.ShowMsgErrBox("没有找到换算,请检查是否正确操作");
                    return false;
                }
                if (name == "")
                {
                    var lsName = hls.DistinctValue(x => x.HsMc);
                    name = mdlPrg.ShowInputBox("请选择调整项目", lsName, 350);
                    if (name == "")
                    {
                        return false;
                    }
                }
                //2.筛选插入de
                var mustdel = new List<DEItem>();
                foreach (var item in hls)
                {
                    if (item.HsMc != name)
                        continue;
                    // Only items whose HsMc equals the chosen name contribute DEs; they are cast
                    // to JxtzDE, so each such item must be one.
                    var ls = ((JxtzDE)item).GetSortDes();
                    mustdel.AddRange(ls);
                }
                if (mustdel.Count == 0)
                {
                    mdlPrg.ShowMsgErrBox("没有找到换算,请检查是否正确操作");
                    return false;
                }
                // The SQL is built from the collected DEs before any of them are removed below.
                var defsql = JxtzHsUtils.HsHelper.GetDeSqls(mustdel);
                //执行调整
                var startId = ElementBuilder.NextID;
                XmDb.InitDBBase(xmItem.XMDB);
                var lslog = new List<DePubHsLog>();
                // Inside the invoked block, an undo action that repeats the update, removal and
                // logging steps is registered first, and then the same steps run directly.
                mdlPrg.BeginInvoke(form =>
                {
                    //1.保存操作过程*//*
                    UndoHelper.AddUndo(() =>
                    {
                        foreach (var item in hls)
                        {
                            if (item.HsMc != name)
                                continue;
                            ((JxtzDE)item).UpdateHs(defsql);
                        }
                        foreach (var item in mustdel)
                        {
                            xmItem.Remove(item);
                        }
                        var ls = ((JxtzHlBase)hls[0].Parent).SortTreeDes();
                        //2.执行日志
                        var delctlg = new JxtzHlDeCatalog()
                        {
                            GcCatalogType = ConstValue.TZGCLB_QDQD_TB,
                            Name = "---调整增加工程量---" + name
                        };
                        var delog = new DePubHsLog(delctlg);
                        delog.Operations = JxtzHsUtils.GetDeOprs(FrmMdiMain.Document.XmInfo.stmt.YSFXDEJG, true);
                        lslog.Add(delog);
                        delog.AddChildInTail(delctlg);
                        //3.倒序插入DE
                        int cnt = ls.Count;
                        for (int i = cnt - 1; i >= 0; i--)
                        {
                            var item = ls[i];
                            delctlg.AddChildInTail(item);
                        }
                    });
                    // Counts the elements under the first found item's parent before the removals
                    // below.
                    var insItems = ((JxtzHlBase)hls[0].Parent).OldSubList<Element>().Count();
                    // Above WSTR_DeCount elements, the hls with the selected HsMc are updated with defsql
                    // through Update, else through UpdateHs. Either way the DEs are removed and the log is
                    // written; above WSTR_DeCount the table is then saved once.
                    if (insItems > ConstValue.WSTR_DeCount)
                    {
                        for (int i = 0; i < hls.Count; i++)
                        {
                            if (hls[i].HsMc != name)
                                continue;
                            ((JxtzDE)hls[i]).Update(defsql);
                        }
                    }
                    else
                    {
                        //1.保存操作过程*//
                        foreach (var item in hls)
                        {
                            if (item.HsMc != name)
                                continue;
                            ((JxtzDE)item).UpdateHs(defsql);
                        }
                    }
                    foreach (var item in mustdel)
                    {
                        xmItem.Remove(item);
                    }

                    var ls = ((JxtzHlBase)hls[0].Parent).SortTreeDes();
                    //2.执行日志
                    var delctlg = new JxtzHlDeCatalog()
                    {
                        GcCatalogType = ConstValue.TZGCLB_QDQD_TB,
                        Name = "---调整增加工程量---" + name
                    };
                    var delog = new DePubHsLog(delctlg);
                    // The log's Operations come from GetDeOprs on the project's YSFXDEJG
                    // expression in set mode, and the catalog name ends with the chosen name.
                    delog.Operations = JxtzHsUtils.GetDeOprs(FrmMdiMain.Document.XmInfo.stmt.YSFXDEJG, true);
                    lslog.Add(delog);
                    delog.AddChildInTail(delctlg);
                    //3.倒序插入DE
                    int cnt = ls.Count;
                    // Adding from the last element back leaves the catalog holding the sorted DEs
                    // in reverse order.
                    for (int i = cnt - 1; i >= 0; i--)
                    {
                        var item = ls[i];
                        delctlg.AddChildInTail(item);
                    }
                    if (insItems > ConstValue.WSTR_DeCount)
                        hls[0].XmItem.Qd.SaveToTable();
                });
                //清空造价信息
                ConstValue.ResetZJJG(FrmMdiMain.Document.XmInfo, FrmMdiMain.Document);
                var mementos = ((IMemento)xmItem.AllChildsOf<JxtzHsListTZ>()).Enumerate().ToList();
                var tzmemento = new JxtzHsTZActionMemento(mementos);
                var hsLogMemento = new DeHsLogActionMemento(lslog);
                return true;
            }
            else
            {
                // The cancel path needs no DEs. It reverts the DePubHsLog entries named name + "_"
                // whose parent catalog is not a "项目节" node, ordered by Tag.
                var mustdel = new List<IElement>();
                //获取所有的
                var hls = xmItem.SubList<HLItem>().Where(x => x.BH == jxBh).ToList();
                if (hls.Count == 0)
                {
                    mdlPrg.ShowMsgInforBox("没有找到换算,请检查是否正确操作");
                    return false;
                }
                if (name == "")
                {
                    var lsName = hls.DistinctValue(x => x.HsMc);
                    name = mdlPrg.ShowInputBox("请选择调整项目", lsName, 350);
                    if (name == "")
                    {
                        return false;
                    }
                }
                //2.筛选换算日志
                var logs = xmItem.SubList<DePubHsLog>().Where(p => p.Name == name + "_") //log日志
                                                        //去掉项目节,然后倒序
                    .Where(p => p.Parent.GcCatalogType != "项目节").OrderBy(p => p.Tag).ToList();

                //3.执行撤出操作
                mdlPrg.BeginInvoke(form =>
                {
                    // The undo memento combines the logs' own mementos with one action per found
                    // item; each of these actions clears every found item through UpdateHs(null).
                    var mementos = ((IMemento)logs).Enumerate().Concat(hls.Select(hl => new ActionMemento(() =>
                    {
                        foreach (var item in hls)
                            ((JxtzDE)item).UpdateHs(null);
                    }, () => { }))).ToList();
                    //执行撤出操作
                    var tzmemento = new JxtzHsTZActionMemento(mementos);
                    UndoHelper.AddUndo(tzmemento);
                    //执行回退
                    foreach (var item in logs)
                    {
                        var cat = item.Parent;
                        // A catalog left empty whose own parent is a "项目节" node is removed before
                        // the log is reverted with DoReturn.
                        if (cat.SubCount == 0 && cat.Parent.GcCatalogType == "项目节")
                        {
                            ((HsLogBase)item).Parent.Remove(cat);
                        }
                        item.DoReturn();
                    }
                });
                //清空造价信息
                ConstValue.ResetZJJG(FrmMdiMain.Document.XmInfo, FrmMdiMain.Document);

                var hsLogMemento = new DeHsLogActionMemento(logs);
                return true;
            }
        }

        private static HlHsLb Fw2HlHsLb(string hlfw)
        {
            // hlfw is split on '-'. A second piece of "人" or "材" selects the "人材机" config row and
            // anything else selects "机械". The first piece is then looked up in that row's LbMatch
            // list. For example, "03-机" with LbMatch "01,03" gives 1.16, otherwise the rate is
            // 1.3. hlfw needs at least one '-', and a row with the chosen name must exist.
            var cfgStr = (hlfw.Split('-')[1] == "人" || hlfw.Split('-')[1] == "材") ? "人材机" : "机械";
            var wjtzmgr = (JstzWjtzXm)FrmMdiMain.Document.XmInfo.CfgFileMgr.GetProperty("JSTZ");
            var jsItem = wjtzmgr.JstzWjtzCfgItems.FirstOrDefault(x => x.Name == cfgStr);
            var cfglbStr = hlfw.Split('-')[0];
            var setDlg = jsItem.LbMatch;
            var cfglbArr = setDlg.Split(',');
            var rate = 1.3;
            if (cfglbArr.Contains(cfglbStr))
            {
                rate = 1.16;
            }
            return new HlHsLb("", rate);
        }
    }
}
