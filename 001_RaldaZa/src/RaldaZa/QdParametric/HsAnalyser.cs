/*
 * Turns an HsAnalyseContext into one flat list of HsBase conversion items by running four passes
 * in a fixed order: THs, DjHs, material replacement, then added rations. Each pass resets the
 * single shared VarService, loads the context properties into it, picks rules from IHsStore whose
 * Qdbh matches or is "Common", executes them, and builds items through IHsService from the lists
 * the VarService filled. Because that VarService is shared, the passes must run one after another,
 * and each Reset discards the previous pass's state. The replacement pass may rewrite
 * context.ZcList, and the add pass may insert rations into IRationStore.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QdParametric
{
    class HsAnalyser
    {
        readonly VarService _varService;
        readonly IHsService _hsService;
        readonly IHsStore _hsStore;
        readonly IZcFreqStore zcFreqs;
        readonly IRationStore rationStore;

        public HsAnalyser(VarService varService, IHsService hsService, IHsStore hsStore, IZcFreqStore zcFreqs, IRationStore rationStore)
        {
            _varService = varService;
            _hsService = hsService;
            _hsStore = hsStore;
            this.zcFreqs = zcFreqs;
            this.rationStore = rationStore;
        }

        /// <summary>
        /// 分析换算
        /// </summary>
        /// <param name="context">基础数据</param>
        public List<HsBase> Analyse(HsAnalyseContext context)
        {
            var items = new List<HsBase>();

            // A failed pass returns HsItems as null, so the ?? substitutes an empty sequence; one
            // pass failing does not stop the later passes.
            items.AddRange(AnalyseThs(context).HsItems ?? Enumerable.Empty<HsBase>());
            items.AddRange(AnalyseDjhs(context).HsItems ?? Enumerable.Empty<HsBase>());

            // 先替换主材，再处理新增主材
            items.AddRange(AnalyseZc(context).HsItems ?? Enumerable.Empty<HsBase>());
            items.AddRange(AnalyseAddDe(context).HsItems ?? Enumerable.Empty<HsBase>());

            return items;
        }

        HsAnalyseResult AnalyseThs(HsAnalyseContext context)
        {
            // Reset clears whatever the previous pass left, and the whole property map is then
            // attached as-is rather than added entry by entry.
            _varService.Reset();
            _varService.Properties = context.Properties;

            // The query is deferred, so Count() and ToList() each enumerate THsList again. With no
            // matching rule the pass fails rather than succeeding empty.
            var thses = _hsStore.THsList.Where(x => x.Qdbh == context.Qdbh || x.Qdbh == "Common");
            if (thses.Count() == 0)
            {
                return HsAnalyseResult.Fail();
            }

            var result = _varService.ExecTHses(thses.ToList());
            if (result == false)
            {
                return HsAnalyseResult.Fail();
            }

            // Builds from _varService.THsList, which is the list that ExecTHses filled.
            var items = _hsService.BuildTHses(_varService.THsList);
            foreach (var item in items)
            {
                // Overwrites HsInfo with a title built from DeBh and DeMc, ending in a newline.
                item.HsInfo = "定额标题 : " + item.DeBh + " " + item.DeMc + Environment.NewLine;

                // Every item gets the same log text, taken from the shared service after all the
                // rules ran.
                item.HsLog = _varService.GetLog();
            }

            return HsAnalyseResult.Succeed(items);
        }

        HsAnalyseResult AnalyseDjhs(HsAnalyseContext context)
        {
            // Properties must be non-null here because the loop enumerates it.
            _varService.Reset();

            #region 更新部件
            foreach (var item in context.Properties)
            {
                _varService.AddVar(item.Key, item.Value);
            }
            #endregion

            var hses = _hsStore.DjHsList.Where(x => x.Qdbh == context.Qdbh || x.Qdbh == "Common");
            if (hses.Count() == 0)
            {
                return HsAnalyseResult.Fail();
            }

            var result = _varService.ExecDjHses(hses.ToList());
            if (result == false)
            {
                return HsAnalyseResult.Fail();
            }

            var djhses = _hsService.BuildDjHses(_varService.DjHsList);
            foreach (var item in djhses)
            {
                item.HsLog = _varService.GetLog();
            }

            return HsAnalyseResult.Succeed(djhses);
        }

        HsAnalyseResult AnalyseZc(HsAnalyseContext context)
        {
            // Only under this exact schema string is ZcList reordered by usage frequency and
            // topped up before the rules run.
            if (context.HsSchema == "叠加换算 + 主材取经常使用频率")
            {
                // Cap on how many materials are kept.
                var injzsyrate = 5;
                // Deferred query sorted by Sl, descending. It is re-evaluated every time it is
                // enumerated, including once per material inside the ordering below, where a
                // material with no record sorts by Sl's default value.
                var freqs = from x in zcFreqs.Frequencies
                            orderby x.Sl descending
                            select x;

                // 排序，最频繁5
                var zcs = (from x in context.ZcList
                           orderby freqs.Where(xx => xx.SrcBh == x.ClBh).Select(xx => xx.Sl).FirstOrDefault() descending
                           select x).ToList();

                // 不足则补充
                if (zcs.Count <= injzsyrate)
                {
                    // Example: 3 selected materials and 20 frequency records give total = min(5,
                    // 20) = 5, so up to 5 more are appended (8 in all); the Take below keeps the 3
                    // originals plus the 2 most frequent additions.
                    var total = Math.Min(injzsyrate, freqs.Count());
                    var current = 0;
                    foreach (var item in freqs)
                    {
                        // Skips records whose material is already listed, so ClBh values are not
                        // duplicated.
                        if (zcs.Any(x => x.ClBh == item.SrcBh))
                        {
                            continue;
                        }

                        // A record contributes only if TzclList has that ClBh for the same Qdbh.
                        // Records without a match are skipped and do not count toward total.
                        var cl = _hsStore.TzclList.FirstOrDefault(x => x.ClBh == item.SrcBh && x.Qdbh == context.Qdbh);
                        if (cl != null)
                        {
                            zcs.Add(cl);
                            if (++current >= total)
                            {
                                break;
                            }
                        }
                    }
                }
                // Keeps the first five: the original selections in frequency order, followed by
                // the appended materials in frequency order.
                context.ZcList = zcs.Take(injzsyrate).ToList();
            }

            _varService.Reset();
            foreach (var item in context.Properties)
            {
                _varService.AddVar(item.Key, item.Value);
            }

            // Unlike the other passes, an empty rule set does not fail here; ExecZcHses still runs
            // with the possibly rewritten ZcList.
            var hses = _hsStore.ReplaceZcHsList.Where(x => x.Qdbh == context.Qdbh || x.Qdbh == "Common");

            var zcresult = _varService.ExecZcHses(hses.ToList(), context.ZcList);
            if (zcresult == false)
            {
                return HsAnalyseResult.Fail();
            }

            // 跳过后续处理
            if (context.HasZcSelected == false)
            {
                // The rules are executed even when nothing is selected, but the pass then succeeds
                // empty without building replacement items.
                return HsAnalyseResult.Succeed(Enumerable.Empty<HsBase>());
            }

            var items = _hsService.BuildZcHses(_varService.ZcHsList);
            foreach (var item in items)
            {
                _varService.UpdateHsInfo(item);
            }

            return HsAnalyseResult.Succeed(items);
        }

        /// <summary>
        /// 添加定额
        /// </summary>
        HsAnalyseResult AnalyseAddDe(HsAnalyseContext context)
        {
            _varService.Reset();
            foreach (var item in context.Properties)
            {
                _varService.AddVar(item.Key, item.Value);
            }

            // Only rules with an empty SrcClBh apply, and they are executed with a null material
            // list.
            var hses = _hsStore.ReplaceZcHsList.Where(
                x => (x.Qdbh == context.Qdbh || x.Qdbh == "Common") && x.SrcClBh == "");
            if (hses.Count() == 0)
            {
                return HsAnalyseResult.Fail();
            }

            var result = _varService.ExecZcHses(hses.ToList(), null);
            if (result == false)
            {
                return HsAnalyseResult.Fail();
            }

            var items = _hsService.BuildAddDes(_varService.ZcHsList);
            foreach (var item in items)
            {
                _varService.UpdateHsInfo(item);
            }

            // Under this other schema string, each added item gets a new Ration keyed by its Qdbh,
            // DeBh and ClBh, and that Ration is inserted into rationStore. Each Analyse call
            // therefore inserts again.
            if (context.HsSchema == "替换主材 + 主材取经常使用10")
            {
                foreach (var item in items)
                {
                    item.Ration = new Ration { Qdbh = item.Qdbh, Debh = item.DeBh, Clbh = item.ClBh };
                    rationStore.Insert(item.Qdbh, item.DeBh, item.Ration);
                }
            }

            return HsAnalyseResult.Succeed(items);
        }
    }
}
