/*
 * Gathers resource rows (HLItem) from Context.Hlb that belong to project items, filters them, and
 * merges rows that share a unit and code/name key into the ClHzItem summary list ClHzList, adding
 * up cost and detail text as it goes. HzDir configures the HzFilter dictionary and _isZffl and
 * drives CljgHelper over a catalog's switch records. DoHzXmList, DoHzXmItem and DoHzHlList feed
 * rows through FilterHlItem into FindAndAddHlItem, which uses _cljgHelper.ResultList as per-Index
 * scratch space between calls. HzAutoDetect clears, summarizes and reapplies saved extend state,
 * and HzFlResult then filters and orders ClHzList. ClHzUtils wraps this into static helpers for
 * category filtering, price updates and building a finished list for a catalog or document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.材料;
using RaldaZa.QD2013.QDCommon.Utils;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    public partial class ClHzHelper : IDisposable
    {
        /// <summary>
        /// Copied from the active spec's WzjCorrespondModel.IsDoZffl each time HzDir handles an
        /// fxgc catalog. DoHzHlList reads it on later calls on this helper to decide whether each
        /// row also goes through GetZFFLSL.
        /// </summary>
        private bool _isZffl;
        /// <summary>
        /// Created in the constructor and recreated by GetFinder if it is null, so every HzFlResult
        /// overload searches through the same finder.
        /// </summary>
        private ElementFinder<ClHzItem> _finder;
        /// <summary>
        /// Its ResultList maps an item Index to a working ClHzItemList. FindAndAddHlItem relies on
        /// it being present for one Index and absent for another, and ClearResult empties it
        /// completely.
        /// </summary>
        private CljgHelper _cljgHelper;

        #region 职责1-存储状态 HzCondition

        /// <summary>
        /// FilterHlItem picks the first condition whose ApplyFor flags cover a row's source. When
        /// no condition matches, the row is accepted without looking at any filter.
        /// </summary>
        private Dictionary<string, HzCondition> _hzCondition = null;

        #endregion

        #region 职责2-过滤行 HzFilter

        /// <summary>
        /// Keyed by condition string, with CLHZFILTER.BaseFilterKey treated separately. HzDir fills
        /// it, and FilterHlItem and the per-switch-record conditions in HzDir read it.
        /// </summary>
        private Dictionary<string, HzFilter> _hzFilter = null;

        #endregion

        #region 职责3-分项工程汇总项对应辅材主材信息 XmHzIndex

        /// <summary>
        /// Static, so every ClHzHelper instance and any other caller of HzCorrespondDic share the
        /// same dictionary.
        /// </summary>
        private static Dictionary<XmItem, HLList> _hzCorrespondDic;

        #endregion

        #region 职责5-汇总列表 HzList
        /// <summary>
        /// Merged summary items. FindSameExistCL looks items up by unit and name hash, and
        /// ReDoHzItem by Index.
        /// </summary>
        private ClHzItemList _clHzList = null;

        #endregion

        #region 职责6-汇总来源 Ly

        /// <summary>
        /// When not null, ReDoHzItem and HzAutoDetect draw their source items from this list
        /// instead of querying Context.GetXmsByUID.
        /// </summary>
        private ClHzLyList _ly = null;

        #endregion

        #region 职责7-汇总设置 Setting
        private ClHzOption _options = null;

        #endregion

        #region 职责8-汇总统计 Statistics
        private ClHzStatistics _clHzStatistics = null;

        #endregion

        /// <summary>
        /// Builds the merge key: the single-unit value of DW plus the trimmed ClCodeAndName,
        /// lowercased, then hashed to a decimal string. Two rows therefore share a summary item
        /// exactly when this text matches, ignoring case and outer spaces of the name. For example,
        /// a unit value "m3" with names " A1 Steel" and "a1 steel " both give "m3a1 steel" and the
        /// same key.
        /// </summary>
        private string GetHashCodeOfClItem(ClItem hlItem)
        {
            String result = Unit.GetSingleUnitValue(hlItem.DW) + hlItem.ClCodeAndName.Trim();
            result = result.ToLower();
            result = result.GetHashCode().ToString();

            return result;
        }

        #region 初始化
        /// <summary>
        /// 构造函数
        /// </summary>
        public ClHzHelper()
        {
            // Every collection and the finder get a fresh instance here, so a new helper starts
            // with empty conditions, filters, sources and results. Ly is non-null, so ReDoHzItem
            // and HzAutoDetect use the Ly branch until Dispose sets it to null.
            LoadConfig();
            
            _cljgHelper = new CljgHelper();

            Options = new ClHzOption();
            Ly = new ClHzLyList();
            HzCondition = new Dictionary<string, HzCondition>();
            HzFilter = new Dictionary<string, HzFilter>();
            ClHzList = new ClHzItemList();
            _finder = new ElementFinder<ClHzItem>();
        }

        #endregion

        #region 属性
        /// <summary>
        /// 1-存储状态 HzCondition
        /// </summary>
        public Dictionary<string, HzCondition> HzCondition
        {
            get { return _hzCondition; }
            private set { _hzCondition = value; }
        }

        /// <summary>
        /// 2-行过滤 HzFilter
        /// </summary>
        public Dictionary<string, HzFilter> HzFilter
        {
            get { return _hzFilter; }
            private set { _hzFilter = value; }
        }

        /// <summary>
        /// 3-分项工程汇总项对应辅材主材信息 XmHzIndex
        /// </summary>
        public static Dictionary<XmItem, HLList> HzCorrespondDic
        {
            // Static setter: assigning through any instance replaces the dictionary for all of
            // them.
            get { return _hzCorrespondDic; }
            set { _hzCorrespondDic = value; }
        }

        public ClHzOption Options
        {
            get { return _options; }
            set { _options = value; }
        }

        public ClHzStatistics ClHzStatistics
        {
            get { return _clHzStatistics; }
            set { _clHzStatistics = value; }
        }
        #endregion
        
        #region 释放

        /// <summary>
        /// Only drops the Ly reference. Once Ly is null, ReDoHzItem and HzAutoDetect go back to
        /// looking up items through Context.
        /// </summary>
        public void Dispose()
        {
            Ly = null;
        }
        #endregion

        /// <summary>
        /// 5-汇总列表 HzList
        /// </summary>
        public ClHzItemList ClHzList
        {
            get { return _clHzList; }
            set { _clHzList = value; }
        }

        /// <summary>
        /// 6-汇总来源 Ly
        /// </summary>
        public ClHzLyList Ly
        {
            get { return _ly; }
            set { _ly = value; }
        }

        /// <summary>
        /// Leftover ResultList entries would make FindAndAddHlItem treat a new row as a repeat of
        /// an earlier Index and merge it instead of adding it, so a rerun starts from an empty map.
        /// </summary>
        private void ClearResult()
        {
            _cljgHelper.ResultList.Clear();
        }

        /// <summary>
        /// 通过clhzItem中Drquantity重新生成单项工程量
        /// </summary>
        /// <param name="clhzItem"></param>
        public ClHzItem ReDoHzItem(ClHzItem clhzItem)
        {
            // Rebuilds one summary item from a single source row: the row chosen is the one with
            // the lowest HzIndex whose DrQuantity equals the item's DrQuantity converted to double
            // and which has an HzXmRec. For example, an item with DrQuantity 12.5 and rows at
            // HzIndex 3 and 1, both with 12.5, uses the row at HzIndex 1.
            var drQuantity = Convert.ToDouble(clhzItem.DrQuantity);
            var hlItem = (from a in clhzItem.hlItems
                          where a.DrQuantity == drQuantity && a.getHzXmRec() != null
                          orderby a.HzIndex
                          select a).FirstOrDefault();
            // When no row matches, null comes back and clhzItem is left untouched.
            if (hlItem == null)
                return null;
            ClearResult();
            var hzXmRec = hlItem.getHzXmRec();
            // For an fxgc record, the item's element is treated as an Xmgg whose parent holds the
            // Fxgc. The row is summarized again only when that Fxgc's ext has ISZffl false. The
            // copy of values from ClHzList below still runs either way.
            if (hzXmRec.GetXmTypeEnum() == XmListType.fxgc)
            {
                var ggx = Context.GetElement(hzXmRec.UID).InnerElement as Xmgg;
                var fx = ggx.Parent.InnerElement as Fxgc;
                if (!fx.getExt().ISZffl)
                {
                    if (Ly != null)
                        DoHzXmList(Ly.Where(x => x.CORRESPONDID == hlItem.CorrespondId && x.XmCode == hlItem.XmCode), hlItem.AsSl,
                            hlItem.SqSl, hlItem.KzjSl);
                    else
                        DoHzXmItem(Context.GetXmsByUID(hlItem.CorrespondId).FirstOrDefault(x => x.XmCode == hlItem.XmCode),
                            hlItem.AsSl, hlItem.SqSl, hlItem.KzjSl);
                }
            }
            else
            {
                // Outside fxgc, the row's hzJgList is replaced by an empty one before it is
                // summarized again.
                hlItem.hzJgList = new HzJgList();
                if (Ly != null)
                    DoHzXmList(Ly.Where(x => x.CORRESPONDID == hlItem.CorrespondId && x.XmCode == hlItem.XmCode), hlItem.AsSl,
                        hlItem.SqSl, hlItem.KzjSl);
                else
                    DoHzXmItem(Context.GetXmsByUID(hlItem.CorrespondId).FirstOrDefault(x => x.XmCode == hlItem.XmCode),
                        hlItem.AsSl, hlItem.SqSl, hlItem.KzjSl);
            }
            // Empties this Index's working list but keeps the key, then reindexes. The values are
            // then taken from the ClHzList entry, which the rerun has just updated.
            if (_cljgHelper.ResultList.ContainsKey(clhzItem.Index))
                _cljgHelper.ResultList[clhzItem.Index].Clear();
            _cljgHelper.HandlerIndex();
            // Expects ClHzList to hold an item with the same Index as clhzItem. Its price,
            // quantity, cost and three ratios are copied onto clhzItem, which is returned.
            var oritem = (from a in ClHzList where a.Index == clhzItem.Index select a).FirstOrDefault();
            clhzItem.DrUnitPrice = oritem.DrUnitPrice;
            clhzItem.DrQuantity = oritem.DrQuantity;
            clhzItem.DrCost = oritem.DrCost;
            clhzItem.CalCost = oritem.CalCost;
            clhzItem.AsSl = oritem.AsSl;
            clhzItem.SqSl = oritem.SqSl;
            clhzItem.KzjSl = oritem.KzjSl;

            return clhzItem;
        }

        /// <summary>
        /// 汇总分项工程量到工料机表
        /// </summary>
        /// <param name="aXmList"></param>
        /// <param name="asl">安设比例</param>
        /// <param name="sqSl">施工草图比例</param>
        /// <param name="kzjSl">控制价比例</param>
        protected void DoHzXmList(IEnumerable<HzObject> aXmList, double asl = 1.0, double sqSl = 1.0, double kzjSl = 1.0)
        {
            // Joins Context.Hlb to the given items on the pair (CORRESPONDID_REL, HJXMCODE_REL) =
            // (CORRESPONDID, HJXMCODE), skipping rows with no HJXMCODE_REL. Distinct removes a row
            // that matched more than one equal item, so it is not summed twice.
            IEnumerable<HLItem> hlLst = (from a in Context.Hlb
                                         where a.HJXMCODE_REL != null
                                         join b in aXmList on new { Id = a.CORRESPONDID_REL, Code = a.HJXMCODE_REL } equals new { Id = b.CORRESPONDID, Code = b.HJXMCODE }
                                         select a);
            hlLst = hlLst.Distinct();
            this.DoHzHlList(hlLst, asl, sqSl, kzjSl);
        }

        /// <summary> 
        /// 汇总对象的单一工程项目
        /// </summary>
        /// <param name="aXmItem">单一项目引用开关</param>
        public void DoHzXmItem(XmItem aXmItem, double asl = 1.0, double aSqSl = 1.0, double aKzjSl = 1.0)
        {
            // Unlike DoHzXmList, compares both codes after trimming. It also matches on
            // CorrespondId of a single item rather than joining a list.
            var items = (from a in Context.Hlb
                         where a.HJXMCODE_REL != null && a.HJXMCODE_REL.Trim() == aXmItem.XmCode.Trim() &&
                              a.CORRESPONDID_REL == aXmItem.CorrespondId
                         select a).Distinct();
            this.DoHzHlList(items, asl, aSqSl, aKzjSl);
        }

        /// <summary>
        /// 计算某些列表
        /// </summary>
        /// <param name="ahlList"></param>
        /// <param name="asl"></param>
        /// <param name="sqSl"></param>
        /// <param name="kzjSl"></param>
        protected virtual void DoHzHlList(IEnumerable<HLItem> ahlList, double asl = 1.0, double sqSl = 1.0, double kzjSl = 1.0)
        {
            // Each row is checked by FilterHlItem first. Rejected rows add nothing and do not run
            // the ZFFL step.
            foreach (HLItem hlItem in ahlList)
            {
                if (!FilterHlItem(hlItem))
                    continue;
                if (_isZffl)
                {
                    // Copies every key of the source row into a wrapper around a new HLItem, which
                    // gives GetZFFLSL a working copy to adjust. DoTotalHlItem is still called with
                    // the original hlItem.
                    RaldaZa.Framework.Core.QObject hlItem2 = new RaldaZa.Framework.Core.QObject(hlItem);
                    RaldaZa.Framework.Core.QObject thishlItem2 = new RaldaZa.Framework.Core.QObject(new HLItem());

                    foreach (var key in hlItem2.Keys)
                    {
                        thishlItem2[key] = hlItem2[key];
                    }
                    GetZFFLSL(hlItem2, thishlItem2);
                }
                this.DoTotalHlItem(hlItem, asl, sqSl, kzjSl);
            }

        }

        /// <summary>
        /// Goes through every spec under every zt child of the Fxgc that owns the row's switch
        /// record. Each spec other than the active one (compared by DmOid) has its JsVolume
        /// converted to the active spec's volume, passed through ZFFLGCL, and the difference from
        /// the row's KzjSl is added to the copy. For example, with KzjSl 2, a first spec giving 5
        /// makes the copy 5, and a second giving 3 makes it 5 + (3 − 2) = 6. AsSl and SqSl are set
        /// to the same value.
        /// </summary>
        private void GetZFFLSL(RaldaZa.Framework.Core.QObject hlItem, RaldaZa.Framework.Core.QObject thishlItem)
        {
            bool flag = false;
            HLItem item = hlItem.InnerObject as HLItem;
            // Expects the switch record's CORRESPONDID to resolve to an element whose inner
            // element is an Fxgc.
            Element rec = Context.GetElement(item.SwitchRec.CORRESPONDID);
            var p = rec.InnerElement as RaldaZa.QD2013.Model.Fxgc;

            Xmgg ggx = p.getActiveGG();
            foreach (var fxzt in p.GetZtChildren())
            {
                foreach (var fxgg in fxzt.GetChildren())
                {
                    if (fxgg.DmOid != ggx.DmOid)
                    {
                        double ycsl = 0.0;
                        if (ycsl == 0)
                        {
                            // The converter returned by GetVolumePre is only called when it
                            // exists. Without it the value stays 0 and the unit-pattern fallback
                            // below is used.
                            if (fxgg.UnitSystemConfig.GetVolumePre(ggx.UnitSystemConfig) != null)
                            {
                                ycsl = fxgg.UnitSystemConfig.GetVolumePre(ggx.UnitSystemConfig)(fxgg.JsVolume);
                            }
                        }
                        // Fallback: when both volume units have the same pattern, JsVolume is
                        // parsed by the spec's GetVolumeParse and scaled by mo. Otherwise JsVolume
                        // is used as it is.
                        if (ycsl == 0)
                        {
                            double mo = ggx.UnitSystemConfig.VolumeDisplayPoints == 4 
                                ? Math.Pow(10, ggx.UnitSystemConfig.VolumeDisplayPoints - 4): 1;
                            ycsl = Unit.GetSamePattern(fxgg.UnitSystemConfig.VolumeUnit) ==
                                   Unit.GetSamePattern(ggx.UnitSystemConfig.VolumeUnit)
                                      ? fxgg.UnitSystemConfig.GetVolumeParse(fxgg.JsVolume) * mo
                                      : fxgg.JsVolume;
                        }
                        // A zero volume, before or after ZFFLGCL, leaves the copy's ratios
                        // unchanged.
                        if (ycsl != 0)
                        {
                            ycsl = ggx.WzjCorrespondModel.ZFFLGCL(hlItem, ycsl);
                            if (ycsl != 0)
                            {
                                thishlItem.KzjSl = (ycsl - hlItem.KzjSl) + thishlItem.KzjSl;
                                thishlItem.SqSl = thishlItem.KzjSl;
                                thishlItem.AsSl = thishlItem.KzjSl;
                            }
                        }
                    }
                    else
                    {
                        flag = true;
                    }
                }
            }
            // When the active spec was found among the children, the adjusted copy is handed to
            // FlSpare on the source row. Otherwise the copy's three ratios are reset to the
            // source's, which throws away anything added in the loop.
            if (flag)
            {
                hlItem.FlSpare(thishlItem);
            }
            else
            {
                thishlItem.KzjSl = hlItem.KzjSl;
                thishlItem.SqSl = hlItem.SqSl;
                thishlItem.AsSl = hlItem.AsSl;
            }
        }

        /// <summary>
        /// 创建一个ClHzItem
        /// </summary>
        /// <param name="aXHL"></param>
        /// <returns></returns>
        public ClHzItem NewItem(HLItem aXHL)
        {
            // Fills a new summary item from the row through FromDrXh with an empty second
            // argument. When the row's element has an Fxgc parent whose ext HZSZ is 1, HzSz is set
            // to GYJWCZGS1. Otherwise HzSz keeps what FromDrXh gave it.
            ClHzItem lViewItem = new ClHzItem();

            lViewItem.FromDrXh((HLRec)aXHL, "");
            Element ggXm = Context.GetElement(aXHL.CorrespondId);
            if (ggXm != null)
            {
                Element p = ggXm.Parent;
                if (p != null && p.InnerElement != null && p.InnerElement is Fxgc)
                {
                    Fxgc fx = p.InnerElement as Fxgc;
                    FxgcExts fxExts = fx.getExt();
                    if (fxExts.HZSZ == 1)
                    {
                        lViewItem.HzSz = HzSzType.GYJWCZGS1.ToString();
                    }
                }
            }
            return lViewItem;
        }

        /// <summary>
        /// Looks up an existing item by the unit and name key from GetHashCodeOfClItem. The string
        /// overload below takes a key directly, for example clHzItem.Key.
        /// </summary>
        private ClHzItem FindSameExistCL(HLItem aXHL)
        {
            return FindSameExistCL(GetHashCodeOfClItem(aXHL));
        }

        private ClHzItem FindSameExistCL(string key)
        {
            return ClHzList.FindByHashCode(key);
        }

        /// <summary>
        /// 设置条件
        /// </summary>
        /// <param name="hlItem"></param>
        /// <returns></returns>
        public bool FilterHlItem(HLItem hlItem)
        {
            // Resolves the row's source from its trimmed switch id and OID; a row without a source
            // is rejected. If no condition covers that source, the row is accepted. Otherwise the
            // base filter must be absent or match, and at least one other filter must be null or
            // match. With only the base filter present, that Any is over an empty set, so a row
            // under a condition is rejected.
            HzFilter tfilter;
            ClSource ly;
            if (!Context.GetClSource(hlItem.SWITCHCORRESPONDID.Trim(), hlItem.SWITCHOID).TryGetValue(out ly))
                return false;
            var condition = HzCondition.FirstOrDefault(x => (x.Value.ApplyFor & ly) == ly).Value;
            if (condition == null || (!HzFilter.TryGetValue(CLHZFILTER.BaseFilterKey, out tfilter) ||
                tfilter.ClCondition.CalcCondition(hlItem))
                && HzFilter.Values.Where(
                    t => !t.Name.Equals(CLHZFILTER.BaseFilterKey)).Any(t => t == null || t.ClCondition.CalcCondition(hlItem)))
                return true;

            return false;
        }

        /// <summary>
        /// 添加材料分析
        /// </summary>
        /// <param name="AXHL"></param>
        /// <returns></returns>
        public ClHzItem FindAndAddHlItem(HLItem AXHL, double ASL = 1.0, double ASqSl = 1.0, double AKzjSl = 1.0)
        {
            ClHzItem clHzItem = NewItem(AXHL);

            _cljgHelper.dbj(clHzItem);



            // Empty or null HzSz falls back to JXCLBC1. The child-merge and cost checks below test
            // against this value.
            if (clHzItem.HzSz == string.Empty || clHzItem.HzSz == null)
                clHzItem.HzSz = HzSzType.JXCLBC1.ToString();
            ClHzItem lFItem = null;
            // The first row for an Index creates its ResultList entry. The entry is cleared but
            // kept at the end of this method, so later rows with the same Index take the else
            // branch and merge HzBsyj into the existing item (dbj above has added their quantity and
            // line to it).
            if (!_cljgHelper.ResultList.ContainsKey(clHzItem.Index))
            {
                // First row for this Index: an item with the same unit and name key is reused, and
                // added back to ClHzList if missing. Otherwise the new item is added together with
                // an empty ResultList entry.
                lFItem = FindSameExistCL(AXHL);
                if (lFItem == null)
                {
                    clHzItem.BcPath = clHzItem.BcPath;
                    ClHzList.Add(clHzItem);
                    _cljgHelper.ResultList.Add(clHzItem.Index, new ClHzItemList());
                }
                else
                {
                    if (!ClHzList.Contains(lFItem))
                        ClHzList.Add(lFItem);
                    clHzItem = lFItem;
                }
            }
            else
            {
                // If the unit and name key finds nothing, the lookup uses the candidate's Key
                // instead, and expects that to find an item.
                lFItem = FindSameExistCL(AXHL);
                if (lFItem == null)
                {
                    lFItem = FindSameExistCL(clHzItem.Key);
                    lFItem.HzBsyj += clHzItem.HzBsyj;
                }
                else
                {
                    lFItem.HzBsyj += clHzItem.HzBsyj;
                }
            }
            // dbm fills the Index's working list. Details are only merged when that list gives
            // back a non-null item for the same Index.
            _cljgHelper.dbm(_cljgHelper.ResultList[clHzItem.Index]);
            ClHzItem p;
            _cljgHelper.ResultList[clHzItem.Index].TryGetValue(clHzItem.Index, out p);
            if (p != null && !p.Equals(default(ClHzItem)))
            {
                // Skips null rows, rows whose HzSz is not JXCLBC1, and the row for the item's own
                // Index. For the rest, HzBsyj is added if not already present, and the content
                // goes to HzGznr when HzBz is GCHHL and to HzQtnr otherwise.
                for (int i = 0; i < _cljgHelper.ResultList[clHzItem.Index].Count; i++)
                {
                    ClHzItem hzItem = _cljgHelper.ResultList[clHzItem.Index][i];
                    if (hzItem == null || hzItem.HzSz != HzSzType.JXCLBC1.ToString()
                        || hzItem.Index == clHzItem.Index)
                        continue;
                    {
                        //定额明细
                        if (!clHzItem.HzBsyj.ISContain(hzItem.HzBsyj))
                            clHzItem.HzBsyj.Add(hzItem.HzBsyj);
                    }
                    {
                        //工程内容
                        if (hzItem.HzBz == CLBZ.GCHHL)
                        {
                            if (!clHzItem.HzGznr.ISContain(hzItem.HzGznr))
                                clHzItem.HzGznr.Add(hzItem.HzGznr);
                        }
                        else
                        {
                            if (!clHzItem.HzQtnr.ISContain(hzItem.HzQtnr))
                                clHzItem.HzQtnr.Add(hzItem.HzQtnr);
                        }
                    }
                }
            }

            // Each working row adds cost only when the summary item is not JXCLBC1 or the row
            // itself is GGSBCL1. For example, ASL 1, ASqSl 0.5, AKzjSl 2 and XJ 30 add 30 to
            // DrCost and ReCalcMoney(30) to CalCost, and the row becomes a child.
            foreach (ClHzItem item in _cljgHelper.ResultList[clHzItem.Index])
            {
                if (clHzItem.HzSz != HzSzType.JXCLBC1.ToString() || item.HzSz == HzSzType.GGSBCL1.ToString())
                {
                    clHzItem.DrCost += ASL * ASqSl * AKzjSl * item.XJ;
                    clHzItem.CalCost += ClConfigHelper.ReCalcMoney(ASL * ASqSl * AKzjSl * item.XJ);
                    clHzItem.AddChild(item);

                }
            }

            _cljgHelper.ResultList[clHzItem.Index].Clear();
            _cljgHelper.HandlerIndex();

            return clHzItem;
        }
        #region 行、职责次序 单项工程量、父项列表-此处为顶级单位工程量调用

        /// <summary>
        /// 调用工程量汇总主函数
        /// </summary>
        protected virtual void DoTotalHlItem(HLItem hlItem, double sl = 1.0, double sqSl = 1.0, double kzjSl = 1.0)
        {
            FilterHlItem(hlItem);
            ClHzItem item = FindAndAddHlItem(hlItem, sl, sqSl, kzjSl);
            // An item that ends up with a non-zero DrUnitPrice loses its ClXmmxEntitys.
            if (item.DrUnitPrice != decimal.Zero)
                item.ClXmmxEntitys = null;
        }
        #endregion

        #region 目录汇总

        /// <summary>
        /// Handles an fxgc catalog only when its ext TYPE is "1", "2" or "5", or "3" while
        /// ignoreTempFx is true. Even then, a temporary sub-item is skipped unless ignoreTempFx is
        /// false. For a danwei catalog with HzActive 1, its own row is summarized directly. Other
        /// kinds do nothing.
        /// </summary>
        protected virtual void HzDir(GcCatalog gcCatalog, bool isClear = true, bool ignoreTempFx = true)
        {
            switch (gcCatalog.GetXmListType())
            {
                case XmListType.fxgc:
                    Fxgc fx = gcCatalog.InnerCatalog as Fxgc;
                    bool isGcClHz = (fx.getExt().TYPE == "1" || fx.getExt().TYPE == "2" || fx.getExt().TYPE == "5" || (ignoreTempFx && fx.getExt().TYPE == "3"));
                    if ((isGcClHz) && (fx.getExt().TempFxInfo == null || !ignoreTempFx || fx.getExt().TempFxInfo.Xslx != TempFX.临时分项))
                    {
                        using (var hzJgHelper = new HzJgHelper())
                        {
                            // The previous HzJgList is kept before any clearing so that each
                            // entry's Guild can be copied onto the rebuilt list by HzType after
                            // the switch records run.
                            HzJgList hzJgList = gcCatalog.InnerCatalog.getHzJgList();
                            ClHzOption option = fx.getActiveGG().ClHzOption;
                            if (isClear)
                            {
                                gcCatalog.InnerCatalog.ClearHzJgList();
                            }
                            var gg = fx.getActiveGG();
                            using (var cljgHelper = new CljgHelper(fx))
                            {
                                HzCondition cdata = option.GetActiveCondition(fx.GetType());
                                HzConditionBaseFilter baseFilter = new HzConditionBaseFilter();
                                // Needs at least one entry in option.HzConditions. The base filter
                                // copies its query and switches from the first one and becomes the
                                // only row condition of the ext's base-key entry.
                                baseFilter.ClCondition = new QueryHzCondition(option.HzConditions[0].QueryCondition);
                                baseFilter.LockToogle = option.HzConditions[0].LockToogle;
                                baseFilter.LyToogle = option.HzConditions[0].LyToogle;
                                baseFilter.RowDetect = option.HzConditions[0].RowDetect;
                                baseFilter.SunSum = option.HzConditions[0].IsSunSum;
                                foreach (var conk in fx.getExt().HzConditions)
                                {
                                    if (conk.Key == CLHZFILTER.BaseFilterKey)
                                        conk.Value.RowConditions = new List<RowCondition>() { baseFilter };

                                }
                                fx.getExt().HzOptions = new Dictionary<string, string>();
                                gcCatalog.InnerCatalog.GetHzJgHelp().ReDo(gcCatalog.InnerCatalog);

                                List<string> filter = new List<string>() { cdata.QueryCondition.Condition };
                                // The base-key filter has to exist before SetString loads the
                                // active condition's query into it.
                                if (!HzFilter.ContainsKey(CLHZFILTER.BaseFilterKey))
                                {
                                    HzFilter.Add(CLHZFILTER.BaseFilterKey, new HzFilter(CLHZFILTER.BaseFilterKey));
                                }
                                if (cdata != null)
                                {
                                    HzFilter[CLHZFILTER.BaseFilterKey].SetString(cdata.QueryCondition.Condition);
                                    // The Where predicate also registers an HzFilter for every
                                    // non-empty row condition of the ext condition with the same
                                    // HzMethod. It then keeps the row conditions whose filter
                                    // already has a non-null ActualString.
                                    filter.AddRange(cdata.RowConditions.Where(t =>
                                    {

                                        foreach (var filterKey in fx.getExt().HzConditions.FirstOrDefault(a => a.Value.HzMethod == cdata.HzMethod).Value.RowConditions.Select(a => a.Condition).Where(a => !string.IsNullOrEmpty(a)))
                                        {
                                            if (!HzFilter.ContainsKey(filterKey))
                                            {
                                                HzFilter.Add(filterKey, new HzFilter(filterKey));
                                            }
                                        }
                                        HzFilter t2;
                                        if (HzFilter.TryGetValue(t.Condition, out t2))
                                            return t2.ClCondition.ActualString != null;
                                        return false;
                                    }).Select(t => HzFilter[t.Condition].ClCondition.ActualString));

                                }

                                // _isZffl stays at this value for later DoHzHlList calls on this
                                // helper, not only during this catalog.
                                var zffl = gg.WzjCorrespondModel.IsDoZffl;
                                _isZffl = zffl;
                                var switchList = fx.getSwitchChildren().ToList();
                                // Switch records are sorted by ConvertMoreInfo.Value2 in ascending
                                // order, so haY runs on them in that order.
                                switchList.IndexSort((x, y) => x.ConvertMoreInfo.Value2.CompareTo(y.ConvertMoreInfo.Value2)); ;
                                foreach (var switchRec in switchList)
                                {
                                    // Each switch record gets a fresh copy of the active query, so
                                    // ActualString values do not pile up from one record to the
                                    // next. Only filters that are not disabled are added to it,
                                    // but tParam passes every filter's ClCondition.
                                    var tCondition = new QueryHzCondition(cdata.QueryCondition);
                                    foreach (var filterKey in fx.getExt().HzConditions.FirstOrDefault(t => t.Value.HzMethod == cdata.HzMethod).Value.RowConditions.Where(a => !string.IsNullOrEmpty(a.Condition)).Select(a => a.Condition))
                                    {
                                        HzFilter t2;
                                        if (HzFilter.TryGetValue(filterKey, out t2) && !t2.DisableCondition)
                                            tCondition.AddActualString(t2.ClCondition.ActualString);
                                    }
                                    var tParam = HzFilter.Values.Select(t => t.ClCondition).ToList();
                                    cljgHelper.haY(switchRec, new ClCalcParam(), tCondition, tParam);

                                }

                                // Rebuilds the HzJg list, clears it when isClear is true, and adds
                                // each rebuilt entry back through AddHzJg unless the count is 14.
                                hzJgHelper.ReDo(gcCatalog.InnerCatalog);
                                HzJgList newHzJgList = gcCatalog.InnerCatalog.getHzJgList();
                                if (isClear)
                                    gcCatalog.InnerCatalog.ClearHzJgList();
                                if (14 != newHzJgList.Count)
                                {
                                    newHzJgList.ForEach(a => gcCatalog.InnerCatalog.AddHzJg(a));
                                    newHzJgList = gcCatalog.InnerCatalog.getHzJgList();
                                }
                                foreach (var jg in newHzJgList)
                                {
                                    if (hzJgList.ExistType(jg.HzType.ToString()))
                                    {
                                        jg.Guild = hzJgList[jg.HzType].Guild;
                                    }
                                }

                                AppContext.QdbChanged = true;
                            }
                        }
                    }
                    break;
                case XmListType.danwei:
                    // The danwei's inner element is cast to HLRec and its object to HLItem, then
                    // summarized with all ratios at 1.
                    Danwei danwei = gcCatalog.InnerCatalog as Danwei;
                    if (danwei.getExt().HzActive == 1)
                        DoTotalHlItem((HLItem)((HLRec)danwei.InnerElement).GetObject());
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region 设置扩展状态
        /// <summary>
        /// Reapplies saved states by matching HashCode. Matched items take the saved HzSz and
        /// replay the saved HzBz. Saved entries with no matching item are ignored.
        /// </summary>
        private void SetHzClExtendState(HzClExtendInfos hzClExtendInfos)
        {
            foreach (HzClExtendInfo info in hzClExtendInfos)
            {
                ClHzItem hzItem = ClHzList.FindByHashCode(info.HashCode);
                if (hzItem != null)
                {
                    if (hzItem.HzSz != info.HzSz)
                        hzItem.HzSz = info.HzSz;
                    if (hzItem.HzBz == null)
                        hzItem.HzBz = new HzBz();
                    hzItem.HzBz.ReDo(info.HzBz);
                }
            }
        }

        /// <summary>
        /// Resets every item first: labor items marked RGFCJC become RGLJ, other labor and every
        /// non-labor item become JXCLBC1, and each gets a new HzBz. The saved states are then
        /// applied as in SetHzClExtendState.
        /// </summary>
        private void ClearAndSaveExtendState(HzClExtendInfos hzClExtendInfos)
        {
            foreach (ClHzItem item in ClHzList)
            {
                if (item.ResourceKind == ResourceType.人工)
                {
                    if (item.HzSz == HzSzType.RGFCJC.ToString())
                        item.HzSz = HzSzType.RGLJ.ToString();
                    else
                        item.HzSz = HzSzType.JXCLBC1.ToString();
                }
                else
                {
                    item.HzSz = HzSzType.JXCLBC1.ToString();
                }
                item.HzBz = new HzBz();
            }
            foreach (HzClExtendInfo info in hzClExtendInfos)
            {
                ClHzItem hzItem = ClHzList.FindByHashCode(info.HashCode);
                if (hzItem != null)
                {
                    if (hzItem.HzSz != info.HzSz)
                        hzItem.HzSz = info.HzSz;
                    if (hzItem.HzBz == null)
                        hzItem.HzBz = new HzBz();
                    hzItem.HzBz.ReDo(info.HzBz);
                }
            }
        }
        #endregion

        #region 自动探测

        /// <summary>
        /// 自动探测
        /// </summary>
        public void HzAutoDetect(List<GcCatalog> list, ClHzLyList ly, bool IsClear = true,
            bool IsSetExtendState = true, bool ignoreTempFx = true)
        {
            // Throws on a null list, and ly must also be non-null. With IsClear, ClHzList and
            // Context marks are reset before each catalog goes through HzDir without clearing its
            // HzJg list.
            if (list == null)
                throw new ArgumentNullException();
            if (IsClear)
            {
                ClHzList.Clear();
                Context.Reset_Mark();
            }
            var _tempHzList = new ClHzItemList();
            list.ForEach(catalog => HzDir(catalog, false, ignoreTempFx));
            // ly != Ly compares references. Passing the helper's own Ly reads from it, while any
            // other list makes each entry be looked up through Context.GetXmsByUID by id and code.
            ly.ForEach(item => _tempHzList.AddRange(Ly == null || ly != Ly ?
                          (Context.GetXmsByUID(item.CORRESPONDID).Where(x => x.XmCode == item.XmCode) as IEnumerable<HzObject>)
                          : Ly.Where(x => x.CORRESPONDID == item.CORRESPONDID && x.XmCode == item.XmCode))
                           );
            // DoHzRepeat on the collected items gives the extend states that are reapplied when
            // IsSetExtendState is true, after HandlerIndex.
            var tempItems = _tempHzList.DoHzRepeat();
            _cljgHelper.HandlerIndex();
            if (IsSetExtendState)
                SetHzClExtendState(tempItems);
        }

        /// <summary>
        /// Same flow for one element, which must be a GcCatalog, since it is passed to HzDir with
        /// ignoreTempFx left at true.
        /// </summary>
        public void HzAutoDetect(Element element, ClHzLyList ly, bool IsClear = true,
            bool IsSetExtendState = true, bool IsZffl = false)
        {
            if (element == null)
                throw new ArgumentNullException();
            if (IsClear)
            {
                Context.Reset_Mark();
                ClHzList.Clear();
            }
            var _tempHzList = new ClHzItemList();
            HzDir(element as GcCatalog, false);
            ly.ForEach(item => _tempHzList.AddRange(Ly == null || ly != Ly ?
                          (Context.GetXmsByUID(item.CORRESPONDID).Where(x => x.XmCode == item.XmCode) as IEnumerable<HzObject>)
                          : Ly.Where(x => x.CORRESPONDID == item.CORRESPONDID && x.XmCode == item.XmCode))
                           );
            var tempItems = _tempHzList.DoHzRepeat();
            _cljgHelper.HandlerIndex();
            if (IsSetExtendState)
                SetHzClExtendState(tempItems);
        }

        #endregion

        #region 按分类输出
        /// <summary>
        /// 按分类筛选、组合与输出
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public List<ClHzItem> HzFlResult(ElementFilter filter)
        {
            // Every public HzFlResult overload ends in FastSearchWordFilter over ClHzList. Only
            // this pair with an empty order asks for a group descriptor.
            var orderDescriptor = OrderDescriptor.Empty;
            return HzFlResult(filter, orderDescriptor, true, false);
        }
        public List<ClHzItem> HzFlResult(ElementFilter filter, Document doc, string dwjd)
        {
            var orderDescriptor = OrderDescriptor.Empty;
            return HzFlResult(filter, orderDescriptor, true, false, doc, dwjd);
        }
        public List<ClHzItem> HzFlResult(ElementFilter filter, ClOrder AOrder, bool isDefaultOrder, bool IsReverseOrder)
        {
            var orderDescriptor = new OrderDescriptor()
            {
                IsReverseOrder = IsReverseOrder,
                IsDefaultOrder = isDefaultOrder,
                OrderField = AOrder
            };
            return HzFlResult(filter, orderDescriptor, false, false);
        }

        public List<ClHzItem> HzFlResult(ElementFilter filter, ClOrder AOrder, bool isDefaultOrder, bool IsReverseOrder, Document doc, string dwjd)
        {
            var orderDescriptor = new OrderDescriptor()
            {
                IsReverseOrder = IsReverseOrder,
                IsDefaultOrder = isDefaultOrder,
                OrderField = AOrder
            };
            return HzFlResult(filter, orderDescriptor, false, false, doc, dwjd);
        }

        #region 过滤方式选择

        /// <summary>
        /// A filter made only of digits becomes a category test, for example "12" gives "LB=12".
        /// Anything else, including an empty string, has every "CLMC" replaced with "CLMC_DEL", for
        /// example "CLMC=x" gives "CLMC_DEL=x".
        /// </summary>
        public static ElementFilter StrToFilter(string aStr)
        {

            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^[0-9]+$");
            if (regex.Match(aStr).Success)
                aStr = "LB=" + aStr;
            else
                aStr = aStr.Replace("CLMC", "CLMC_DEL");
            ElementFilter clf = new ElementFilter(aStr);

            return clf;
        }

        /// <summary>
        /// 层级顺序
        /// </summary>
        public List<ClHzItem> HzFlResult(string filter, ClOrder order, bool isDefaultOrder, bool isDeOrder)
        {
            var toler = new OrderDescriptor()
            {
                IsReverseOrder = isDeOrder,
                IsDefaultOrder = isDefaultOrder,
                OrderField = order
            };
            return HzFlResult(StrToFilter(filter), toler, false, false);
        }

        public List<ClHzItem> HzFlResult(string filter, ClOrder order, bool isDefaultOrder, bool isDeOrder, Document doc, string dwjd)
        {
            var toler = new OrderDescriptor()
            {
                IsReverseOrder = isDeOrder,
                IsDefaultOrder = isDefaultOrder,
                OrderField = order
            };
            return HzFlResult(StrToFilter(filter), toler, false, false, doc, dwjd);
        }

        /// <summary>
        /// With a string order field, the order is set to ClOrder.Description and the field name
        /// goes in OrderString.
        /// </summary>
        public List<ClHzItem> HzFlResult(string filter, string aOrderField, bool isDefaultOrder, bool isDeOrder)
        {
            var toler = new OrderDescriptor()
            {
                IsReverseOrder = isDeOrder,
                IsDefaultOrder = isDefaultOrder,
                OrderField = ClOrder.Description,
                OrderString = aOrderField
            };
            return HzFlResult(StrToFilter(filter), toler, false, false);
        }

        public List<ClHzItem> HzFlResult(string filter, string aOrderField, bool isDefaultOrder, bool isDeOrder, Document doc, string dwjd)
        {
            var toler = new OrderDescriptor()
            {
                IsReverseOrder = isDeOrder,
                IsDefaultOrder = isDefaultOrder,
                OrderField = ClOrder.Description,
                OrderString = aOrderField
            };
            return HzFlResult(StrToFilter(filter), toler, false, false, doc, dwjd);
        }
        #endregion

        /// <summary>
        /// 汇总数据并按过滤器类型分类
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="aOrder"></param>
        /// <param name="haveGroupDescriptor"></param>
        /// <param name="haveDistinct"></param>
        /// <returns></returns>
        private List<ClHzItem> HzFlResult(ElementFilter filter, OrderDescriptor aOrder, bool haveGroupDescriptor, bool haveDistinct)
        {

            // Neither private overload uses distinct results. The doc and dwjd overload runs the
            // same search as this one.
            var helper = GetFinder();
            var list = new List<ClHzItem>(helper.FastSearchWordFilter(ClHzList, filter, aOrder,
                                                          haveGroupDescriptor, haveDistinct).ToList());
            return list;
        }
        private List<ClHzItem> HzFlResult(ElementFilter filter, OrderDescriptor aOrder, bool haveGroupDescriptor, bool haveDistinct, Document doc, string dwjd)
        {
            var helper = GetFinder();
            var list = new List<ClHzItem>(helper.FastSearchWordFilter(ClHzList, filter, aOrder,
                                                          haveGroupDescriptor, haveDistinct).ToList());
            return list;
        }

        /// <summary>
        /// Creates the finder again if it was set to null.
        /// </summary>
        public ElementFinder<ClHzItem> GetFinder()
        {
            if (_finder == null)
                _finder = new ElementFinder<ClHzItem>();
            return _finder;
        }
        #endregion

    }
    public static class ClHzUtils
    {
        /// <summary>
        /// 汇总项中出现的主要材料一级分类（去掉空值和重复，按出现顺序）
        /// </summary>
        public static IEnumerable<Guid> ZyClTypeOneIds(this IEnumerable<ClHzItem> clhzList)
        {
            return clhzList.Select(x => x.Categoryoneid).Where(x => x != Guid.Empty).Distinct();
        }

        /// <summary>
        /// Same as ZyClTypeOneIds but for the second-level category.
        /// </summary>
        public static IEnumerable<Guid> ZyClTypeTwoIds(this IEnumerable<ClHzItem> clhzList)
        {
            return clhzList.Select(x => x.Categorytwoid).Where(x => x != Guid.Empty).Distinct();
        }

        /// <summary>
        /// 只取标为主要材料（IsZycl）的汇总项的一级分类
        /// </summary>
        public static IEnumerable<Guid> ZyClSbTypeOneIds(this IEnumerable<ClHzItem> clhzList)
        {
            return clhzList.Where(x => x.IsZycl).ZyClTypeOneIds();
        }

        public static IEnumerable<Guid> ZyClSbTypeTwoIds(this IEnumerable<ClHzItem> clhzList)
        {
            return clhzList.Where(x => x.IsZycl).ZyClTypeTwoIds();
        }


        /// <summary>
        /// The categories are taken from IsZycl items only, unless isAllClHz is true, but the
        /// filter applies to the whole list. With no first-level category, the list is returned
        /// unchanged. With exactly one second-level category, items are kept by that category once
        /// the table has a row for it. Otherwise the table row matching the first id of each level
        /// is used, and items must match both. When there is no second-level id, that first id is
        /// Guid.Empty.
        /// </summary>
        public static IEnumerable<ClHzItem> GetZyClSbList(this IEnumerable<ClHzItem> clhzList, ZyClSbTable zyClSbTable, bool isAllClHz = false)
        {
            var categoryone = isAllClHz ? clhzList.ZyClTypeOneIds() : clhzList.ZyClSbTypeOneIds();
            var categorytwo = isAllClHz ? clhzList.ZyClTypeTwoIds() : clhzList.ZyClSbTypeTwoIds();

            if (categoryone.Count() == 0)
                return clhzList;
            IEnumerable<ClHzItem> zyList = clhzList;
            ZyClSbItem item = null;
            switch (categorytwo.Count())
            {
                case 1:
                    item = zyClSbTable.FirstOrDefault(p => p.Categorytwoid == categorytwo.FirstOrDefault());
                    if (item != null && !item.Categorytwoid.Equals(Guid.Empty))
                    {
                        zyList = from clhzItem in zyList
                                 where
                                     clhzItem.Categorytwoid == item.Categorytwoid
                                 select clhzItem;
                    }
                    
                    break;
                default:
                    Func<ClHzItem, ZyClSbItem, bool> func = (clhzItem, p) =>
                            clhzItem.Categoryoneid == p.Categoryoneid
                            &&
                            clhzItem.Categorytwoid == p.Categorytwoid;
                    item = zyClSbTable.FirstOrDefault(p =>
                                                      p.Categoryoneid == categoryone.FirstOrDefault()
                                                      && p.Categorytwoid == categorytwo.FirstOrDefault());
                    if (item != null && !(item.Categoryoneid.Equals(Guid.Empty) && item.Categorytwoid.Equals(Guid.Empty)))
                    {
                        zyList = from clhzItem in zyList
                                 where func(clhzItem, item)
                                 select clhzItem;
                    }
                    
                    break;
            }
        
            return zyList;
        }



        public static void UpdatePriceService(IEnumerable<ClHzItem> clHzItems, ClHzHelper clHzHelper)
        {
            // codes and hl are lazy queries. Rows are Hlb entries whose CLCODE belongs to a
            // non-RGFCJC item and whose CategoryHLKind is "18", and hl is queried again for each
            // result.
            IEnumerable<string> codes = from clhzitem in clHzItems
                                        where clhzitem.HzSz != HzSzType.RGFCJC.ToString()
                                        select clhzitem.ClCode;
            var hl = from hlrec in Context.Hlb
                     where codes.Contains(hlrec.CLCODE) && hlrec.CategoryHLKind == "18"
                     select hlrec;
            List<QObject> srcCalcObjs = new List<QObject>();

            foreach (HzClExtendInfo hzClExtendInfo in clHzItems)
            {
                srcCalcObjs.Add(hzClExtendInfo.ToQObject());
            }

            // A null price library from SimFy for the configured CITYJSJ ends the method before
            // any logging or changes.
            List<QObject> clLib = SimFy.GetDefault().FjdPjxx(clHzHelper.Options.CITYJSJ);
            if (clLib == null)
                return;

            List<QObject> dstCalcObjs;
            var jsjkObj = new ClMultiCtrlHelper().DoPriceCtrl(srcCalcObjs, clLib, out dstCalcObjs);

            // All price writes happen inside one journal log, so they are recorded together.
            Context.Journal.BeginLog("价格更新");
            foreach (QObject onClUnit in dstCalcObjs)
            {
                var qlist = from item in hl
                            where item.CLCODE == onClUnit["编码"]
                            select item;
                var clUnit = qlist.Any() ? qlist.First() : null;
                // The first Hlb row with the result's code is updated when its price text differs.
                // CLJZ is recomputed as unit price × CLLIANG, for example 12.5 × 4 = 50, and then
                // saved.
                if (clUnit != null && clUnit.CLDWDJ.ToString() != onClUnit["综合单价"])
                {
                    clUnit.CLDWDJ = (float?)Convert.ToDecimal(onClUnit["综合单价"]);
                    clUnit.CLJZ = (double)Convert.ToDecimal(clUnit.CLDWDJ) * clUnit.CLLIANG;
                    clUnit.SaveChanges(Context.Journal);
                }
            }

            Context.Journal.EndLog();
        }

        /// <summary>
        /// Picks one of four setups: no tmpFx, a yzgj summary, a tmpFx of TYPE "3" or "5", or other
        /// tmpFx types. Each ends in HzAutoDetect. The result is then filtered by GetConditionStr,
        /// ordered by material code and sorted with ClCodeSort.None.
        /// </summary>
        public static List<ClHzItem> GetClhzList(GcCatalog catalog, Fxgc tmpFx = null, bool isYzgj = false, string selectedType = "")
        {
            DirType tempType = DirType.JFGC;
            bool flag = tmpFx != null;
            List<ClHzItem> list = new List<ClHzItem>();
            using (ClHzHelper helper = new ClHzHelper())
            {
                if (!flag)
                {
                    helper.ClHzList.Clear();
                    helper.HzAutoDetect(new List<GcCatalog> { catalog }, helper.Ly);
                }
                else if (isYzgj)
                {
                    helper.HzCondition.Clear();
                    helper.HzFilter.Clear();
                    helper.ClHzList.Clear();
                    // Starts from CutUtils' default options and then overwrites a fixed set of
                    // settings, with CITYJSJ taken from the tmpFx's MoneyCalcVer.
                    helper.Options.Copy(CutUtils.GetDefaultOption());
                    helper.Options.CITYJSJ = tmpFx.getExt().MoneyCalcVer;
                    helper.Options.CXJSXE = "否";
                    helper.Options.FLFL = "3";
                    helper.Options.GLJMSL = "2,500人以下";
                    helper.Options.GLJTJ = false;
                    helper.Options.MRSL = "0";
                    helper.Options.MRYSJJ = "0";
                    helper.Options.PGJJ = "5.5";
                    helper.Options.PGJJLB = "0";
                    helper.Options.RGFMLX = "3";
                    helper.Options.RMZRR = "2,500人以下";
                    helper.Options.SLDQ = "华东地区";
                    helper.Options.SSZC = "4.按清单计价规范的格式组价的综合单价中分解出来的项目";
                    helper.Options.TJTMBF = "1,2,3";
                    helper.Options.YJFL = "4";
                    helper.Options.YJMX = "1";
                    helper.Options.YJMXDWSFCJ = "1";
                    helper.Options.YJRGF = "0";
                    helper.Options.YJXZ = "否";
                    helper.Options.YJYZ = "否";
                    helper.Options.YZGJ = false;
                    helper.Options.ZYSBID = ClConfigHelper.DefaultZySb.ID;
                    helper.HzCondition.Clear();
                    helper.Options.ApplyActiveCondition(tempType, FenLeiClSource.Features);
                    // First() needs at least one 汇总数据 condition that is not tagged with the JFGC
                    // type and that applies to Feature sources.
                    HzCondition hzCondition = (from a in helper.Options.HzConditions
                                               where
                                               a.Value.HzMethod == HzCondition.HzMethodType.汇总数据 
                                               && !a.Value.Ext.ContainsValue(tempType.ToString())
                                               select a.Value into x
                                               where ((x.ApplyFor) & ClSource.Feature) == ClSource.Feature
                                               select x).First();
                    helper.HzCondition.Add("工程量清单项目", hzCondition);
                    helper.Ly.Clear();
                    helper.Ly.XmTypes = "工程量清单项目";
                    // The sources are Xm items under the Xmfl of each child's active spec, kept
                    // when their category or caption matches and their list type is GCL.
                    helper.Ly.AddRange((from a in tmpFx.GetChildren()
                                         select a.getActiveGG() into gg
                                         from xm in gg.GetChildren<Xmfl>()
                                         from b in xm.GetChildren<Xm>()
                                         where
                                         ((b.CategoryString == "工程量清单项目") || (b.Caption == "其他项目")) 
                                         && (b.getExt().ListType == ListType.GCL)
                                         select new HzObject(b)).ToList<HzObject>());
                    tmpFx.ClearHzJgList();
                    RaldaZa.QD2013.Model.工具类.FxgcMethod.InitXjhjList(tmpFx.getActiveGG());
                    HzClExtendInfos hzClExtendInfos = tmpFx.GetHzClExtendState();
                    // An empty state from GetHzClExtendState falls back to the tmpFx's
                    // ClExtendState.
                    if (hzClExtendInfos.Count == 0)
                    {
                        hzClExtendInfos = tmpFx.ClExtendState;
                    }
                    helper.ClHzList.Clear();
                    helper.HzAutoDetect(new List<GcCatalog> { catalog }, helper.Ly, true, true, true);
                    // With a selectedType and an item not marked RGFCJC, only items whose
                    // ClTypeThr contains selectedType as a substring change. They become FZCL, or
                    // GGSBCL1 when that was the saved value, and their HzBz is replayed. Otherwise
                    // the saved HzSz and HzBz are copied.
                    foreach (HzClExtendInfo info in hzClExtendInfos)
                    {
                        ClHzItem item = (from a in helper.ClHzList where a.HashCode == info.HashCode select a).FirstOrDefault<ClHzItem>();
                        if (item != null)
                        {
                            if (!string.IsNullOrEmpty(selectedType) && (item.HzSz != HzSzType.RGFCJC.ToString()))
                            {
                                if (item.ClTypeThr.IndexOf(selectedType) >= 0)
                                {
                                    if (info.HzSz != HzSzType.GGSBCL1.ToString())
                                    {
                                        item.HzSz = HzSzType.FZCL.ToString();
                                    }
                                    else
                                    {
                                        item.HzSz = HzSzType.GGSBCL1.ToString();
                                    }
                                    if (item.HzBz == null)
                                    {
                                        item.HzBz = new RaldaZa.QD2013.Model.工具类.ClHz.HzBz();
                                    }
                                    item.HzBz.ReDo(info.HzBz);
                                }
                            }
                            else
                            {
                                if (item.HzSz != info.HzSz)
                                {
                                    item.HzSz = info.HzSz;
                                }
                                if (item.HzBz == null)
                                {
                                    item.HzBz = new RaldaZa.QD2013.Model.工具类.ClHz.HzBz();
                                }
                                item.HzBz.ReDo(info.HzBz);
                            }
                        }
                    }

                }
                else
                {
                    if ((tmpFx != null) && (tmpFx.getExt().TYPE == "3"))
                    {
                        helper.Options.ApplyActiveCondition(tempType, FenLeiClSource.Features);
                        HzCondition condition2 = (from a in helper.Options.HzConditions
                                                  where a.Value.HzMethod == HzCondition.HzMethodType.汇总数据
                                                  && !a.Value.Ext.ContainsValue(tempType.ToString())
                                                  select a.Value into a
                                                  where ((a.ApplyFor & ClSource.Feature) == ClSource.Feature)
                                                  select a).First();
                        // condition2 is picked before these three calls apply conditions for the
                        // other dir types. The tKind set just after goes onto that same object.
                        helper.Options.ApplyActiveCondition(DirType.FBGC, FenLeiClSource.Features);
                        helper.Options.ApplyActiveCondition(DirType.DJGC, FenLeiClSource.Features);
                        helper.Options.ApplyActiveCondition(DirType.CSGC, FenLeiClSource.Features);
                        condition2.Ext[HzCondition.tKind] = selectedType;
                        helper.HzCondition.Clear();
                        helper.HzCondition.Add("工程量清单项目", condition2);
                        helper.Ly.Clear();
                        helper.Ly.XmTypes = "工程量清单项目";
                        // The sources are Ysxm items two Ysfl levels below each Ysgg child, with a
                        // matching category or caption and list type JTGC.
                        helper.Ly.AddRange((from a in tmpFx.GetChildren()
                                             where a is Ysgg
                                             from b in a.GetChildren<Ysfl>()
                                             from c in b.GetChildren<Ysfl>()
                                             from d in c.GetChildren<Ysxm>()
                                             where ((d.CategoryString == "工程量清单项目") || (d.Caption == "其他项目")) 
                                             && (d.getExt().ListType == ListType.JTGC)
                                             select new HzObject(d)).ToList<HzObject>());
                        helper.ClHzList.Clear();
                        tmpFx.ClearHzJgList();
                        RaldaZa.QD2013.Model.工具类.FxgcMethod.InitXjhjList(tmpFx.getActiveGG());
                        helper.HzAutoDetect(new List<GcCatalog> { catalog }, helper.Ly);
                    }
                    else
                    {
                        if ((tmpFx != null) && (tmpFx.getExt().TYPE == "5"))
                        {
                            helper.Options.ApplyActiveCondition(tempType, FenLeiClSource.Features);
                            HzCondition condition3 = (from a in helper.Options.HzConditions
                                                      where a.Value.HzMethod == HzCondition.HzMethodType.汇总数据
                                                      && !a.Value.Ext.ContainsValue(tempType.ToString())
                                                      select a.Value into a
                                                      where ((a.ApplyFor & ClSource.Feature) == ClSource.Feature)
                                                      select a).First();
                            helper.Options.ApplyActiveCondition(DirType.FBGC, FenLeiClSource.Features);
                            helper.Options.ApplyActiveCondition(DirType.DJGC, FenLeiClSource.Features);
                            helper.Options.ApplyActiveCondition(DirType.CSGC, FenLeiClSource.Features);
                            condition3.Ext[HzCondition.tKind] = selectedType;
                            helper.HzCondition.Clear();
                            helper.HzCondition.Add("工程量清单项目", condition3);
                            helper.Ly.Clear();
                            helper.Ly.XmTypes = "工程量清单项目";
                            // Same walk as the TYPE "3" branch, over WxFcslgg, two WxFcslfl levels
                            // and WxFcslxm items.
                            helper.Ly.AddRange((from a in tmpFx.GetChildren()
                                                 where a is WxFcslgg
                                                 from b in a.GetChildren<WxFcslfl>()
                                                 from c in b.GetChildren<WxFcslfl>()
                                                 from d in c.GetChildren<WxFcslxm>()
                                                 where ((d.CategoryString == "工程量清单项目") || (d.Caption == "其他项目")) 
                                                 && (d.getExt().ListType == ListType.JTGC)
                                                 select new HzObject(d)).ToList<HzObject>());
                            helper.ClHzList.Clear();
                            tmpFx.ClearHzJgList();
                            RaldaZa.QD2013.Model.工具类.FxgcMethod.InitXjhjList(tmpFx.getActiveGG());
                            helper.HzAutoDetect(new List<GcCatalog> { catalog }, helper.Ly);
                        }
                        else
                        {
                            // Saved states are gathered only for types other than "1":
                            // ClExtendState when ClMark is set, otherwise GetHzClExtendState.
                            // WirteHzClMarkJg then gets the new list together with them.
                            HzClExtendInfos hzClExtendInfos = new HzClExtendInfos();
                            if ((tmpFx != null) && (tmpFx.getExt().TYPE != "1"))
                            {
                                hzClExtendInfos.AddRange(!string.IsNullOrEmpty(tmpFx.getExt().ClMark) ? tmpFx.ClExtendState : tmpFx.GetHzClExtendState());
                            }
                            helper.HzAutoDetect(new List<GcCatalog> { catalog }, helper.Ly);
                            if (tmpFx != null)
                            {
                                tmpFx.WirteHzClMarkJg(helper.ClHzList, hzClExtendInfos);
                            }
                        }
                    }
                }
                ClOrder aorder = OrderDescriptor.OrderTypeToClOrder(OrderDescriptor.OrderType.材料编码);
                list = helper.HzFlResult(GetConditionStr(catalog), aorder, false, false);
                list.ClCodeSort(ClCodeSort.None);
            }
            return list;
        }

        public static List<ClHzItem> GetClhzList(Document document, Fxgc tmpFx = null, bool isYzgj = false)
        {
            List<ClHzItem> list = new List<ClHzItem>();
            using (ClHzHelper helper = new ClHzHelper())
            {
                // Every row from the document goes straight into FindAndAddHlItem with ratios of
                // 1, without FilterHlItem or HzDir. Only the document's ClWordFilter condition
                // narrows the output.
                foreach (HLItem hlItem in document.GetHlItems(false))
                    helper.FindAndAddHlItem(hlItem);
                ClOrder aorder = OrderDescriptor.OrderTypeToClOrder(OrderDescriptor.OrderType.材料编码);
                list = helper.HzFlResult(document.getElementFilter().ClWordFilter.Condition, aorder, false, false);
            }
            list.ClCodeSort(ClCodeSort.None);
            return list;
        }

        /// <summary>
        /// For an fxgc catalog, a null active condition or one equal to the FBGC name gives an
        /// empty filter. Otherwise the condition is joined with its enabled row conditions, for
        /// example "A" with "B" and "C" gives "A &amp;&amp; B &amp;&amp; C". Other catalog kinds
        /// give an empty string.
        /// </summary>
        private static string GetConditionStr(GcCatalog catalog)
        {
            var gcCatalog = catalog;
            switch (gcCatalog.GetXmListType())
            {
                case XmListType.fxgc:
                    Fxgc fx = gcCatalog.InnerCatalog as Fxgc;
                    var option = fx.getActiveGG().ClHzOption;
                    var cdata = option.GetActiveCondition(fx.GetType());
                    if (cdata.QueryCondition.Condition == null || cdata.QueryCondition.Condition == DirType.FBGC.ToString())
                        return String.Empty;
                    var filter = new List<string>() { cdata.QueryCondition.Condition };
                    filter.AddRange(cdata.RowConditions.Where(a => a.Enable).Select(a => a.Condition));
                    return string.Join(" && ", filter);
                default:
                    return string.Empty;
            }
        }

    }
}
