/*
 * Finds where a material sits among the project items of an IDocumentWorkspace. MatchJgCl walks a
 * dictionary of item lists; for each summarized material it looks first for items with the same
 * code and unit, then falls back on 消耗量 lists and follows ReferItem chains. CheckXhl filters those
 * fallback matches by rules kept in an item's annotation XML, and Compare ranks the results so
 * that the best one is returned. DoSearch collects GuideDataModel rows for one material code
 * across items of a given name; it flags items whose totals contain the code as adjusted and
 * records the others as misses. DoSearchDe builds rows for one material from whichever parent
 * holds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Model.材料;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.QDBusiness.材料指引
{
    public class JgclMatchXmFinder
    {
        private IDocumentWorkspace _workspace;

        public JgclMatchXmFinder(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        /// <summary>
        /// Returns the top-ranked match, or null when clHzItems is null or empty or nothing
        /// matched. Each dictionary key becomes the 清单编码 of the matches found in its item list, and
        /// curDwgc, when given, limits every search to items with that GcId.
        /// </summary>
        public JgclMatchItem MatchJgCl(Dictionary<string, List<XmItem>> CurXmItemsDic, List<ClHz.ClHzItem> clHzItems, DwJgclItem dwJgclItem, string selectedType = "甲供材料", Dwgc curDwgc = null)
        {
            if (clHzItems == null || clHzItems.Count == 0)
            { return null; }

            List<JgclMatchItem> m = new List<JgclMatchItem>();
            List<JgclMatchItem> m2 = new List<JgclMatchItem>();

            int xgl_count = 0;
            foreach (KeyValuePair<string, List<XmItem>> kvp in CurXmItemsDic)
            {
                string itemName = kvp.Key;
                List<XmItem> cur_xms = kvp.Value;
                if (cur_xms == null) continue;
                if (curDwgc != null) cur_xms = cur_xms.Where(o => o.DwGcId == curDwgc.GcId).ToList();

                List<JgclMatchItem> matchItems = new List<JgclMatchItem>();
                foreach (ClHz.ClHzItem cl in clHzItems)
                {
                    if (cl.是否无用数据 == true)continue;
                    if (cl.编码.StartsWith("9900")) continue;//过滤暂估价
                    // Code and unit must both agree: an item with the right code but another unit
                    // sends the material to the 消耗量 fallback below.
                    var match_xms = cur_xms.Where(o => o.编码 == cl.编码 && o.单位 == cl.单位).ToList();
                    if (match_xms.Count > 0)
                    {
                        foreach (var x in match_xms)
                        {
                            // Only a non-null result of 添加一个工料机 becomes a match; matchItems is
                            // passed in and holds the matches made so far for this key.
                            ClHz.HLRec hl = cl.添加一个工料机(x.ItemName, x.编码, x.单位,0,matchItems);
                            if (hl != null)
                            {
                                matchItems.Add(new JgclMatchItem { 清单编码 = itemName, 材料 = hl, 材料指引出处 = CompareOp.工料机匹配项目图纸, ControlId = x.DwGcId, SelectedType = selectedType });
                                xgl_count++;
                            }
                        }
                    }
                    else
                    {
                        // No direct match: whether the material's Xhl list is empty decides
                        // between the 消耗量 search and a bare entry.
                        List<string> ll = cl.Xhl;
                        if (ll.Count > 0)
                        {
                            List<IXmItem> cc_set = null;
                            List<XmItem> wq;
                            // Without curDwgc, every item with a 消耗量Item is a candidate; with it,
                            // only items of that unit whose 消耗量Item is 已归属.
                            if (curDwgc == null)
                            {
                                wq = _workspace.DataSource.CurrentXmItems.Where(o => o.消耗量Item != null).ToList(); cc_set = wq.Cast<IXmItem>().ToList();
                            }
                            else
                            {
                                wq = _workspace.DataSource.CurrentXmItems.Where(o => o.DwGcId == curDwgc.GcId && o.消耗量Item != null && o.消耗量Item.已归属).ToList(); cc_set = wq.Cast<IXmItem>().ToList();
                                // For each dictionary key equal to a candidate's code, the first
                                // candidate with that code is dropped from cc_set, one removal per
                                // key.
                                CurXmItemsDic.Keys.Where(o => cc_set.Exists(p => p.编码 == o)).ForEach(p => cc_set.RemoveAt(cc_set.FindIndex(o => o.编码 == p)));
                            }
                            var m_de = wq.Where(o => o.消耗量Item.HlList.Exists(x => x.编码 == cl.编码)).ToList();//Rule:当前项目对该消耗量匹配的明细
                            // An IsDE item is taken at once, but CheckXhl must accept its entry
                            // for this material, or the material is skipped for this key.
                            IXmItem de = m_de.Find(o => o.IsDE == true);
                            //xhl material exclusive relation
                            if (de != null && !CheckXhl((de as XmItem).消耗量Item.HlList.Find(h => h.编码 == cl.编码), cl.编码)) continue;
                            // Taking m_de out of cc_set makes the searches below look for other
                            // items with the same ItemName and ItemLb.
                            m_de.ForEach(o => cc_set.Remove(o));
                            // Runs until a carrier is found or no ReferItem is left. It first
                            // looks for an m_de item with a partner of the same ItemName and
                            // ItemLb in cc_set, which also pulls every wq item of that name and
                            // ItemLb into m_de. Failing that, it walks the ReferItem chain of the
                            // first m_de item that has one and rebuilds m_de from it.
                            while (de == null && m_de != null)
                            {
                                de = m_de.Find(oo => { return cc_set.Exists(x => x.ItemName == oo.ItemName && x.ItemLb == oo.ItemLb); });
                                if (de != null) m_de.AddRange(wq.Where(o => de.ItemName == o.ItemName && de.ItemLb == o.ItemLb));//Rule:与找到的图形信息名称匹配的其它清单
                                if (de == null && m_de != null)
                                {
                                    var oref = m_de.FirstOrDefault(o => o.ReferItem != null);//Rule:查找引用对象
                                    if (oref != null)
                                    {
                                        var refItem = oref.ReferItem as XmItem;
                                        // Taken before m_de is cleared: the items that share
                                        // oref's 图纸名称, ItemName and ItemLb, which are later
                                        // reattached to whichever chain item they refer to.
                                        var xref = m_de.Where(o => o.图纸名称 == oref.图纸名称 && o.ItemName == oref.ItemName && o.ItemLb == oref.ItemLb).ToList();
                                        m_de.Clear();
                                        while (refItem != null)
                                        {
                                            // de is recomputed at every step, so after the walk it
                                            // holds the result of the last step reached, which may
                                            // be null.
                                            de = wq.Where(p => p.图纸名称 == refItem.图纸名称 && p.ItemName == refItem.ItemName && p.ItemLb == refItem.ItemLb).ToList().Find(oo => cc_set.Exists(x => x.ItemName == oo.ItemName && x.ItemLb == oo.ItemLb));
                                            // The walk stops when the chain item is itself the
                                            // match.
                                            if (refItem == de) break;
                                            // On a match the chain item joins m_de, together with
                                            // each xref item whose ReferItem is that chain item;
                                            // the do-while moves these out of xref one at a time
                                            // until none is left.
                                            if (de != null)
                                            {
                                                m_de.Add(refItem as XmItem);
                                                XmItem xfval;
                                                do
                                                {
                                                    xfval = xref.Find(oxref => oxref.ReferItem == refItem);
                                                    if (xfval != null)
                                                    {
                                                        xref.Remove(xfval);
                                                        m_de.Add(xfval);
                                                    }
                                                } while (xfval != null);
                                            }
                                            refItem = refItem.ReferItem as XmItem;
                                        }
                                    }
                                    else break;
                                }
                            }
                            // A fallback carrier must still pass CheckXhl for its entry of this
                            // material.
                            if (de == null || !CheckXhl((de as XmItem).消耗量Item.HlList.Find(h => h.编码 == cl.编码), cl.编码)) continue;
                            ClHz.HLRec hl = cl.添加一个工料机(de.ItemName, cl.编码, cl.单位,de.图纸名称,cl.Xhl,0,1,matchItems);
                            if (hl != null)
                            {
                                matchItems.Add(new JgclMatchItem { 清单编码 = itemName, 材料 = hl, 材料指引出处 = CompareOp.定额配置匹配消耗量, ControlId = de.DwGcId, SelectedType = selectedType });
                                xgl_count++;
                            }
                        }
                        else
                        {
                            // A material with an empty Xhl list is still recorded under its own
                            // name, with "Error" as the drawing name and an empty ControlId.
                            ClHz.HLRec hl = cl.添加一个工料机(cl.名称, cl.编码, cl.单位,"Error",0,matchItems);
                            if (hl != null)
                            {
                                matchItems.Add(new JgclMatchItem { 清单编码 = itemName, 材料 = hl, 材料指引出处 = CompareOp.定额配置匹配消耗量, ControlId = string.Empty, SelectedType = selectedType });
                                xgl_count++;
                            }
                        }
                    }
                }
                // Merges this key's matches into m. The first match for each 清单编码 and material
                // code is kept, except that a 定额配置匹配消耗量 match replaces an earlier one and moves to
                // the end.
                matchItems.ForEach(o =>
                {
                    if (m.Exists(p => p.清单编码 == o.清单编码 && p.材料.编码 == o.材料.材料.编码) == false)
                    { m.Add(o); }
                    else if (o.材料指引出处 == CompareOp.定额配置匹配消耗量)
                    { m.RemoveAt(m.FindIndex(p => p.清单编码 == o.清单编码 && p.材料.编码 == o.材料.材料.编码)); m.Add(o); }
                });
            }
            // Only the first item of the sorted list is returned; m2 is a copy of m in sorted
            // order.
            m.Sort(this.Compare);
            m2.AddRange(m);
            return m2.Count > 0 ? m2[0] : null;
        }

        /// <summary>
        /// Selected materials rank before unselected ones; with the same selection state, the
        /// higher numeric 材料指引出处 comes first. Example: a with 2 and b with 1, both selected, give 1
        /// - 2 = -1, so a sorts first.
        /// </summary>
        public int Compare(JgclMatchItem a, JgclMatchItem b)
        {
            if (a.材料.HasSelected == false && b.材料.HasSelected)
            { return 1; }
            else if (a.材料.HasSelected && b.材料.HasSelected == false)
            { return -1; }

            return Convert.ToInt32(b.材料指引出处) - Convert.ToInt32(a.材料指引出处);
        }

        /// <summary>
        /// Returns guide rows for param.GlodenId among items named param.ItemName. Along the way,
        /// items whose totals hold the code get IsAdjust set, and those lacking it are gathered in
        /// miss, one MatchItem per item id.
        /// </summary>
        public List<GuideDataModel> DoSearch(GuideParam param)
        {
            List<GuideDataModel> ret = new List<GuideDataModel>();
            List<MatchItem> miss = new List<MatchItem>();
            bool xmtzChecked = param.ComSetting.IsCheck == true;//图纸
            bool xhlChecked = param.ComSetting.IsCheck2 == true;//消耗量
            // Matches the code itself or a dotted sub-code: with GlodenId "A1", "A1" and "A1.2"
            // match, but "A12" does not.
            Predicate<HLItem> mathHl = hl => hl.编码 == param.GlodenId || hl.编码.StartsWith(param.GlodenId + ".");
            Func<bool> isXmXhlMatch = () => param.ControlItemType == ControlItemType.图纸 || param.ControlItemType == ControlItemType.消耗量;
            // The two flags choose the kind of item: the first admits items without a 消耗量Item, the
            // second admits items with one.
            Func<XmItem, bool, bool, bool> isXmMatch = (xm, xmtzChecked2, xhlChecked2) =>
            {
                if (xm.ItemName != param.ItemName) return false;
                bool isTzXm = xm.消耗量Item == null && xmtzChecked2 == true,
                    isXhlXm = xm.消耗量Item != null && xhlChecked2 == true;
                return (isTzXm || isXhlXm);
            };

            // Adds or refreshes a miss for a Fxgc whose GljHzDetail has no entry of the material;
            // a Fxgc already in miss is updated rather than added twice.
            Action<Fxgc> DetCaMiss = ca =>
            {
                List<mxhz> hz = ca.GljHzDetail;
                if (hz != null)
                {
                    int num = hz.Count(p => p.材料.材料编码 == param.GlodenId);
                    if (num == 0)
                    {
                        MatchItem mi = miss.Find(o => o.XmId == ca.FxgcGuid);
                        if (mi == null)
                        { mi = new MatchItem(); miss.Add(mi); }

                        mi.HlId = param.GlodenId;
                        mi.DeId = ca.Quota;
                        mi.XmId = ca.FxgcGuid;
                        mi.Num = num;
                    }
                }
            };
            // Applies the same test to an XmItem, through its DeItem totals or, when it has no
            // DeItem, its FxgcFlgItem totals; an item whose totals contain the material is marked
            // IsAdjust instead of being recorded as a miss.
            Action<XmItem> xmAdjustAction = xm =>
            {
                if (xm.DeItem != null)
                {
                    List<mxhz> hz = xm.DeItem.Hz;
                    if (hz != null)
                    {
                        int num = hz.Count(p => p.材料.材料编码 == param.GlodenId);
                        if (num == 0)
                        {
                            MatchItem mi = miss.Find(o => o.XmId == xm.项目ID);
                            if (mi == null)
                            { mi = new MatchItem(); miss.Add(mi); }

                            mi.HlId = param.GlodenId;
                            mi.DeId = xm.定额编号;
                            mi.XmId = xm.项目ID;
                            mi.Num = num;
                        }
                        else xm.DeItem.IsAdjust = true;
                    }
                }
                else if (xm.FxgcFlgItem != null)
                {
                    List<mxhz> hz = xm.FxgcFlgItem.GljHzDetail;
                    if (hz != null)
                    {
                        int num = hz.Count(p => p.材料.材料编码 == param.GlodenId);
                        if (num == 0)
                        {
                            MatchItem mi = miss.Find(o => o.XmId == xm.FxgcFlgItem.FxgcGuid);
                            if (mi == null)
                            { mi = new MatchItem(); miss.Add(mi); }

                            mi.HlId = param.GlodenId;
                            mi.DeId = xm.FxgcFlgItem.Quota;
                            mi.XmId = xm.FxgcFlgItem.FxgcGuid;
                            mi.Num = num;
                        }
                        else xm.FxgcFlgItem.IsAdjust = true;
                    }
                }
            };

            // Dispatches on the item kind. XmItem rows come from the virtual table or from the
            // default-position list of the 消耗量 library; Fxgc rows come from each total's 工料机组成.
            Action<BaseItem> baseAdjustAction = de =>
            {
                if (de is XmItem)
                {
                    var xm = de as XmItem;
                    // Only items with an empty ItemLb are examined.
                    if (xm.ItemLb != "") return;
                    if (xm.消耗量Item == null)
                    {
                        if (xm.DeItem == null)
                        {
                            // With a Zcbj, the chain built by ChainReferItem is searched for an
                            // item that carries a FxgcFlgItem. If one is found, it replaces xm and
                            // is adjusted before the virtual table step; otherwise xm is adjusted
                            // and processing stops.
                            if (xm.Zcbj != null)//如果有关联对象
                            {
                                List<XmItem> oref = new List<XmItem>() { xm };

                                xm.ChainReferItem(oref);
                                if (oref.Count > 0)
                                {
                                    var excRef = oref.FirstOrDefault(o => o.FxgcFlgItem != null);
                                    if (excRef == null) { xmAdjustAction(xm); return; }
                                    else { xm = excRef; xmAdjustAction(xm); }
                                }
                                else { xmAdjustAction(xm); return; }
                            }
                            // The virtual table is consulted only when it exists and
                            // ControlItemType is 图纸 or 消耗量; otherwise the item is simply adjusted.
                            if (param.Workspace.QdXhlLibary.VirtualTable != null && isXmXhlMatch() == true)
                            {
                                if (de.ItemName == "虚拟费") { xmAdjustAction(xm); return; }
                                if (param.Workspace.QdXhlLibary.VirtualTable.Rows.Count == 0) return;
                                // Single quotes are doubled so the name fits the DataTable filter
                                // expression: a'b becomes ItemName='a''b'. A null name is searched
                                // as empty.
                                var row = param.Workspace.QdXhlLibary.VirtualTable.Select(string.Format("ItemName='{0}'", (de.ItemName ?? string.Empty).Replace("'", "''")));
                                if (row.Length == 0) { xmAdjustAction(xm); return; }
                                // Only a single row yields guide rows; several rows give none and
                                // fall through to the return below.
                                if (row.Length == 1)
                                {
                                    var deid = row[0]["DedingId"];
                                    if (deid == null) { xmAdjustAction(xm); return; }
                                    var xhl = param.Workspace.QdXhlLibary.GetXhlItem(deid.ToString());
                                    xhl.HlList.ForEach(hl =>
                                    {
                                        if (mathHl(hl) == true)
                                        {
                                            GuideDataModel gui = new GuideDataModel();
                                            gui.CallType = 2;
                                            gui.ParseModel = param.ParseModel;
                                            gui.XlhlItem = xhl;
                                            gui.SuperID = xhl.DedingId;
                                            gui.EntityItem = hl;
                                            gui.ModelTpe = gui.EntityItem.材料类型;
                                            gui.MatchHe = gui.XlhlItem.HlList.FirstOrDefault(o => o.材料ID == gui.EntityItem.材料ID);
                                            gui.ItemName = string.Format("{0}/{1}", xm.ItemName, hl.ItemName);
                                            gui.Gwmc = xm.ItemName;
                                            ret.Add(gui);
                                        }
                                    });
                                }
                            }
                            else xmAdjustAction(xm);
                            return;
                        }
                        else
                        {
                            // Handles items that have a DeItem; any exception while building the
                            // row makes the item be adjusted instead, through the catch below.
                            var unmatch = CsJgclDeducting.UnMatchXhlDelegate;
                            try
                            {
                                if (de.ItemLb != "") return;
                                if (xm.ItemName == param.ItemName)
                                {
                                    // Checked in order: an item with a ParentXm is adjusted, and
                                    // so is one for which UnMatchXhlDelegate returns true on its
                                    // DeItem PrimaryID. Otherwise, when xhlChecked is set, the
                                    // library defaults are consulted.
                                    if (xm.ParentXm != null) xmAdjustAction(xm);
                                    else if (unmatch != null && unmatch(xm.DeItem.PrimaryID) == true) xmAdjustAction(xm);
                                    else if (unmatch != null && xhlChecked == true)
                                    {
                                        var xhl = param.Workspace.QdXhlLibary.GetXhlItem(xm.DeItem.PrimaryID);
                                        string xml = RaldaZa.QD2013.QDBusiness.Sql.GetQdw(param.Workspace.DataSource.CurrentId).GetXhlDefault(xhl.DedingId);
                                        if (string.IsNullOrEmpty(xml) == false)
                                        {
                                            // The stored XML is a serialized list of integers;
                                            // after sorting, its count is how many leading HlList
                                            // positions are skipped. Example: two values and four
                                            // HlList entries leave positions 2 and 3 to examine; a
                                            // list as long as HlList yields nothing.
                                            List<int> def = QDBusiness.Compute.Stringz.SerialXml<List<int>>(xml, System.Text.Encoding.UTF8);
                                            def.Sort();
                                            if (def.Count >= xhl.HlList.Count) return;
                                            for (int i = 0; i < xhl.HlList.Count; i++)
                                            {
                                                if (i < def.Count) continue;
                                                var hl = xhl.HlList[i];
                                                if (hl.编码 == param.GlodenId)
                                                {
                                                    GuideDataModel gui = new GuideDataModel();
                                                    // An entry without a PrimaryId gets a new one, its
                                                    // position is registered through
                                                    // Xhl_Tree.AddXh_Default, and the row is marked
                                                    // CallType 1.
                                                    if (hl.PrimaryId == string.Empty)
                                                    {
                                                        hl.PrimaryId = CsJgclDeducting.CreateHistoryContentChangeGuid();
                                                        Xhl_Tree.AddXh_Default(xhl.DedingId, i);
                                                        gui.CallType = 1;
                                                    }
                                                    gui.ParseModel = param.ParseModel;
                                                    gui.EntityItem = hl;
                                                    gui.XlhlItem = xhl;
                                                    gui.ModelTpe = gui.EntityItem.材料类型;
                                                    gui.ItemName = string.Format("{0}/{1}", xm.ItemName, hl.ItemName);
                                                    gui.Gwmc = xm.ItemName;
                                                    ret.Add(gui);
                                                    // Only the first matching position produces a row.
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch { xmAdjustAction(xm); return; }

                            return;
                        }
                    }
                }
                else if (de is Fxgc)
                {
                    Fxgc ca = de as Fxgc;
                    // A Fxgc counts only when the ParentXm of its parent DeItem has the requested
                    // name and xmtzChecked is set.
                    if (ca.ParentDeItem.ParentXm.ItemName != param.ItemName) return;
                    if (xmtzChecked == false) return;
                    // A Fxgc with no totals is recorded as a miss straight away.
                    if (ca.GljHzDetail.Count == 0) { DetCaMiss(ca); return; }
                    ca.GljHzDetail.ForEach(hz =>
                    {
                        hz.材料.材料清单.工料机组成.ForEach(hl =>
                        {
                            if (mathHl(hl) == true)
                            {
                                GuideDataModel gui = new GuideDataModel();
                                gui.CallType = 2;
                                gui.MatchFxgc = hz;
                                gui.ParseModel = param.ParseModel;
                                gui.XlhlItem = hz.XlhlItem;
                                gui.SuperID = hz.FxgcGuid;
                                gui.EntityItem = hl;
                                gui.Fxgc = ca;
                                gui.ModelTpe = gui.EntityItem.材料类型;
                                gui.MatchHe = gui.XlhlItem.HlList.FirstOrDefault(o => o.材料ID == gui.EntityItem.材料ID);
                                gui.ItemName = string.Format("{0}/{1}", hz.材料Item.ItemName, hl.ItemName);
                                gui.Gwmc = hz.材料Item.ItemName;
                                ret.Add(gui);
                                DetCaMiss(ca);
                            }
                        });
                        // The return ends only the handling of the current total, so DetCaMiss may
                        // run once per total.
                        if (ca.根据flg已修改.Keys.Count == 0)
                        { DetCaMiss(ca); return; }
                    });
                    return;
                }
            };

            if (param.ModelType != ModelType.定额)//材料库时也检索
            {
                var ss = param.Workspace.DataSource;
                var xmitems = ss.CurrentXmItems;
                var wq1 = xmitems.Where(o => isXmMatch(o, true, false));
                var wq2 = xmitems.Where(o => isXmMatch(o, false, true));
                // wq1 holds the named items without a 消耗量Item and wq2 those with one; both are
                // then narrowed to items whose SuperParent has the same name.
                var wq = wq1.Concat(wq2).Where(o => o.SuperParent.ItemName == param.ItemName).ToList();
                List<XmItem> refs = new List<XmItem>();
                wq.ForEach(xm =>
                {
                    // Climbs up to Level ancestors while they are XmItems, giving each one the
                    // XhlItem of xm's DeItem's ParentFxgc, or null. An ancestor with a DeItem, an
                    // empty ItemLb and no ReferItem is searched too; the other ancestors lose
                    // their ReferItems.
                    int high = xm.Level;
                    var txm = xm;
                    for (int i = 0; i < high; i++)
                    {
                        if (txm.Parent is XmItem)
                        {
                            txm = txm.Parent as XmItem;
                            txm.消耗量Item = xm.DeItem == null || xm.DeItem.ParentFxgc == null ? null : xm.DeItem.ParentFxgc.XhlItem;
                            if (txm.DeItem != null && txm.ItemLb == "" && txm.ReferItem == null) baseAdjustAction(txm);
                            else txm.ReferItems.Clear();
                            refs.Add(txm);
                        }
                        else break;
                    }
                    // refs is shared across all of wq, so every ancestor collected so far is taken
                    // out of this xm's ReferItems.
                    refs.ForEach(r => xm.ReferItems.Remove(r));
                    baseAdjustAction(xm);
                });
            }
            // Rows of CallType 99 are set apart and added back only when no other row has the same
            // EntityItem PrimaryID.
            var olist = ret.Where(o => o.CallType == 99).ToList();
            var valret = ret.Where(o => o.CallType != 99).ToList();
            var cdons = olist.Where(o => valret.Exists(p => p.EntityItem.PrimaryID == o.EntityItem.PrimaryID) == false).ToList();
            valret.AddRange(cdons);
            //去除重复数据
            for (int i = valret.Count - 1; i >= 0; i--)
            {
                // Walking backwards drops the later of two rows with equal ItemName, 材料ID,
                // CallType and ParseModel, so the first stays: rows 0 and 3 that agree leave only
                // row 0.
                var qd = valret[i];
                if (valret.FindIndex(o => object.ReferenceEquals(o, qd) == false && o.ItemName == qd.ItemName && o.EntityItem.材料ID == qd.EntityItem.材料ID && o.CallType == qd.CallType && o.ParseModel == qd.ParseModel) > -1)
                    valret.RemoveAt(i);
            }
            // The set-apart CallType 99 rows are appended again when none of them carries
            // param.ItemName.
            if (cdons != null && cdons.Exists(o => o.ItemName == param.ItemName) == false)
                valret.AddRange(cdons);
            return valret;
        }

        /// <summary>
        /// Any range other than Rgf, Clf or Jxf maps to CaOthers.
        /// </summary>
        private RaldaZa.QD2013.Model.GcCatalog GetDestCatalog(ZyclMatchRange mr)
        {
            switch (mr)
            {
                case ZyclMatchRange.Rgf: return _workspace.DataSource.WorkingGcMeta.CaRgf;
                case ZyclMatchRange.Clf: return _workspace.DataSource.WorkingGcMeta.CaClf;
                case ZyclMatchRange.Jxf: return _workspace.DataSource.WorkingGcMeta.CaJxf;
                default: return _workspace.DataSource.WorkingGcMeta.CaOthers;
            }
        }

        /// <summary>
        /// Chooses the 消耗量 list by the type of zycl's parent and returns one row per distinct
        /// ItemName for the entries whose code equals zycl.原编码. Every parent type except XmItem
        /// also requires the entry's PrimaryID to equal zycl's. CallType is 2 for XmItem and
        /// DwJgclItem, 1 for DwJgclXmItem and XmItemGljHz, and 3 for QdGz.
        /// </summary>
        public List<GuideDataModel> DoSearchDe(IClMatchItem zycl)
        {
            List<GuideDataModel> ret = new List<GuideDataModel>();
            if (zycl.Parent is XmItem)
            {
                var pxm = zycl.Parent as XmItem;
                // Uses the item's own 消耗量Item if it is set, otherwise the library list for its
                // DeItem PrimaryID.
                var gls = pxm.消耗量Item ?? _workspace.QdXhlLibary.GetXhlItem(pxm.DeItem.PrimaryID);
                if (gls == null) return ret;
                var xuan = gls.HlList.Where(o => o.编码 == zycl.原编码).ToList();
                if (xuan.Count == 0) return ret;
                xuan.ForEach(o =>
                {
                    GuideDataModel gui = new GuideDataModel();
                    gui.CallType = 2;
                    gui.ParseModel = "";
                    gui.XlhlItem = gls;
                    // SuperID is the DedingId when the item has no DeItem, and the list's
                    // PrimaryID otherwise.
                    gui.SuperID = pxm.DeItem == null ? gls.DedingId : gls.PrimaryID;
                    gui.EntityItem = o;
                    gui.ModelTpe = gui.EntityItem.材料类型;
                    gui.MatchHe = gui.XlhlItem.HlList.FirstOrDefault(p => p.材料ID == gui.EntityItem.材料ID);
                    gui.ItemName = string.Format("{0}/{1}", pxm.ItemName, o.名称);
                    gui.Gwmc = pxm.ItemName;
                    if (ret.Exists(p => p.ItemName == gui.ItemName) == false) ret.Add(gui);
                });
            }
            else if (zycl.Parent is DwJgclItem)
            {
                var pxm = zycl.Parent as DwJgclItem; var gls = pxm.XhlItem;
                if (gls == null) return ret;
                var xuan = gls.HlList.Where(o => o.编码 == zycl.原编码).ToList();
                if (xuan.Count == 0) return ret;
                xuan.ForEach(o =>
                {
                    if (o.PrimaryID != zycl.PrimaryID) return;
                    GuideDataModel gui = new GuideDataModel();
                    gui.CallType = 2;
                    gui.ParseModel = "";
                    gui.XlhlItem = gls;
                    gui.SuperID = gls.PrimaryID;
                    gui.EntityItem = o;
                    gui.ModelTpe = gui.EntityItem.材料类型;
                    gui.MatchHe = gui.XlhlItem.HlList.FirstOrDefault(p => p.材料ID == gui.EntityItem.材料ID);
                    gui.ItemName = string.Format("{0}/{1}", pxm.ItemName, o.名称);
                    gui.Gwmc = pxm.ItemName;
                    if (ret.Exists(p => p.ItemName == gui.ItemName) == false) ret.Add(gui);
                });
            }
            else if (zycl.Parent is DwJgclXmItem)
            {
                var pxm = zycl.Parent as DwJgclXmItem;
                var gls = pxm.XmItemItem == null ? null : pxm.XmItemItem.消耗量Item;
                if (gls == null) return ret;
                var xuan = gls.HlList.Where(o => o.编码 == zycl.原编码).ToList();
                if (xuan.Count == 0) return ret;
                xuan.ForEach(o =>
                {
                    if (o.PrimaryID != zycl.PrimaryID) return;
                    GuideDataModel gui = new GuideDataModel();
                    gui.CallType = 1;
                    gui.ParseModel = "";
                    gui.XlhlItem = gls;
                    gui.SuperID = gls.PrimaryID;
                    gui.EntityItem = o;
                    gui.ModelTpe = gui.EntityItem.材料类型;
                    gui.MatchHe = gui.XlhlItem.HlList.FirstOrDefault(p => p.材料ID == gui.EntityItem.材料ID);
                    gui.ItemName = string.Format("{0}/{1}", pxm.ItemName, o.名称);
                    gui.Gwmc = pxm.ItemName;
                    if (ret.Exists(p => p.ItemName == gui.ItemName) == false) ret.Add(gui);
                });
            }
            else if (zycl.Parent is QdGz)
            {
                var pxm = zycl.Parent as QdGz;
                var gls = pxm.清单工料机组成;
                if (gls == null) return ret;
                var xuan = gls.Where(o => o.编码 == zycl.原编码).ToList();
                if (xuan.Count == 0) return ret;
                xuan.ForEach(o =>
                {
                    if (o.主索引 != zycl.PrimaryID) return;
                    GuideDataModel gui = new GuideDataModel();
                    gui.CallType = 3;
                    gui.ParseModel = "";
                    gui.SuperID = pxm.清单主索引;
                    gui.EntityItem = o;
                    gui.ModelTpe = gui.EntityItem.材料类型;
                    // QdGz rows have no parent name, so the row name starts with a slash.
                    gui.ItemName = string.Format("/{0}", o.名称);
                    if (ret.Exists(p => p.ItemName == gui.ItemName) == false) ret.Add(gui);
                });
            }
            else
            {
                // Every remaining parent type is read as XmItemGljHz.
                var pxm = zycl.Parent as XmItemGljHz;
                var gls = pxm.XhlItem;
                if (gls == null) return ret;
                var xuan = gls.HlList.Where(o => o.编码 == zycl.原编码).ToList();
                if (xuan.Count == 0) return ret;
                xuan.ForEach(o =>
                {
                    if (o.PrimaryID != zycl.PrimaryID) return;
                    GuideDataModel gui = new GuideDataModel();
                    gui.CallType = 1;
                    gui.ParseModel = "";
                    gui.XlhlItem = gls;
                    gui.SuperID = gls.PrimaryID;
                    gui.EntityItem = o;
                    gui.ModelTpe = gui.EntityItem.材料类型;
                    gui.MatchHe = gui.XlhlItem.HlList.FirstOrDefault(p => p.材料ID == gui.EntityItem.材料ID);
                    gui.ItemName = string.Format("{0}/{1}", pxm.ItemName, o.名称);
                    gui.Gwmc = pxm.ItemName;
                    if (ret.Exists(p => p.ItemName == gui.ItemName) == false) ret.Add(gui);
                });
            }
            return ret;
        }

        /// <summary>
        /// Returns false only when the annotation XML of hl holds a 工料机编码条件 rule containing key and
        /// that rule fails. With no annotation, no such rule, or no rule containing key, the result
        /// is true.
        /// </summary>
        public bool CheckXhl(HLItem hl, string key)
        {
            if (hl != null && hl.批注 != null)
            {
                var osb = hl.批注 as string;
                if (string.IsNullOrEmpty(osb) == false)
                {
                    System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
                    // External resources are not resolved while the annotation is parsed.
                    xd.XmlResolver = null;
                    xd.LoadXml(osb);
                    List<string> exps = new List<string>();
                    // Each child of the annotation's first node that has at least three children,
                    // with 工料机编码条件 as the second child's text, gives a rule "first text,third
                    // text".
                    foreach (System.Xml.XmlNode jso in xd.FirstChild.ChildNodes)
                    {
                        if (jso.HasChildNodes == false) continue;
                        if (jso.ChildNodes.Count < 3) continue;
                        if (jso.ChildNodes[1].InnerText != "工料机编码条件") continue;
                        exps.Add(jso.FirstChild.InnerText + "," + jso.ChildNodes[2].InnerText);
                    }
                    if (exps.Count == 0) return true;
                    bool isjegal2 = false;
                    bool isHl = false;
                    // Gathers the entry codes from the 消耗量 lists of all current items.
                    var mhll = _workspace.DataSource.CurrentXmItems.SelectMany(o => o.消耗量Item == null ? new HLItem[0] : o.消耗量Item.HlList.ToArray());
                    exps.ForEach(p =>
                    {
                        // Contains is a substring test: key "01" also selects the rule "1011,是".
                        if (p.Contains(key) == false) return;
                        isHl = true;
                        string[] pa = p.Split(',');
                        // A "是" rule passes when some item lists the code, and once passed it
                        // stays passed. Any other rule overwrites the result with "no item lists
                        // the code", so the last such rule can reverse earlier ones.
                        if (pa[1] == "是")
                        {
                            if (isjegal2 == false) isjegal2 = mhll.Any(o => o.编码 == pa[0]);
                        }
                        else isjegal2 = mhll.Any(o => o.编码 == pa[0]) == false;
                    });
                    if (isHl == true) return isjegal2;
                }
            }
            return true;
        }
    }
}
