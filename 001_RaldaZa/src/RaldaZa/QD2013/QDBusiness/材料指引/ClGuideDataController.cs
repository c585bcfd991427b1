/*
 * Matches a unit project's material rows (DwJgclItem) against the workspace's project items and
 * builds JgclMatchItem results. It also filters those results by keyword, ranks candidate
 * materials with a weighted search engine, and supplies comparers for ordering rows and matches.
 * Every operation reads from the single IDocumentWorkspace chosen at construction, either the
 * active workspace or one passed in. The finder that does the item matching is taken from that
 * workspace lazily through FindHelper, or fetched directly with JgclMatchXmFinder.GetFinder. The
 * typical flow is JgClMatchItemsInit, which calls MatchJgCl per row, then JgDoFilter on the list,
 * then DoSearch to find candidates for one selected item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.材料;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.QDBusiness.材料指引
{
    public class ClGuideDataController
    {
        /// <summary>
        /// Set only by the constructors. It supplies CurXmItemsDic, ClCalcProvider.AllHzItems and
        /// the finder used by every matching method.
        /// </summary>
        private IDocumentWorkspace _workspace;
        private JgclMatchXmFinder _findHelper;
        /// <summary>
        /// Created on first read from _workspace and reused afterwards, so the workspace must
        /// already be set when this is first read. Assigning null makes the next read fetch a new
        /// finder.
        /// </summary>
        private JgclMatchXmFinder FindHelper
        {
            get
            {
                if (_findHelper == null)
                {
                    _findHelper = JgclMatchXmFinder.GetFinder(this._workspace);
                }

                return _findHelper;
            }
            set { _findHelper = value; }
        }

        /// <summary>
        /// Captures whichever workspace is active at construction time. A workspace activated later
        /// is not picked up by this instance.
        /// </summary>
        public ClGuideDataController()
        {
            this._workspace = DefaultDocumentWorkspace.ActiveDocumentWorkspace;
        }

        public ClGuideDataController(IDocumentWorkspace workspace)
        {
            this._workspace = workspace;
        }

        #region 绑定土方人材机匹配项和保存信息
        
        /// <summary>
        /// Looks for a match already in isMatchItems with the same XmId and a USInfoID equal to the
        /// hl's Hlbh. If none is found, it builds a fresh item from the hl and flags it IsBcp. The
        /// fresh item is not added to isMatchItems. If one is found, it flags the item as saved,
        /// stores the saved quantity and amount, and searches the workspace for matching quantity
        /// items. Both branches end by recording newhl on the item.
        /// </summary>
        public void AssignXmItemBcpItemsKzj(HLItem newhl, List<JgclMatchItem> isMatchItems)
        {
            // 绑定未保存
            var bcp = isMatchItems.Find(x => x.XmId == newhl.Xmid && x.USInfoID == newhl.Hlbh);

            // 绑定保存信息
            if (bcp == null)
            {
                bcp = new JgclMatchItem();
                bcp.Setting = newhl.Setting;
                
                bcp.CalcClMatchInfoFromHl(newhl);
                // 合同暂估材料
                bcp.IsBcp = true;
            }
            else
            {
                // The saved quantity and amount come from the old-style copy of the hl, not from
                // newhl itself.
                var tmp = newhl.CopyToOldHl();
                bcp.IsBcp = false;

                // 已经保存的暂估
                bcp.SaveCount = tmp.Gclmount;
                bcp.SaveValue = tmp.Amount;
                bcp.Gclmc = "已保存" + (bcp.IsEntity() ? "[实体清单]" : "[非实体清单]");

                // 从工作空间匹配工程量明细
                bcp.GclItems = bcp.IsEntity() ? FindHelper.SearchMatchItems(bcp.VmFee) :
                    FindHelper.SearchKxmMatchItems(bcp.VmKxm, bcp.GcebsEntry._ParentCode);
                // When the search returns null, EnableGclSearch keeps whatever value it had
                // before.
                if (bcp.GclItems != null)
                {
                    bcp.EnableGclSearch = bcp.GclItems.Count() > 0;
                }

            }

            bcp.SaveOldHlXmItem(newhl);
        }

        #endregion

        #region 获取匹配的人材机项，新人材机项(暂估项)

        /// <summary>
        /// Matches each row against every item list in the workspace's CurXmItemsDic. Rows with no
        /// match are dropped. When isYzgj is true, only items whose category text contains "暂估" are
        /// kept. dwgc is passed through so that MatchJgCl can resolve UsInfoID. The result is
        /// sorted by JgclMatchItem's default comparer.
        /// </summary>
        public List<JgclMatchItem> JgClMatchItemsInit(List<DwJgclItem> dwJgClSbItems,
            Dwgc dwgc, string selectedType = "甲供材料", bool isYzgj = false)
        {
            List<JgclMatchItem> jgClItems = new List<JgclMatchItem>();
            var curDic = _workspace.CurXmItemsDic;
            var _allHzItems = _workspace.ClCalcProvider.AllHzItems;

            // 新的人材机清单，查询出所有匹配的数据
            for (int i = 0; i < dwJgClSbItems.Count; i++)
            {
                var clItem = MatchJgCl(curDic, _allHzItems, dwJgClSbItems[i], selectedType, dwgc);
                if (clItem != null)
                {
                    if (isYzgj && !clItem.Gccllb.Contains("暂估"))
                        continue;
                    jgClItems.Add(clItem);
                }
            }
            jgClItems.Sort();

            return jgClItems;
        }

        /// <summary>
        /// Limits matching to the items found recursively under one catalog, held under the single
        /// key tmpFx.Fxid. No Dwgc is passed to MatchJgCl, so every returned item gets UsInfoID 0.
        /// </summary>
        public List<JgclMatchItem> JgClMatchItemsInit(List<DwJgclItem> dwJgClSbItems,
            Fxgc tmpFx, GcCatalog catalog, string selectedType = "甲供材料", bool isYzgj = false)
        {
            List<JgclMatchItem> jgClItems = new List<JgclMatchItem>();
            var curDic = new Dictionary<string, List<XmItem>>();
            var _allHzItems = _workspace.ClCalcProvider.AllHzItems;
            var xmItems = new List<XmItem>();
            var catalogs = new List<GcCatalog>();
            catalogs.Add(catalog);
            xmItems = QuickFindHelper.FindRecursiveXmItemsFromCatalogs(_workspace, catalogs);
            curDic.Add(tmpFx.Fxid, xmItems);

            // 新的人材机清单，查询出所有匹配的数据
            for (int i = 0; i < dwJgClSbItems.Count; i++)
            {
                var clItem = MatchJgCl(curDic, _allHzItems, dwJgClSbItems[i], selectedType);
                if (clItem != null)
                {
                    if (isYzgj && !clItem.Gccllb.Contains("暂估"))
                        continue;
                    jgClItems.Add(clItem);
                }
            }
            jgClItems.Sort();

            return jgClItems;
        }
        #endregion

        #region 匹配项过滤

        /// <summary>
        /// Keeps the items for which any space-separated keyword term matches the chosen field. A
        /// new list is returned, and the caller's list is left unchanged.
        /// </summary>
        public List<JgclMatchItem> JgDoFilter(List<JgclMatchItem> jgclItems, ClGuideFilter filter)
        {
            jgclItems = jgclItems.Where(x => JgMatchFilter(x, filter)).ToList();
            return jgclItems;
        }

        public List<ZyClMatchItem> ZcDoFilter(List<ZyClMatchItem> zyClItems, ClGuideFilter filter)
        {
            zyClItems = zyClItems.Where(x => ZcMatchFilter(x, filter)).ToList();

            return zyClItems;
        }

        public List<XmZyClMatchItem> XmZcDoFilter(List<XmZyClMatchItem> zyClItems, ClGuideFilter filter)
        {
            zyClItems = zyClItems.Where(x => XmZcMatchFilter(x, filter)).ToList();

            return zyClItems;
        }

        #endregion
        #region 人材机材料匹配
        /// <summary>
        /// Builds the match parameters from one row and asks the finder for the best head project
        /// item. It returns null when no head item is found. For main materials it also returns
        /// null when no summary item matches. Otherwise it attaches the head material info, copies
        /// the row's code, category, name, spec, unit and judge value onto the item, and resolves
        /// UsInfoID from curDwgc. Only one best match is produced per row.
        /// </summary>
        public JgclMatchItem MatchJgCl(Dictionary<string, List<XmItem>> CurXmItemsDic, 
            List<ClHzItem> clHzItems,
            DwJgclItem dwJgclItem, string selectedType = "甲供材料",
            Dwgc curDwgc = null)
        {
            var tmpClItem = new JgclMatchItem(_workspace);
            tmpClItem.SourceData = dwJgclItem;

            JgclMatchXmItemInfo headXmInfo = null;
            var paraMci = new JgclMatchParam();
            paraMci.TryCode = dwJgclItem.Xmbh;
            paraMci.TryLb = dwJgclItem.LB;
            paraMci.TryTzxx = dwJgclItem.Tzxx;
            paraMci.TryFxbh = dwJgclItem.Fxmc;
            paraMci.TryMc = dwJgclItem.MC;
            paraMci.TryGgxh = dwJgclItem.GG;
            paraMci.TryDw = dwJgclItem.DW;
            paraMci.TagIsGs = "否";
            paraMci.TryVprice = dwJgclItem.Price;
            paraMci.TryVmount = dwJgclItem.SL;
            paraMci.TryVfee = dwJgclItem.Cost;
            paraMci.IsTdCl = tmpClItem.IsTdCl();

            string clnm = dwJgclItem.ClLbmc;
            // Checks run in order and the first substring found wins. A category containing "机械"
            // becomes Jx even if it also contains "主要材料". A category containing none of the four
            // words becomes Unknow.
            paraMci.TryXmType = clnm.Contains("机械") ? JgclMatchType.Jx : 
                clnm.Contains("专业设备") ? JgclMatchType.Zy :
                clnm.Contains("主要材料") ? JgclMatchType.Hl : 
                clnm.Contains("未计价材料") ? JgclMatchType.Wj : JgclMatchType.Unknow;

            // Only the two named values set TagTag1, TryFeetype, TryClLb, TargetKind and
            // EnableGcClSearch. Any other selectedType leaves these at their defaults.
            switch (selectedType)
            {
                case "甲供材料":
                    paraMci.TagTag1 = dwJgclItem.ClLbmc;
                    // 甲供匹配工程暂估材料
                    // 过滤打X的属于单价构成存在材料项
                    paraMci.TargetKind = "没有XX项";
                    paraMci.EnableGcClSearch = false;
                    break;
                case "供应商供料":
                    // 供方供料匹配工作材料
                    // 自联动设备、独立费用
                    paraMci.TryFeetype = "持平";
                    paraMci.TryClLb = dwJgclItem.ClLbmc;
                    paraMci.TargetKind = "X+材料";
                    paraMci.EnableGcClSearch = false;
                    break;
            }

            // 匹配项可以含有新暂估项
            paraMci.IsCloneWhenNo = true;
            
            // The outcome is judged by whether headXmInfo was filled through ref, not by the
            // returned value.
            var matchResult = JgclMatchXmFinder.GetFinder(_workspace)
                .TryMatchXmInfo(CurXmItemsDic, paraMci, ref headXmInfo);
            
            // 没有匹配的上项目数据不予理会
            // 只匹配出最合适一项即可
            if (headXmInfo == null)
                return null;

            // 核算主材匹配数量需修正
            if (paraMci.TryXmType == JgclMatchType.Hl && clHzItems != null)
            {
                // The summary item is matched on BaseClsdId. If it is not a bought-in item, the
                // price is recomputed as fee divided by quantity. For example, Clf 1200 and Clfxhl
                // 40 give a price of 30. A bought-in item keeps the source row's price.
                var mergeRes = clHzItems.Find(x => x.BaseClsdId == tmpClItem.HeadXmbhid);
                if (mergeRes != null)
                {
                    paraMci.TryVfee = mergeRes.Clf;
                    paraMci.TryVmount = mergeRes.Clfxhl;
                    paraMci.TryVprice = mergeRes.IsBcp ? headXmInfo.SourceClData.Price :
                        mergeRes.Clf / mergeRes.Clfxhl;
                }
                else
                    return null;

            }

            // 这里只取得材料项所在子目行，不执行复制操作
            var MatchXmItem = headXmInfo.XmItem; 

            // The search kind is reset from the match item itself before the second finder call,
            // replacing the type derived from the category name.
            paraMci.TryXmType = tmpClItem.GetSearchKind();
            JgclMatchClItemInfo headClInfo = null;
            matchResult = JgclMatchXmFinder.GetFinder(_workspace)
                .AssignHeadItemInfoForMatch(MatchXmItem, ref headClInfo);

            // If no head material info is found, the item is still returned, but without
            // HeadClInfo and the values that AssignValueBefore2015 would have set.
            if (headClInfo != null)
            {
                tmpClItem.HeadClInfo = headClInfo;
                tmpClItem.AssignValueBefore2015(MatchXmItem);
            }

            var cp = dwJgclItem.DwHz;
            // The summary row is looked up only when a Dwgc is given and DwHz lies in (0, 1]. For
            // example, 0.5 is looked up, while 0 or 2 gives UsInfoID 0.
            var rcj = curDwgc == null || cp <= 0m || cp > 1 ? null : curDwgc.FindDwHzItem(cp);
            tmpClItem.UsInfoID = rcj == null ? 0 : rcj.Dwid;
            
            tmpClItem.LastId = dwJgclItem.Cllx2;
            // 材料编码
            tmpClItem.Gccllxbm = dwJgclItem.MxId;
            // 材料类型
            tmpClItem.Gccllb = dwJgclItem.ClLbmc;
            tmpClItem.Gcclmc = dwJgclItem.MC;
            // Trim(')') strips parentheses from both ends after whitespace is removed, so " 20x3)"
            // becomes "20x3". Whitespace left inside a parenthesis stays.
            tmpClItem.SourceGgxh = dwJgclItem.GG.Trim().Trim(')');

            // 需要judge未能归类的，暂设为原有文字
            tmpClItem.Gccldw = string.IsNullOrEmpty(dwJgclItem.DW) ? "元" : dwJgclItem.DW;
            // Truncate drops the fraction toward zero, so 3.7 becomes 3 and -3.7 becomes -3.
            tmpClItem.Suggest = (int)Math.Truncate(dwJgclItem.Judge);

            return tmpClItem;
        }


        /// <summary>
        /// Orders first by DwHzValue plus a category weight, where the first keyword found decides
        /// the weight. Ties are broken by a key built from digits of MatchedId. For 12345678, the
        /// millions and hundred-thousands digits give 23*100 = 2300, the thousands digit gives 5,
        /// and the last two digits give 78, for a key of 2383. The ten-thousands and hundreds
        /// digits do not affect the key.
        /// </summary>
        public int FinderCompare(JgclMatchItem a, JgclMatchItem b)
        {
            var lb1 = a.Gccllb;
            var lb2 = b.Gccllb;

            int lbaseA = lb1.Contains("机械") ? 200 :
                lb1.Contains("专业设备") ? 300 :
                lb1.Contains("累计") ? 200 :
                lb1.Contains("未计价") ? 400 : 0;

            int lbaseB = lb2.Contains("机械") ? 200 :
                lb2.Contains("专业设备") ? 300 :
                lb2.Contains("累计") ? 200 :
                lb2.Contains("未计价") ? 400 : 0;
            int la = a.DwHzValue + lbaseA;
            int lb = b.DwHzValue + lbaseB;
            
            int delta = la - lb;
            if (delta != 0) return delta;
            
            //之后是形象进度子目 - 项目子分部 - 项目子分项
            int oa = (int)((a.MatchedId % 10000000 - a.MatchedId % 100000)) / 100000 * 100 +
                (int)(a.MatchedId % 10000) / 1000 + (int)(a.MatchedId % 10000) % 100;

            int ob = (int)((b.MatchedId % 10000000 - b.MatchedId % 100000)) / 100000 * 100 +
                (int)(b.MatchedId % 10000) / 1000 + (int)(b.MatchedId % 10000) % 100;

            return oa - ob;
        }
        #endregion

        #region 查询相同的仪器设备
        /// <summary>
        /// zycl must be a ZyClMatchItem. Otherwise the as-cast yields null and the call throws.
        /// Duplicate results are removed by default equality before each one is wrapped in a
        /// GuideDataModel.
        /// </summary>
        public List<GuideDataModel> DoSearchDe(IClMatchItem zycl)
        {
            var gcDeItems = (zycl as ZyClMatchItem).SearchSameItems(_workspace);
            var datas = gcDeItems.Distinct().
                Select(x => new GuideDataModel() { Item = x }).ToList();
            return datas;
        }
        #endregion
        #region 搜索出匹配的最佳

        //最新版的搜索功能，分专业设备，暂估材料
        public List<GuideDataModel> DoSearch(GuideParam param)
        {
            // A new engine is built for each call, so options never carry over between searches.
            MySearchEngine<IClMatchItem> _engine = null;

            var KeyWord = param.KeyWord;
            // Settings come from the first non-null of JgclItem, ZyclItem and XmZyClMatchItem. If
            // all three are null, reading XmZyClMatchItem.Setting throws.
            var settings = param.JgclItem != null ? param.JgclItem.Setting :
                param.ZyclItem != null ? param.ZyclItem.Setting : param.XmZyClMatchItem.Setting;

            _engine = new MySearchEngine<IClMatchItem>(settings);
            if (param.SearchClMc)
            {
                _engine.AddOption(x => x.Gcclmc, Weight.SecondHigh, MatchMethod.StartWith, "材料名称包含{0}优先");
                _engine.AddOption(x => x.Gcclmc, Weight.High, MatchMethod.FullMatch, "材料名称完整匹配{0}最佳");
                _engine.AddOption(x => x.Gcclmc, Weight.High, MatchMethod.Contain, "材料名称匹配{0}更好");
            }

            if (param.SearchClGg)
            {
                _engine.AddOption(x => x.SourceGg, Weight.SecondHigh, MatchMethod.StartWith, "规格型号包含{0}优先");
                _engine.AddOption(x => x.SourceGg, Weight.High, MatchMethod.FullMatch, "规格型号完整匹配{0}最佳");
                _engine.AddOption(x => x.SourceGg, Weight.High, MatchMethod.Contain, "规格型号匹配{0}更好");
                _engine.AddOption(x => x.GgDoubleArray, Weight.SecondHigh, MatchMethod.Contain, "规格型号数值匹配{0}较好");
            }
            if (param.SearchQdTz)
            {
                _engine.AddOption(x => x.Qdtz, Weight.SecondHigh, MatchMethod.Contain, "清单特征含有{0}");
            }

            // Candidates are ranked by how far their quantity and fee lie from the selected item's
            // VmAmount and VmFee. These options need a JgclItem to compare against.
            if (param.SearchXhl && param.JgclItem != null)
            {
                _engine.AddOption(x => (param.JgclItem.VmAmount - x.Gccllxsl), Weight.SecondHigh, MatchMethod.Distance, "消耗量最接近{1}最佳");
                _engine.AddOption(x => (param.JgclItem.VmFee - x.Gccllxyj), Weight.SecondHigh, MatchMethod.Distance, "金额最接近{1}最佳");
            }

            // 暂估清单匹配定额
            if (param.SearchMatchedDeMode && param.JgclItem != null)
            {
                string expr = IClMatchItemExtension.GetDeSearchExpr(param.JgclItem.MatchMode);
                _engine.AddOption(x => (x as ZyClMatchItem).DeMode, Weight.High,
                    MatchMethod.Contain, "推荐模式" + expr);
            }

            // 暂估资源匹配定额
            if (param.SearchMatchedDeMode && param.ZyclItem != null)
            {
                string expr = IClMatchItemExtension.GetZyClSearchDeModeExpr(param.ZyclItem);
                _engine.AddOption(x => (x as ZyClMatchItem).DeMode, Weight.High,
                    MatchMethod.Contain, "推荐匹配" + expr);
            }
            
            // 预算资源匹配定额
            if (param.SearchMatchedDeMode && param.XmZyClMatchItem != null)
            {
                string expr = IClMatchItemExtension.GetZyClSearchDeModeExpr(param.XmZyClMatchItem);
                _engine.AddOption(x => (x as XmZyClMatchItem).DeMode, Weight.High,
                    MatchMethod.Contain, "推荐匹配" + expr);
            }
            // 综合
            var lastList2 = _engine.GetResult(KeyWord).Distinct().
                Select(x => new GuideDataModel() { Item = x }).ToList();

            return lastList2;
        }
        
        /// <summary>
        /// Sums three values per row: the LB weight, a category weight where the first keyword
        /// found wins, and DwHz truncated to an int. For example, LB "机械" with category "机械台班" and
        /// DwHz 0.8 gives 300 + 200 + 0 = 500. LB "材料" with category "主要材料" gives 200. This
        /// comparer uses "调差" where FinderCompare uses "累计".
        /// </summary>
        public int Compare(DwJgclItem LBa, DwJgclItem LBb)
        {
            var lb1 = LBa.ClLbmc;
            var lb2 = LBb.ClLbmc;

            int lbaseA = lb1.Contains("机械") ? 200 :
                lb1.Contains("专业设备") ? 300 : 
                lb1.Contains("调差") ? 200 :
                lb1.Contains("未计价") ? 400 : 0;

            int lbaseB = lb2.Contains("机械") ? 200 :
                lb2.Contains("专业设备") ? 300 : 
                lb2.Contains("调差") ? 200 :
                lb2.Contains("未计价") ? 400 : 0;

            int la = GetLBInt(LBa.LB) + lbaseA + (int)LBa.DwHz;
            int lb = GetLBInt(LBb.LB) + lbaseB + (int)LBb.DwHz;

            return la - lb;
        }

        /// <summary>
        /// Exact string comparison is used. Any other value, including null, weighs 500 and so
        /// sorts after the four named kinds.
        /// </summary>
        private int GetLBInt(string lb)
        {
            var la = lb;
            return la == "人工" ? 100 :
                la == "材料" ? 200 :
                    la == "机械" ? 300 : 
                    la == "未计价" ? 400 : 500;
        }
        #endregion

        #region 辅助代码
        private bool JgMatchFilter(JgclMatchItem jgcl, ClGuideFilter filter)
        {
            // The keyword goes through GetTraditionalText before matching. Matching is always
            // case-insensitive here.
            string keyword = filter.Keyword.GetTraditionalText();
            var range = filter.FilterRange;
            var matchType = filter.MatchRange;
            
            return JgInternalMatchFilter(jgcl, range, matchType, keyword, true);
        }
        
        /// <summary>
        /// Chooses the field to test from filterRange, and ranges not listed return false. The
        /// keyword is split on single spaces, and the item passes when any term matches. A doubled,
        /// leading or trailing space yields an empty term, and StartsWith or Contains treat an
        /// empty term as matching, so every item passes.
        /// </summary>
        private bool JgInternalMatchFilter(JgclMatchItem jgcl, FilterRange filterRange,
                    MatchRange matchRange, string keyword, bool ignoreCase)
        {
            string targetText = string.Empty;
            switch (filterRange)
            {
                case FilterRange.SearchLb:
                    targetText = jgcl.Gccllb;
                    break;
                case FilterRange.SearchKind:
                    targetText = jgcl.VmKind;
                    break;
                case FilterRange.SearchCode:
                    targetText = jgcl.Gccllxbm;
                    break;
                case FilterRange.SearchName:
                    targetText = jgcl.Gcclmc;
                    break;
                case FilterRange.SearchGg:
                    targetText = jgcl.SourceGgxh;
                    break;
                case FilterRange.SearchPrice:
                    targetText = jgcl.Gccldj;
                    break;
                case FilterRange.SearchAmount:
                    targetText = jgcl.Gccllxsl.ToString();
                    break;
                case FilterRange.SearchFee:
                    targetText = jgcl.Gccllxyj.ToString();
                    break;
                case FilterRange.SearchDw:
                    targetText = jgcl.Gccldw;
                    break;
                case FilterRange.SearchFl:
                    targetText = jgcl.SourceFl;
                    break;
                case FilterRange.SearchGzq:
                    targetText = jgcl.RelGzq;
                    break;
                case FilterRange.SearchRelMatched:
                    targetText = jgcl.RelMatched;
                    break;
                // 子清单
                case FilterRange.SearchXm:
                    targetText = jgcl.RelDeXm;
                    break;
                case FilterRange.SearchTzfl:
                    targetText = jgcl.RelGsMatchTz;
                    break;
                // 清单名称
                case FilterRange.SearchRelQdmc:
                    // The related list's id is what is searched here, even though the range is
                    // labelled as list name.
                    targetText = jgcl.RelJgclItem.GetRelQdId();
                    break;
                // 清单特征
                case FilterRange.SearchTzxx:
                    targetText = jgcl.RelJgclItem.GetRelQdTzxx();
                    break;
                default:
                    return false;
            }

            bool ret = false;
            if (ignoreCase)
                keyword.Split(' ').ToList().ForEach(x =>
                {
                    var lowKey = x.ToLower();
                    var lowText = targetText.ToLower();
                    ret |= matchRange == MatchRange.FromStart ?
                         lowText.StartsWith(lowKey) : lowText.Contains(lowKey);
                });
            else
                keyword.Split(' ').ToList().ForEach(x =>
                {
                    ret |= matchRange == MatchRange.FromStart ?
                     targetText.StartsWith(x) : targetText.Contains(x);
                });

            return ret;
        }

        /// <summary>
        /// As in the project-item filter, the keyword is converted with GetTraditionalText first.
        /// Case is ignored inside ZcInternalMatchFilter.
        /// </summary>
        private bool ZcMatchFilter(ZyClMatchItem zycl, ClGuideFilter filter)
        {
            string keyword = filter.Keyword.GetTraditionalText();
            var range = filter.FilterRange;
            var matchType = filter.MatchRange;

            return ZcInternalMatchFilter(zycl, range, matchType, keyword);
        }
        
        private bool XmZcMatchFilter(XmZyClMatchItem zycl, ClGuideFilter filter)
        {
            string keyword = filter.Keyword.GetTraditionalText();
            var range = filter.FilterRange;
            var matchType = filter.MatchRange;

            return XmZcInternalMatchFilter(zycl, range, matchType, keyword);
        }

        
        /// <summary>
        /// SearchKind and SearchCode both test Gccllxbm. For the list code and feature ranges,
        /// TzMemnto is used when present and RootMemento otherwise. Exists stops at the first
        /// matching term, and the comparison always ignores case.
        /// </summary>
        private bool ZcInternalMatchFilter(ZyClMatchItem zycl, FilterRange filterRange,
            MatchRange matchRange, string keyword)
        {
            string targetText = string.Empty;
            switch (filterRange)
            {
                case FilterRange.SearchLb:
                    targetText = zycl.Gccllb;
                    break;
                case FilterRange.SearchKind:
                    targetText = zycl.Gccllxbm;
                    break;
                case FilterRange.SearchCode:
                    targetText = zycl.Gccllxbm;
                    break;
                case FilterRange.SearchName:
                    targetText = zycl.Gcclmc;
                    break;
                case FilterRange.SearchGg:
                    targetText = zycl.Gcclgg;
                    break;
                case FilterRange.SearchPrice:
                    targetText = zycl.Gccldj;
                    break;
                case FilterRange.SearchAmount:
                    targetText = zycl.Gccllxsl.ToString();
                    break;
                case FilterRange.SearchFee:
                    targetText = zycl.Gccllxyj.ToString();
                    break;
                case FilterRange.SearchDw:
                    targetText = zycl.Gccldw;
                    break;
                case FilterRange.SearchQdTz:
                    targetText = zycl.Qdtz;
                    break;
                // 清单编码
                case FilterRange.SearchRelQdmc:
                    targetText = zycl.TzMemnto != null ? zycl.TzMemnto.Code :
                        zycl.RootMemento.Code;
                    break;
                case FilterRange.SearchTzxx:
                    targetText = zycl.TzMemnto != null ? zycl.TzMemnto.Name :
                        zycl.RootMemento.Name;
                    break;
                default:
                    return false;
            }

            bool ret = keyword.Split(' ').
                ToList().
                Exists(x => matchRange == MatchRange.FromStart ?
                    targetText.ToLower().StartsWith(x.ToLower()) : targetText.ToLower().Contains(x.ToLower()));

            return ret;
        }
        
        /// <summary>
        /// Same rules as ZcInternalMatchFilter, with SearchXm added to test RelDeXm.
        /// </summary>
        private bool XmZcInternalMatchFilter(XmZyClMatchItem zycl, FilterRange filterRange,
            MatchRange matchRange, string keyword)
        {
            string targetText = string.Empty;
            switch (filterRange)
            {
                case FilterRange.SearchLb:
                    targetText = zycl.Gccllb;
                    break;
                case FilterRange.SearchKind:
                    targetText = zycl.Gccllxbm;
                    break;
                case FilterRange.SearchCode:
                    targetText = zycl.Gccllxbm;
                    break;
                case FilterRange.SearchName:
                    targetText = zycl.Gcclmc;
                    break;
                case FilterRange.SearchGg:
                    targetText = zycl.Gcclgg;
                    break;
                case FilterRange.SearchPrice:
                    targetText = zycl.Gccldj;
                    break;
                case FilterRange.SearchAmount:
                    targetText = zycl.Gccllxsl.ToString();
                    break;
                case FilterRange.SearchFee:
                    targetText = zycl.Gccllxyj.ToString();
                    break;
                case FilterRange.SearchDw:
                    targetText = zycl.Gccldw;
                    break;
                case FilterRange.SearchQdTz:
                    targetText = zycl.Qdtz;
                    break;
                // 子清单
                case FilterRange.SearchXm:
                    targetText = zycl.RelDeXm;
                    break;
                // 清单编码
                case FilterRange.SearchRelQdmc:
                    targetText = zycl.TzMemnto != null ? zycl.TzMemnto.Code :
                        zycl.RootMemento.Code;
                    break;
                case FilterRange.SearchTzxx:
                    targetText = zycl.TzMemnto != null ? zycl.TzMemnto.Name :
                        zycl.RootMemento.Name;
                    break;
                default:
                    return false;
            }

            bool ret = keyword.Split(' ').
                ToList().
                Exists(x => matchRange == MatchRange.FromStart ?
                    targetText.ToLower().StartsWith(x.ToLower()) : targetText.ToLower().Contains(x.ToLower()));

            return ret;
        }

        #endregion
    }
}
