/*
 * Runs the 套定额 command over the selected summary items. It first checks that there is at least one
 * level-0 item and at least one selected item. Depending on the bind state of the first selected
 * item and on flags read from the first Fxgc, it runs WzbFunction.Go2 or a one-line notification,
 * and it rebuilds the ysde caches for gcl-mode items. It can also walk unset children to create
 * pricing analysis rows, then recalculates and refreshes. A GenAndSetMementoMonitor created before
 * the edits supplies the undo parts of the returned CompositeMemento. DoTzc, AddYsDe and DoAddZcHl
 * add 套子墙 entries or content rows per summary item, and IsMatchZcYsDe and CalcSl decide which
 * 当前子目s rows belong to a ZcYsDe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraSpreadsheet;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;

using RaldaZa.UIControl;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.装材汇总.Actions.Derived_Actions
{
    [Cmd("装材汇总.套定额")]
    public class 套定额 : ZchzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // The returned memento is discarded here; the SaveCurTz call in the final return
            // statement supplies the one that goes into the CompositeMemento.
            SaveCurTz();
            XmList xmList = fxgcs.XmLists.CurXmList;
            // Level-0 items are the top-level entries of the current XmList. With none, a message
            // is shown and null is returned before anything is changed.
            int hzxmCount = Common.Utils.CountOf(xmList.XmItems, x => x.Level == 0);
            if (hzxmCount == 0)
            {
                MessageBox.Show("请至少创建一个汇总项!");
                return null;
            }
            // Created before any edits. At the end AddMonitorCore2, genMemento and setMemento on
            // this monitor produce the undo parts of the result.
            GenAndSetMementoMonitor mt2 = new GenAndSetMementoMonitor(fxgcs.关联当前分析工程(fxgcs.当前工程));

            // The BookBind hook is detached and the sheet put into update mode before the bulk
            // edits. SetBook2BindAfterCycle runs near the end.
            Bind绑定处理.Instance.RemoveHook(BookBind);
            Sheet.BeginUpdate();
            // items[0] is used below as the representative for the bind test, the gcl-mode test
            // and LinkedXms. The emptiness check therefore has to come before any of those
            // accesses.
            ZpsClItem[] items = fxgcs.AllSelZcItems;
            if (items.Length == 0)
            {
                MessageBox.Show("请至少选定一个子目!");
                return null;
            }

            hasChange = true;

            Common.DoWithRefresh dr = new Common.DoWithRefresh(Sheet);

            // Both caches are emptied so that entries from an earlier run are not reused when
            // CreateDict2CacheFromOriginDict2 refills them.
            ZcYsDeCache.Ysdes.Clear();
            ZcYsDeCache.Setted.Clear();
            // The three mode flags come only from the first Fxgc of AllFxgcs and are applied to
            // every Fxgc. ToArray()[0] throws if AllFxgcs is empty.
            var first = fxgcs.AllFxgcs.ToArray()[0];
            bool isqdjj = first.isQuickGenJJ;
            bool issq = first.isSaveQdJjSq;
            bool isupdate = first.isYz;


            {
                // A bound first item goes through WzbFunction over the project's "清单" bkids. The
                // errors table it returns is not read.
                if (Bind绑定处理.Instance.TestBk(items[0].BkID))
                {
                    long[] ffs = 当前工程.GetFxgcBkids("清单");
                    WzbFunction wz = new WzbFunction(Book, ffs, 当前分析工程);
                    // In revise-only mode (isupdate), already-applied entries are not replaced
                    // wholesale.
                    wz.是否整体替换已套过清单 = !isupdate;
                    wz.RestoreWz = false;
                    wz.EventNoMlRecursive = true;
                    wz.处理清单消耗量返回处理参数 = 当前工程.GetLineMatch("清单").处理清单消耗量返回处理参数;
                    wz.SetFunction = false;
                    System.Collections.Hashtable errors = null;
                    wz.Go2(out errors);
                }
                else if (!isqdjj)
                {
                    // Reached only when the first item is not bound and quick generation is off.
                    WzbNotifyMonitor.NotifyOneLineGenerated(fxgcs.当前工程);
                }

                // gcl-mode pipeline: recreate pre-items, bind consumption with Bind消耗量, fill
                // ZcYsDeCache, run the dependency check into dict3, build cacheItems, then call
                // DoWithYsde for each item. The Print calls log the distinct file names after each
                // step.
                if (items[0].IsGclObj)
                {
                    long[] qdbkids = fxgcs.SortedFxgcs.Map(_ => _.GetFxgcBkids("清单"));

                    Dictionary<string, ClItem[]> dict = fxgcs.当前工程.RecreateJjPreItemsYdh();
                    CoreUtils.Print("gcl: 分析工程个数1:{0}", dict.Values.SelectMany(x => x).Map(c => c.Filename).Distinct().Join(","));

                    Dictionary<string, ClItem[]> dict2 = fxgcs.当前工程.Bind消耗量(fxgcs.SortedFxgcs, dict, qdbkids, items[0].BkID);
                    CoreUtils.Print("gcl: 分析工程个数2:{0}", dict2.Values.SelectMany(x => x).Map(c => c.Filename).Distinct().Join(","));

                    ZcYsDeCache.CreateDict2CacheFromOriginDict2(dict2, fxgcs.SortedFxgcs);
                    CoreUtils.Print("gcl: 分析工程个数3:{0}", dict2.Values.SelectMany(x => x).Map(c => c.Filename).Distinct().Join(","));

                    // xmXmItems keeps every XmItem that is not the Xm of any selected item.
                    XmItem[] xmXmItems = xmList.XmItems.Filter(x => items.All(y => x != y.Xm)).ToArray();
                    Dictionary<string, CacheItem> dict3 = new Dictionary<string, CacheItem>();
                    // DependencyCheck fills dict3 keyed by YsdeKey. The later dict3[x.YsdeKey]
                    // lookups throw KeyNotFoundException for a key it did not add.
                    xmXmItems.ForEach((_, i) => DependencyCheck(_, dict3));
                    CoreUtils.Print("gcl: 分析工程个数4:{0}", dict3.Values.Map(c => c.clItem.Filename).Distinct().Join(","));

                    int index = xmList.IndexOf(c => c == items[0].Xm);
                    // TakeWhile stops at the first set item positioned after the selected one.
                    // With index 5 and set items at positions 2, 4, 7 and 3, it keeps 2 and 4 and
                    // never reaches 3. Because && binds tighter than ||, an item passes either
                    // when it is level 0 with a YzParam factor other than 1 and its Yymc explains
                    // to something, or when any XhlOrYzxsYzAll entry's Yymc explains to something.
                    var cacheItems = xmXmItems.Where(x => x.YdhItemSetted).TakeWhile(p => index >= xmList.IndexOf(p))
                        .Where(x => x.Level == 0 && x.YzParam != null && x.YzParam.Yzxs != null && !EQ(x.YzParam.Yzxs.Sl, 1) &&
                            Common.Utils.ExplainXh(items, x.Yymc).Length > 0 || x.XhlOrYzxsYzAll != null &&
                            x.XhlOrYzxsYzAll.Any(c => Common.Utils.ExplainXh(items, c.Yymc).Length > 0))
                        .Select(x => new CacheItem(x, dict3[x.YsdeKey].clItem)).ToArray();
                    // Every CacheItem is calculated before the per-item loop below uses
                    // cacheItems.
                    cacheItems.ForEach(x => x.Calclator(items, xmXmItems, index,
                        x.YzParam, 当前工程.关联当前分析工程(fxgcs.SortedFxgcs[0])));

                    foreach (XmItem x in xmXmItems)
                    {
                        // An item that has no matching XhlOrYzxsYzAll entry, and has either no
                        // factor or a factor of 1 with no Yymc match, is handled with the true
                        // flag and skipped. A factor other than 1 always falls through.
                        if ((x.XhlOrYzxsYzAll == null || !x.XhlOrYzxsYzAll.Any(c => Common.Utils.ExplainXh(items, c.Yymc).Length > 0)) &&
                            (x.YzParam == null || x.YzParam.Yzxs == null || EQ(x.YzParam.Yzxs.Sl, 1) && Common.Utils.ExplainXh(items, x.Yymc).Length == 0))
                        {
                            DoWithYsde(x, dict3[x.YsdeKey].clItem.YsDes, true);
                            continue;
                        }
                        // Only in revise mode is each affected item attached as a child of every
                        // CacheItem except its own.
                        if (isupdate)
                        {
                            foreach (var cacheItem in cacheItems)
                                if (cacheItem.xmItem != x)
                                    cacheItem.AddChild(x);
                        }
                        DoWithYsde(x, dict3[x.YsdeKey].clItem.YsDes, false);
                    }
                }

                // dr gathers every analysis sheet name and one (parent Xh, ysde key) pair per
                // linked item. dr.Do() at the end of this block refreshes them after the edits.
                fxgcs.As分析工程.ForEach(r => dr.Add(new KzdrItem(r.SheetName)));
                foreach (XmItem item in items[0].LinkedXms)
                {
                    XmItem pitem2 = item.GetKzdPureParent();
                    dr.Add(new KzdrItem(item.Xm.Parent.Xh, pitem2.YsdeKey));
                }

                if (isupdate)              //如果是仅修订
                {
                    // Revise mode applies DoTzc to each Fxgc whose Bh equals "3", using the same
                    // monitor mt2.
                    fxgcs.When(x => EQ(x.Bh, "3")).ForEach(x => DoTzc(x, mt2, workspace));
                }

                // The checkbox is cleared again after this block, so ticking it skips the child
                // loop for a single run only.
                if (!chkSkipCirculate.Checked)
                {
                    items.ForEach(item =>
                    {
                        // Only items that allow quick generation or are sq are walked. Each
                        // not-yet-set child that is not bound gets SetJJfxQdMs unless it already
                        // has an analysis with HasJjgcl. In quick-generation mode HasJjgcl is then
                        // set to true.
                        if (item.CanQuickGenJjOrIsSq)
                            item.ForEachNotSetted(x =>
                            {
                                CoreUtils.Print(item.Xh + ":" + x.Xh);
                                if (!Bind绑定处理.Instance.TestBk_I(x))
                                {
                                    if (x.JjFxQdJjMsrgc == null || x.JjFxQdJjMsrgc.HasJjgcl == false)  //若有绑定,或使用简易分析则不生成计价分析
                                        x.SetJJfxQdMs();
                                    if (isqdjj) x.JjFxQdJjMsrgc.HasJjgcl = true;
                                }
                                // Children whose type is "料" get their 价格来源 set to an empty
                                // string.
                                if (item.GetJjLbType(x) == "料")
                                    x.GetJcSamp().价格来源 = "";
                            });
                        item.SetAndGetIsYdhItemLbl(); //生成计价分析后再作库存量配置比较处理，因有可能会增减子目
                    });
                }
                // Levelup runs after every item edit and before dr.Do() refreshes the sheets.
                xmList.Levelup();
                dr.Do();
            }
            //套定额后单位、数量、含量的变化处理
            items.ForEach(item => item.SetAndGetIsYdhItemLbl(1));
            chkSkipCirculate.Checked = false;
            foreach (Fxgc fxgc in fxgcs.AllFxgcs)
            {
                // In quick-generation mode each Fxgc optionally updates the previous period (issq)
                // and empties its ZcYsDes and ZcYsQds. Error info and SysAllSqGclJjsl run for
                // every Fxgc regardless of mode.
                if (isqdjj)
                {
                    if (issq) fxgc.更新上期();
                    fxgc.Zls表.ZcYsDes.Clear();
                    fxgc.Zls表.ZcYsQds.Clear();
                }
                fxgc.ClearErrInf();
                fxgc.SysAllSqGclJjsl();                
            }
            // ResetXms receives the current 当前子目花名来源, which is set to "Book" only afterwards.
            ZcHelper.ResetXms(items,xmList, fxgcs.SortedFxgcs, new HashSet<long>(), bookmarkFx, 当前分析工程, 当前子目花名来源);

            // Labels are set on all Fxgcs only when the first Fxgc's isSaveQdClLbl is false.
            if (fxgcs.AllFxgcs.ToArray()[0].isSaveQdClLbl == false)
            {
                foreach (Fxgc fxgc in fxgcs.AllFxgcs)
                {
                    fxgc.套定额设置标记(items);
                }
                ZcHelper.ResetFxgcClItemsCount();
            }
            ZcHelper.SetFxgcJjf4(0);
            当前子目花名来源 = "Book";
            items.ForEach(x => x.SetFxjj());
            xmList.CalcAllGoz().ColumPaste();
            Treet.SetJjCb();
            当前zls.刷新临时综材(fxgcs);
            // Reads surplusSum from the first Zczt; this throws if Zczts is empty.
            lastSumzczt = 当前zls.Zczts[0].surplusSum;

            // zczt_Click runs only when exactly one item is selected and it still has LeftClItems.
            if (items.Length == 1 && items[0].LeftClItems.Length > 0)
            {
                zczt_Click();
            }
            Treet.NotifyIBGclBool();
            SetBook2BindAfterCycle();
            Treet.Refresh();
            mt2.AddMonitorCore2(fxgcs.关联当前分析工程(fxgcs.当前工程), 165);

            // SaveCurTz is called again here so that the saved state reflects the edits, and it is
            // combined with the gen and set mementos of mt2.
            return new CompositeMemento(workspace.CurrentTabPage, SaveCurTz(), mt2.genMemento(), mt2.setMemento());
        }

        /// <summary>
        /// Collects WzbFunctionSelectPrarams from the tree through two callbacks, one per item and
        /// one per node. Unless the box is cancelled, it creates a 套子墙 for each collected entry on
        /// every child of the first screened Fxgc, or on fxgc itself when there are no children.
        /// </summary>
        void DoTzc(Fxgc fxgc, GenAndSetMementoMonitor mt, IDocumentWorkspace workspace)
        {
            Fxgc[] fxgcs2 = new[] { fxgc };
            List<WzbFunctionSelectPrarams> childs = new List<WzbFunctionSelectPrarams>();

            // mbi must be definitely assigned before the node lambda captures it, because that
            // lambda writes mbi.sm.
            MesBoxIn mbi = null;
            mbi = TzcFactory.CreateItemsFromNodes((TreeListNode[])AllNodes,
                item =>
                {
                    if (item.CurClItem.CanTzc())
                        childs.Add(CreateWzbFunctionSelectPrarams(item));
                },
                node =>
                {
                    mbi.sm = BookSync.Sync(bookmarkParams);
                    ZpsClItem item = ZpsClItem.FromNode(node);
                    // A node is ignored when it has no children, its item cannot Tzc, or the item
                    // found by its YsdeKey is not level 0.
                    if (node.HasChildren == false || item.CurClItem.CanTzc() == false || item.Xm.GetItemByYsdeKey(item.YsdeKey).Level > 0)
                        return;
                    childs.Add(CreateWzbFunctionSelectPrarams(item));
                });

            if (mbi.Cancel == false)
            {
                Fxgc[] fxgcs3 = fxgcs2.ScreenOutOne()[0].GetChilds();
                foreach (Fxgc target in fxgcs3.Length == 0 ? fxgcs2 : fxgcs3)
                    childs.ForEach(
                        x => target.创建套子墙(x,GenFxTzcSt,SetMementoMonitor.ShareInF(mt)));
            }
        }

        /// <summary>
        /// For each level-0 summary item, gets the YsDeItem from fxgc and adds the matching 当前子目s
        /// rows as content rows. It also sets their ClItem quantities and cost totals on the item
        /// and its same-Ydh siblings.
        /// </summary>
        void AddYsDe(Fxgc fxgc, XmList xmList, bool isqdjj, bool issq)
        {            
            long[] syqdbkids = fxgc.GetSyQdBkids();
            for (int i = 0; i < xmList.XmItems.Length; i++)
            {
                XmItem zchzxm = xmList.XmItems[i];
                if (zchzxm.Level == 0)
                {
                    YsDeItem de = fxgc.GetYsde(zchzxm);
                    // Summary items for which CeilSome(库存量数, 10, 1) returns 0 are skipped.
                    if (Common.Utils.CeilSome(de.库存量数, 10, 1) == 0)
                        continue;

                    // In quick-generation mode, a project with exactly one AllHfs entry first gets
                    // a "其它材料费" row priced at de.HJ.
                    if (isqdjj && fxgc.当前工程.AllHfs().Length == 1)
                        DoAddZcHl(zchzxm, "其它材料费", "", "料", de.HJ, new GenAndSetMementoMonitor(当前分析工程));

                    // dict deduplicates ClItems by ID across list and items3, so only the first
                    // occurrence sets quantity and cost. Repeats record clItem.Slnum in slDict by
                    // BkID, and a non-empty slDict triggers ClZcYsQdParams.GV after the loop.
                    Dictionary<long, ClItem> dict = new Dictionary<long, ClItem>();
                    bool isnew = false;
                    //List<XmItem> list的项是zchzxm本身及与zchzxm在gcl模式下有相同ydh的项
                    List<XmItem> list = new List<XmItem>();
                    XmItem[] hzxs = fxgc.XmList.GetHzxms().ToArray();
                    // The matching summary item is found with CompareGclNX; if none matches, an
                    // error message is raised and the item is skipped.
                    XmItem hzxItem = Array.Find(hzxs, _ => _.CompareGclNX(zchzxm));
                    if (hzxItem == null)
                    {
                        Common.Error.ErrMsg("分析工程中不存在项{0}", zchzxm.GclXID);
                        continue;
                    }
                    list.Add(hzxItem);
                    XmItem pitem = hzxItem.GetTopXm();
                    // In gcl mode, other items under the same top item that share zchzxm's Ydh are
                    // added to list.
                    if (设置分析工程消耗.isgclModel && pitem != zchzxm)
                    {
                        XmItem[] array = Array.FindAll(hzxs, _ => _.GetTopXm() == pitem && _ != hzxItem);
                        foreach (XmItem xm in array)
                            if (xm.Ydh == zchzxm.Ydh)
                                list.Add(xm);
                    }


                    ZpsClItem[] items3 = (from item in 当前子目s where IsMatchZcYsDe( item,de ) select item).ToArray();
                    if (items3.Length == 0)
                        continue;
                    Dictionary<long, double?> slDict = new Dictionary<long, double?>();
                    foreach (ZpsClItem clItem in items3)
                    {
                        DoAddZcHl(zchzxm, clItem.Mc, clItem.GYFS.ToString(), clItem.lb, clItem.Slnum, new GenAndSetMementoMonitor(当前分析工程));

                        // The two branches differ in when new ClItems are linked: always when in
                        // quick-generation mode or when lb contains "定额", and otherwise only when
                        // 计算地材生成的分析消耗 is set.
                        if (isqdjj || clItem.lb.Contains("定额"))
                        {
                            list.ForEach(xm =>
                            {
                                // The key is YsdeKey + "-" + the first Bkid; a YsdeKey "A" with
                                // Bkids[0] 1002 gives "A-1002". A missing key throws
                                // KeyNotFoundException.
                                DoneNewClItem donew = ZcHelper.dicneworold[xm.YsdeKey + "-" + clItem.Bkids[0]];
                                ClItem cl = donew.clitem;

                                // isnew is overwritten for each xm, so it reflects the xm being
                                // processed.
                                isnew = donew.isNew;
                                if (dict.ContainsKey(cl.ID))
                                {
                                    slDict[clItem.BkID] = clItem.Slnum;
                                    return;
                                }
                                dict.Add(cl.ID, cl);
                                // The quantity is Slnum × 库存量数 and the cost added is Slnum × HJ.
                                // For example, Slnum 0.5 with 库存量数 20 sets 10.
                                cl.SetSl(new FxgcSlNum(xm.ZstgcZams, clItem.Slnum * de.库存量数));
                                xm.TotalHjf += clItem.Slnum * de.HJ;
                                // A new ClItem is added to LocalClItems and linked to its matching
                                // ZpsClItem through DestItem. The old 地材 consumption for the BkID
                                // is removed, and the matched item's analysis consumption is
                                // accumulated.
                                if (isnew)
                                {
                                    xm.LocalClItems.Add(cl);
                                    ZpsClItem pitem2 = fxgc.Get对应工料机(cl, clItem);
                                    CoreUtils.Assert(pitem2 != null);
                                    cl.DestItem = pitem2;
                                    fxgc.干掉地材分析消耗(clItem.BkID, clItem.Slnum);
                                    pitem2.CurClItem.分析工程对应分析消耗.Values.ForEach(x => fxgc.累加分析消耗列工料机消耗(x.价格组成新, x.bkid, x.Slnum));
                                }
                            });
                        }
                        else
                        {
                            list.ForEach(xm =>
                            {
                                DoneNewClItem donew = ZcHelper.dicneworold[xm.YsdeKey + "-" + clItem.Bkids[0]];
                                ClItem cl = donew.clitem;

                                isnew = donew.isNew;
                                if (dict.ContainsKey(cl.ID))
                                {
                                    slDict[clItem.BkID] = clItem.Slnum;
                                    return;
                                }
                                dict.Add(cl.ID, cl);

                                cl.SetSl(new FxgcSlNum(xm.ZstgcZams, clItem.Slnum * de.库存量数));
                                xm.TotalHjf += clItem.Slnum * de.HJ;

                                if (Common.ZxSetting.计算地材生成的分析消耗)
                                {
                                    if (isnew)
                                    {
                                        xm.LocalClItems.Add(cl);
                                        fxgc.干掉地材分析消耗(clItem.BkID, clItem.Slnum);
                                        ZpsClItem pitem2 = fxgc.Get对应工料机(cl, clItem);
                                        CoreUtils.Assert(pitem2 != null);
                                        cl.DestItem = pitem2;
                                        pitem2.CurClItem.分析工程对应分析消耗.Values.ForEach(x => fxgc.累加分析消耗列工料机消耗(x.价格组成新, x.bkid, x.Slnum));
                                    }
                                }
                            });
                        }                        
                    }
                    if (slDict.Count() > 0)
                        new ClZcYsQdParams(zchzxm, de, isqdjj, issq).GV(new GenAndSetMementoMonitor(当前分析工程), slDict);
                }
            }
        }


        /// <summary>
        /// isqdjjMsr is false when the bind checkbox is ticked, when the current project's BkId is
        /// bound, or when it has exactly two bkids and the second is bound. When it is true, the
        /// dragged line is filled by SetQdjjByClItemInfoMonitor between gen and set mementos. When
        /// it is false, the row is filled directly from aMc, aGyfs, aLb and aHj.
        /// </summary>
        void DoAddZcHl(XmItem zchzxm, string aMc, string aGyfs, string aLb, double aHj, GenAndSetMementoMonitor mt)
        {
            bool isqdjjMsr = true;
            if (chkbind.Checked || Bind绑定处理.Instance.TestBk(当前工程.BkId)||
                当前工程.GetAllBkidsValue().Length == 2 && Bind绑定处理.Instance.TestBk(当前工程.GetAllBkidsValue()[1]))
                isqdjjMsr = false;

            IMemento mt1 = null, mt2 = null;
            ZcDraggedLine zc =
                从分析工程拖动到装材汇总(Tree.focusedNode, zchzxm, 当前子目s[0].Parent as ZpsClItem);
            // zc is null when the focused analysis row does not belong to the current project; the
            // assert stops the edit then.
            Common.Error.AssertNotNull(zc, "选定的分析子目不属于当前工程,可能是绑定项,请先限定分析范围再编辑!");
            if (isqdjjMsr)
            {
                mt1 = mt.genMemento();
                SetQdjjByClItemInfoMonitor(zc, aMc, aGyfs, aLb, aHj);
                mt2 = mt.setMemento();
            }
            
            
            // The summary node is located by 课题ID equal to GclXID. When isqdjjMsr is false every
            // child row is deleted; otherwise only children whose 名称 differs from zc.AllName are
            // deleted.
            Treet.cxTreeList1熙1熙一起变动Use(tree =>
            {
                TreeListNode node = tree.FindNodeByFieldValue("课题ID", zchzxm.GclXID);
                TreeListColumn column = tree.Columns["名称"];
                for (TreeListNode tmp = node.FirstNode; tmp != null; tmp = tmp.NextNode)
                    if (!isqdjjMsr || !((string)tmp.GetValue(column) == (isqdjjMsr ? zc.AllName : aMc)))
                        Treet.Delete(tmp);
                TreeListNode node2 = Treet.NewRowGet(node);
                int count = tree.Count;
                for (int i = tree.Count - 1; i >= 0; i--)
                {
                    Treet.Delete(tree[i], i, tree.Count - count);
                }
                if (isqdjjMsr)
                    ZpsClItem.FromNode(node2).UpdateClItemInfo();
                else
                    ZpsClItem.FromNode(node2).UpdateClItemInfo(aMc, aGyfs, aLb, aHj);
                // The new row is moved under the summary node, which is then expanded.
                tree.MoveNode(node2, node);
                
                
                node.Expanded = true;
            });
            if (isqdjjMsr)
            {
                // The gen and set mementos taken around SetQdjjByClItemInfoMonitor are merged into
                // mt only in that mode.
                mt.UpdataMemento(mt1, mt2);
            }

        }


        /// <summary>
        /// A row matches when it passes all three checks. Rows that are locally editable and have a
        /// non-empty LjClmc different from Mc are rejected. The code must pass CompareDMbh and
        /// CalcSl must not be NaN.
        /// </summary>
        bool IsMatchZcYsDe(ZpsClItem clItem, ZcYsDe zcYsDe)
        {
            if (clItem.CurClItem.isCanLocalEdit && clItem.LjClmc != "" && clItem.LjClmc != clItem.Mc)
                return false;
            if (!CompareDMbh(clItem.BH, zcYsDe.Bh) || double.IsNaN(CalcSl(clItem, zcYsDe)))
                return false;

            XmItem zchzxm = zcYsDe.ZchzItem;

            // For "集成" summary items and BH "7-3-283", one character of Ydh and BH must agree. It
            // is index 4 when SH is "1" and Mc contains "AB", and index 11 otherwise.
            if (Common.Utils.StartWith(zchzxm.Ydh, "集成") && clItem.BH == "7-3-283")
            {
                int index = clItem.SH == "1" && clItem.Mc.Contains("AB") ? 4 : 11;
                if (zchzxm.Ydh[index] != clItem.BH[index])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// When isNewSl is set, it is passed to 计算材料含量公式. Otherwise a 计算材料含量公式 is built from the
        /// SlNum expression, and its result is cast to Fxgc.CalcResult and passed to
        /// Common.Math.MinusOne. fxgc is the Fxgc parent of the row's analysis project and supplies
        /// isQuickGenJJ.
        /// </summary>
        double CalcSl(ZpsClItem clItem, ZcYsDe zcYsDe)
        {
            XmItem zchzxm = zcYsDe.ZchzItem;
            Fxgc fxgc = clItem.当前工程.分析工程.Parent as Fxgc;
            if (clItem.CurClItem.isNewSl != null)
                return 计算材料含量公式(clItem.CurClItem.isNewSl, 固有含量计算完整公式_(zcYsDe), fxgc.isQuickGenJJ, zchzxm, zcYsDe.HsDic);
            else
                return Common.Math.MinusOne((Fxgc.CalcResult)new 计算材料含量公式(clItem.SlNum.表达式(), 固有含量计算完整公式_(zcYsDe), fxgc.isQuickGenJJ, zchzxm, zcYsDe.HsDic).getResult());
        }
    }
}
