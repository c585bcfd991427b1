/*
 * PerformAction fills in prices for the selected summary items. After checking that a level-0 item
 * exists, it may preset market prices, runs WzbFunction for a bound first item, and then follows
 * one of two paths. In gcl mode with quick generation off, it rebuilds the ysde caches and applies
 * DoWithYsde per item. In quick-generation mode, it builds "其它材料费" rows per linked item. It then
 * refreshes sheets and creates 套子墙 entries. SaveCurTz before and after, a GenAndSetMementoMonitor
 * and, with Centerlizer.WithRt, the Jsmxhz mementos are combined into one CompositeMemento.
 * AddChildNodes copies a ZpsClItem's child tree into tree nodes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Web.Script.Serialization;

using DevExpress.Utils;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraTreeList.Nodes;
using Newtonsoft.Json;

using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;

using RaldaZa.UIControl;

namespace RaldaZa.QD2013.装材汇总.Actions.Derived_Actions
{
    public class 套装材 : ZchzViewAction
    {
        //**************套【装材汇总】一般项价格

        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            service = new 三材费Grid_JsonService(填写三材费表);           
            Bind绑定处理.Instance.RemoveHook(BookBind);
            Sheet.BeginUpdate();

            XmList xmList = fxgcs.XmLists.CurXmList;
            // Unlike the other actions here, a missing level-0 item undoes the last Book history
            // step and throws instead of returning null.
            if (Common.Utils.CountOf(xmList.XmItems, x => x.Level == 0) == 0)
            {
                Book.History.Undo();
                throw new Exception("请至少创建一个汇总项!");
            }

            // SetChildSameXh runs before SaveCurTz, so the first saved state already includes it.
            fxgcs.ForEach(x => x.SetChildSameXh());
            IHistoryMemento mm = SaveCurTz();



            IMemento mt0 = null, mt1 = null, mt2 = null;
            // With WithRt, mt0 is disposed at once and mt1 is kept as the before part of the
            // TempMemento, paired with mt2 taken near the end.
            if (Centerlizer.WithRt)
            {
                SetMementoMonitor.getMementos_Jsmxhz((IDM)workspace.Accessor, ref mt0, out mt1);
                mt0.Dispose();
            }

            GenAndSetMementoMonitor mt2_ = new GenAndSetMementoMonitor(当前分析工程);
            ZpsClItem[] items = fxgcs.AllSelZcItems;
            bool isKyf = SetIsKyf();

            // Each selected item's parent Xm contributes its CurClItem; items without a parent Xm
            // are dropped.
            ZpsClItem[] parentItems = items.ConvertAll(x => x.Xm.ParentXmitem == null ? null : x.Xm.ParentXmitem.CurClItem).Filter(x => x != null);
            // rs is true only when there is at least one parent and, for every parent, each
            // referenced, current and reference-qts BQ item is IsSaveFbd or is PpJcpp without
            // BigPlus. The Set现市场价 callbacks also require that every selected item had a parent.
            bool rs = parentItems.Length > 0 && parentItems.All(item => item.GetReferBQItems().Concat(new BQItem[] { item.CurBQItem }).Concat(item.GetReferenceQts()).
                    All(x => x.IsSaveFbd || x.PpJcpp && !x.BigPlus));
            if (rs && parentItems.Length == items.Length)
            {
                Treet.Set现市场价.ForEach(r => r(this, WithSetVariouJj));
            }

            Dictionary<string, ClItem[]> dict1 = 当前工程.RecreateJjPreItemsYdh();
            if (Bind绑定处理.Instance.TestBk(items[0].BkID))
            {
                // Uses the project's "单位" bkids, and SetFunction and KyfSumAll follow rs and
                // isKyf.
                long[] ffs = 当前工程.GetFxgcBkids("单位");
                WzbFunction wz = new WzbFunction(Book, ffs, 当前分析工程);
                wz.EventNoMlRecursive = true;
                wz.处理清单消耗量返回处理参数 = 当前工程.GetLineMatch("单位").处理清单消耗量返回处理参数;
                wz.SetFunction = rs;
                wz.KyfSumAll = isKyf;


                System.Collections.Hashtable errors = null;
                wz.Go2(out errors);
            }

            // The gcl pipeline runs only with quick generation off on the first Fxgc. A locally
            // editable first item in the same mode gets a one-line notification instead.
            if (items[0].IsGclObj && fxgcs[0].isQuickGenJJ == false)
            {
                long[] qdbkids = fxgcs.SortedFxgcs.Map(_ => _.GetFxgcBkids("单位"));
                Dictionary<string, ClItem[]> dict2 = 当前工程.Bind消耗量(fxgcs.SortedFxgcs, dict1, qdbkids, items[0].BkID);
                ZcYsDeCache.CreateDict2CacheFromOriginDict2(dict2, fxgcs.SortedFxgcs);
                XmItem[] xmXmItems = xmList.XmItems.Filter(x => items.All(y => x != y.Xm)).ToArray();

                Dictionary<string, CacheItem> dict3 = new Dictionary<string, CacheItem>();
                xmXmItems.ForEach((_, i) => DependencyCheck(_, dict3));

                int index = xmList.IndexOf(c => c == items[0].Xm);
                var cacheItems = xmXmItems.Where(x => x.YdhItemSetted).TakeWhile(p => index >= xmList.IndexOf(p))
                    .Where(x => x.Level == 0 && x.YzParam != null && x.YzParam.Yzxs != null && !EQ(x.YzParam.Yzxs.Sl, 1) &&
                        Common.Utils.ExplainXh(items, x.YsdeKey).Length > 0 || x.XhlOrYzxsYzAll != null &&
                        x.XhlOrYzxsYzAll.Any(c => Common.Utils.ExplainXh(items, c.Yymc).Length > 0))
                    .Select(x => new CacheItem(x, dict3[x.YsdeKey].clItem)).ToArray();
                cacheItems.ForEach(x => x.Calclator(items, xmXmItems, index,
                    x.YzParam, 当前工程.关联当前分析工程(fxgcs.SortedFxgcs[0])));

                foreach (XmItem x in xmXmItems)
                {
                    var de = dict3[x.YsdeKey].clItem.YsDes;
                    if ((x.XhlOrYzxsYzAll == null || !x.XhlOrYzxsYzAll.Any(c => Common.Utils.ExplainXh(items, c.Yymc).Length > 0)) &&
                        (x.YzParam == null || x.YzParam.Yzxs == null || EQ(x.YzParam.Yzxs.Sl, 1) && Common.Utils.ExplainXh(items, x.YsdeKey).Length == 0))
                    {
                        DoWithYsde(x, de, true);
                    }
                    else
                    {
                        // Every affected item is attached to each other CacheItem, and all are
                        // detached again by RemoveChild after the loop.
                        foreach (var cacheItem in cacheItems)
                            if (cacheItem.xmItem != x)
                                cacheItem.AddChild(x);
                        DoWithYsde(x, de, false, true);
                    }

                    // When AllZgCgf is not -1, cache entries of other items whose ysde ZgCgf
                    // equals it are removed. The keys are copied with ToArray first because
                    // removing from a Dictionary while enumerating its keys throws.
                    if (x.AllZgCgf != -1)
                        foreach (var key in ZcYsDeCache.Ysdes.Keys.Where(p => de.GetYsde(ZcYsDeCache.Ysdes[p].ZchzItem) != null).ToArray())
                        {
                            ZcYsDe yd = ZcYsDeCache.Ysdes[key];
                            if (yd.ZchzItem != x && de.GetYsde(yd.ZchzItem).ZgCgf == x.AllZgCgf)
                                ZcYsDeCache.Ysdes.Remove(key);
                        }

                }
                cacheItems.ForEach(x => x.RemoveChild());
            }
            else if (items[0].CurClItem.isCanLocalEdit && fxgcs[0].isQuickGenJJ == false)
            {
                WzbNotifyMonitor.NotifyOneLineGenerated(fxgcs.当前工程);
            }

            // Sub-Fxgcs whose XmHz does not contain the current project are appended, so every
            // later step also sees them.
            fxgcs.AddRange(fxgcs.SelectMany(x => x.AllSubFxgcs(filter: _ => _.XmHz.All(y => y != fxgcs.当前工程))));

            // Quick-generation mode is decided by the first sorted Fxgc. Each linked item gets an
            // AutoQdjjParams filled as "其它材料费" with amount -1, and its group is marked
            // HasCustomized.
            if (fxgcs.SortedFxgcs[0].isQuickGenJJ)
            {
                CoreUtils.Print("qdfxgcbook is null:{0}", items[0].LinkedXms.All(_ => fxgcs.MapSingle(f => f.Zls表.ZcYsQds[_.YsdeKey]) == null));
                for (int i = 0; i < items[0].LinkedXms.Length; i++)
                {
                    AutoQdjjParams param = new AutoQdjjParams(items[0].LinkedXms[i], fxgcs.SortedFxgcs, isF1Area);
                    SetQdjjByClItemInfoMonitor(param, "其它材料费", "", "料", -1);
                    param.ZchzGroup.HasCustomized = true;

                    XmItem pitem2 = param.ZchzGroup.Xm.GetKzdPureParent();
                    CoreUtils.Print("zczt HasCustomized {0},{1},{2},{3}", param.ZchzGroup.HasCustomized, pitem2.XhlOrYzxsYzAll.TakeChildren().Zl().AnyEx(_ => _.分板块汇总[0]),
                        pitem2.TotalHjf, pitem2.allClItems.Zl().SUM(_ => _.本期分析工程_工料机汇总价.合计costs()));
                }
            }

            Common.DoWithRefresh dr = new Common.DoWithRefresh(Sheet);
            fxgcs.As分析工程.ForEach(r => { dr.Add(new KzdrItem(r.SheetName)); });
            foreach (XmItem item in items[0].LinkedXms)
            {
                XmItem pitem2 = item.GetKzdPureParent();
                dr.Add(new KzdrItem(item.Xm.Parent.Xh, pitem2.YsdeKey));
            }
            dr.Do();

            // Runs only when there is more than one Fxgc after the AddRange above.
            if (fxgcs.Length > 1)
                Treet.SetJjCb2Zls();

            Centerlizer.EP.Do(_ => _.AfterPerformJsmx每自动保存一次(workspace));

            // The 地材 refresh runs only when quick generation is off, the setting is 当前工程地材, the
            // project's second bkid equals the first item's BkID, and that item is not in gcl
            // mode. Indexing [1] requires at least two bkids.
            if (fxgcs[0].isQuickGenJJ == false && Common.ZxSetting.计算地材生成的分析消耗 == ZxSetting.计算地材生成分析消耗之需要进入编辑态才开始.当前工程地材 &&
                当前工程.GetAllBkidsValue()[1] == items[0].BkID && !items[0].IsGclObj)
            {
                fxgcs.ForEach(fx => fx.套计价依据设置地材刷新());
            }
            // The params factory is passed as a Func, so CreateQdjjTempFunctionParams(items[0])
            // runs only when 套子墙 invokes it.
            套子墙(fxgcs, xmList, new Func<IWzbRetFunctionSelectPrarams>(() => CreateQdjjTempFunctionParams(items[0])));



            if (Centerlizer.WithRt)
                mt2 = SetMementoMonitor.getMementos_Jsmxhz((IDM)workspace.Accessor);
            SetFxPluses();
            // The monitor covers the linked analysis project of each sorted Fxgc plus every
            // analysis project of the current project.
            mt2_.AddMonitorCore2(fxgcs.SortedFxgcs.Map(_ => _.关联当前分析工程(当前工程)).Concat(fxgcs.当前工程.分析工程s).AsArray(), 63);

            IHistoryMemento mm2 = SaveCurTz();
            xmList.Levelup();
            return new CompositeMemento(mm, mm2, mt2_.genMemento(), new TempMemento(mt1, mt2));

        }

        /// <summary>
        /// Each child of parentItem gets a node: the first from Treet.NewRowGet and later ones from
        /// tree.AppendNode. The child's UpdateClItemInfo then runs, and grandchildren are added
        /// under the new node recursively. With ChildCount 0 nothing is added.
        /// </summary>
        public void AddChildNodes(cxTreeList tree, TreeListNode parentNode, ZpsClItem parentItem)
        {
            TreeListNode newNode;
            for (int i = 0; i < parentItem.ChildCount; i++)
            {
                if (i == 0)
                    newNode = Treet.NewRowGet(parentNode);
                else
                    newNode = tree.AppendNode(null, parentNode);

                ZpsClItem childItem = parentItem.GetChild(i);
                childItem.UpdateClItemInfo();

                if (childItem.ChildCount > 0)
                    AddChildNodes(tree, newNode, childItem);
            }
        }
        
    }
}
