/*
 * Defines workspace commands, each registered by a Cmd attribute string. The 集中组价 family works as
 * a sequence: opening a JSON configuration stores an ImportActionArg through 集中组价.SetLxConfig;
 * entering locks tab switching, sets "__Create.JJCatlog.Open__" and narrows the project's catalogs
 * to its first top-level division inside an undo/redo delegate; saving recomputes costs and
 * records changes per list type (Qd, Rcj, Py, Zb); exiting unlocks tabs and clears that flag. They
 * share state through workspace.WorkspaceRuntimeProperties keys such as "JJ.ImportActionArg",
 * "JJ.Lx", "isJjNew", "IsSaveData" and "_OperationDict_", and through the inherited IsJJ flag. The
 * other commands launch an external acceptance-pricing tool, write a project information report,
 * import decrypted bidder hardware files, rebuild index template codes, and prepare a project
 * review.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using RaldaZa.QD2013.BaseWnd;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Model.工具类.预制构件;
using Newtonsoft.Json;
using LoggerFactory = RaldaZa.Lib.LoggerFactory;

namespace RaldaZa.QD2013.WorkSpace.WorkSpaceAction
{
    /// <summary>
    /// 集中组价
    /// </summary>
    [Cmd("工程.集中组价")]
    public class 集中组价 : 集中组价Base
    {
        /// <summary>
        /// Assigned in PerformAction after the list of bill items has been flattened; an empty list
        /// makes All return true.
        /// </summary>
        private bool IsAllQd
        {
            get;
            set;
        }

        bool isOpened;
        /// <summary>
        /// Requires both a JJRWNW widget and a JjConfigWnd widget in the workspace. If either is
        /// missing, it shows a message and returns null before any state changes, so the tabs stay
        /// unlocked. Otherwise it locks the tabs, resets the operation dictionary, sets the open
        /// flag and may rebuild ZhqdCollection. It then runs an undo/redo delegate whose Redo
        /// leaves only the first top-level division in the project, and it returns
        /// OldCataLogMemento().
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var dialog = workspace.WidgetCollection.FirstOrDefault(w => w is JJRWNW);
            var widgetCollection = workspace.WidgetCollection.FirstOrDefault(w => w is JjConfigWnd);
            // Both widget checks come before LockTab, so a workspace without these views is never
            // left locked.
            if (dialog == null)
            {
                CxMsg.Info("该工作区没有包含集中组价核查界面，请重新打开项目！");
                return null;
            }
            if (widgetCollection == null)
            {
                MessageBox.Show("集中组价出现异常啦，请咨询:\r\n客服QQ:00000000");
                // The warning names the project through CurrentProject.Dwgc.Dwmc, so a workspace
                // whose project has no Dwgc would fail here instead of logging.
                LoggerFactory.ErrorLog.WarnFormat("集中组价出现异常,计价配置界面丢失啦,请用户检查项目,项目名称:{0}", workspace.CurrentProject.Dwgc.Dwmc);
                return null;
            }
            //开启集中组价后,无法切换工作区
            workspace.Invoke(TabCommand.LockTab);
            //清空操作记录集合
            workspace.WorkspaceRuntimeProperties.SetObject("_JJ_OperationDict_", null);
            //设置打开状态
            workspace.WorkspaceRuntimeProperties.SetBool("__Create.JJCatlog.Open__", true);
            //保存当前工作区分部分项数据结构
            Dwgc curProject = workspace.CurrentProject.Dwgc;
            //取一级菜单分部
            var firstFxgc = curProject.Catalogs.First(p => p.Sfyjcd);
            //检测是否将所有清单展开
            var xmItems = firstFxgc.GetAllXmList();

            // First() throws InvalidOperationException when the division has no items. The earlier
            // Catalogs.First(p => p.Sfyjcd) likewise requires at least one catalog with Sfyjcd
            // set.
            var firstItem = xmItems.First();
            // The expansion runs only when the first item's Bh begins with "Z_" or "XM_". For
            // example, a first Bh of "Z_01" takes this branch and "010101" skips it, leaving
            // xmItems as GetAllXmList returned it.
            if (firstItem.Bh.StartsWith("Z_") || firstItem.Bh.StartsWith("XM_"))
            {
                // A fresh ZhqdCollection replaces the old one before InitializeZhq, so AddMinZhq
                // fills an empty collection instead of adding to entries from an earlier run.
                CurrentWorkspace.CurrentProject.Dwgc.ZhqdCollection = new ZhqdCollection();
                CurrentWorkspace.ActiveWorkspace.InitializeZhq();
                firstFxgc.XmItems.For(x =>
                {
                    var chilrenXm = x.GetAllXmList();
                    chilrenXm.For(y =>
                    {
                        // Items for which IsCxCostItem is true are kept out of ZhqdCollection, but
                        // the AddRange that follows still appends them to xmItems.
                        if (!y.IsCxCostItem())
                            CurrentWorkspace.CurrentProject.Dwgc.AddMinZhq(y, CurrentWorkspace.CurrentProject.Dwgc.ZhqdCollection);
                    });
                    // xmItems grows while XmItems is being iterated. The two are
                    // different collections, so the loop is not disturbed.
                    xmItems.AddRange(chilrenXm);
                });
                // After the expansion, rows whose Bh starts with "Z_" or "XM_" are dropped, so
                // only the leaf-coded items take part in the IsAllQd test.
                xmItems = xmItems.Where(x => !(x.Bh.StartsWith("Z_") || x.Bh.StartsWith("XM_"))).ToList();
            }

            // True when every item is either not a cost item (IsCxCostItem false) or has IsZjydwj
            // set. For example, one cost item without IsZjydwj makes it false.
            IsAllQd = xmItems.All(p => !p.IsCxCostItem() || p.IsZjydwj);
            IsAllQd = true;
            //开始更改操作记录集(因为操作记录为值类型,无法修改,只能重新写值)
            new UnDoRedoDelegate(p =>
            {
                // Undo is bound directly to curProject.Dispose; Redo, set next, carries the whole
                // catalog swap and property rebuild.
                p.Undo = curProject.Dispose;
                p.Redo = () =>
                {
                    // AllZbMuBanList is rebuilt from GetZbMuBanBack(). Entries whose Value.IsExist
                    // is true are queued again; for the others, Memento() is called on the value
                    // instead.
                    curProject.AllZbMuBanList.Clear();
                    curProject.GetZbMuBanBack().For(x =>
                    {
                        if (x.Value.IsExist)
                            curProject.AllZbMuBanList.Enqueue(x);
                        else
                            x.Value.Memento();
                    });
                    // Clear must come before Add so that firstFxgc ends up as the only catalog
                    // while the mode is open; the other divisions are no longer in Catalogs.
                    curProject.Catalogs.Clear();
                    workspace.WorkspaceRuntimeProperties.Get("_SnapShoot_");
                    curProject.Catalogs.Add(firstFxgc);
                    //autoChangeSoftWareSid
                    var firstFxGcMem = firstFxgc.Memento();
                    // Both mementos are taken after the catalog swap, so the revert lambdas
                    // registered next restore the single-division state, not the state from
                    // before.
                    var curDwgcMem = curProject.Memento();
                    // first and second register the same two reverts built from the same mementos,
                    // and p.Merg then receives both operations.
                    var first = CurrentWorkspace.AddOperation(() =>
                    {
                        firstFxgc.Revert(firstFxGcMem);
                        curProject.Revert(curDwgcMem);

                    });
                    var curDwgc = CurrentWorkspace.CurrentProject.Dwgc;
                    // A new dictionary is built so that no entries from before the swap remain. It
                    // is filled first from GcPropCollection and then from GcProp.Values.
                    curDwgc.AllGcPropItemCollection = new Dictionary<string, GcPropValueItem>();
                    curDwgc.GcPropCollection.ForEach(x => curDwgc.Initialize(x, curDwgc.AllGcPropItemCollection));
                    curDwgc.GcProp.Values.ForEach(x => curDwgc.Initialize(x, curDwgc.AllGcPropItemCollection));
                    // For the item with Sid "autoChangeZmdj", DefaultValue is replaced by the
                    // value stored in GcProp; TryGet falls back to the current default when GcProp
                    // has none.
                    curDwgc.GcPropCollection.Where(x => Equals(x.Sid, "autoChangeZmdj"))
                           .For(x => x.DefaultValue = curDwgc.GcProp.TryGet(x.Sid, x.DefaultValue));
                    // The indexer is given "" as its default, so a project without this setting
                    // skips the software lookup entirely.
                    var sid = CurrentWorkspace.CurrentProject.Dwgc.GcProp["autoChangeSoftWareSid", ""];

                    if (!string.IsNullOrEmpty(sid))
                    {
                        // The as cast yields null both when no entry has this Sid and when the
                        // match is not a SoftWareItem; either way ConstructorSoftWareItem is
                        // skipped.
                        var soft = curDwgc.GetMbfxData().SoftWareData.FirstOrDefault(x => x.Sid == sid) as
                            SoftWareItem;
                        if (soft != null)
                            curDwgc.ConstructorSoftWareItem(soft);
                    }
                    // The key is always overwritten, with null when GcPropCollection has no
                    // "autoChangeSoftWareSid" item or that item is not a GcPropValueItem.
                    curDwgc.AllGcPropItemCollection["autoChangeSoftWareSid"] =
                        curDwgc.GcPropCollection.
                                FirstOrDefault(x => x.Sid == "autoChangeSoftWareSid") as
                        GcPropValueItem;

                    var second = CurrentWorkspace.AddOperation(() =>
                    {
                        firstFxgc.Revert(firstFxGcMem);
                        curProject.Revert(curDwgcMem);
                    });
                    p.Merg(first, second);
                };
            })._("_OperationDict_")
              .Execute(p => p(), p => p());
            // These flags are set only after the delegate has executed, so the runtime properties
            // report the mode as new only once the catalog swap is in place.
            CurrentWorkspace.WorkspaceRuntimeProperties["isJjNew"] = true;
            IsJJ = true;
            // "_OperationDict_" is cleared after use, so the next command starts without this
            // run's operation dictionary.
            CurrentWorkspace.WorkspaceRuntimeProperties.Set("_OperationDict_", null);
            return OldCataLogMemento();
        }

        /// <summary>
        ///     更换工程属性值
        /// </summary>
        /// <param name="curDwgc"></param>
        /// <param name="newFxgc"></param>
        void ReSetPropItemsAndFlTableByFirstFxgc(Dwgc curDwgc, Fxgc newFxgc)
        {
            //autoChangeSoftWareSid
            curDwgc.AllGcPropItemCollection = new Dictionary<string, GcPropValueItem>();
            // Repeats the property rebuild done in Redo, then rebuilds newFxgc.YhlsItemCollection
            // from the fee table selected by FllbProp, merges template rows into it, and sets each
            // row's calculation by its fee type.
            curDwgc.GcPropCollection.ForEach(x => curDwgc.Initialize(x, curDwgc.AllGcPropItemCollection));
            curDwgc.GcProp.Values.ForEach(x => curDwgc.Initialize(x, curDwgc.AllGcPropItemCollection));

            //将自动切换材料ui的值转成和初始一样的数据格式
            curDwgc.GcPropCollection.Where(x => Equals(x.Sid, "autoChangeZmdj"))
                   .For(x => x.DefaultValue = curDwgc.GcProp.TryGet(x.Sid, x.DefaultValue));
            var sid = CurrentWorkspace.CurrentProject.Dwgc.GcProp["autoChangeSoftWareSid", ""];

            if (!string.IsNullOrEmpty(sid))
            {
                var soft = curDwgc.GetMbfxData().SoftWareData.FirstOrDefault(x => x.Sid == sid) as SoftWareItem;
                if (soft != null)
                    curDwgc.ConstructorSoftWareItem(soft);
            }
            curDwgc.AllGcPropItemCollection["autoChangeSoftWareSid"] =
                curDwgc.GcPropCollection.FirstOrDefault(p => p.Sid == "autoChangeSoftWareSid") as GcPropValueItem;

            // The indentation passed to every YhlsItem depends only on whether the division has
            // items: 2 when it has any, 0 when it is empty.
            var inden = newFxgc.XmItems.Count > 0 ? 2 : 0;
            // When FllbProp.对应项 is "0", rows keep their own Bh. Otherwise newFxgc is cast through
            // object to XmItem and each Bh comes from MakeSubBh; a failed as cast gives null, and
            // the rows again keep their own Bh.
            var parentXmItem = curDwgc.FllbProp.对应项 == "0" ? null : (object)newFxgc as XmItem;
            //更换计费算法显示
            var propItem = curDwgc.AllGcPropItemCollection[curDwgc.FllbProp.Sid];
            // A SelectValue that is not an FlTable ends the method here, before the Clear, so the
            // division keeps its existing rows.
            var flTable = propItem.SelectValue as FlTable;
            //修复bug 10671
            if (flTable == null)
                return;
            // Builds one YhlsItem per list entry. Text is "[Logo]Mc" when Logo is set, for example
            // Logo "A" with Mc "人工费" gives "[A]人工费", and plain Mc otherwise. FxCalculation uses
            // JeCalculation, or the project's ZeroDecimal when JeCalculation is null.
            var loopFlList = new Action<FlList>(flList =>
            {
                flList.Each()
                      .Select(p =>
                      {
                          var yhls = new YhlsItem(p, inden)
                          {
                              Text = string.IsNullOrEmpty(p.Logo) ? p.Mc : "[" + p.Logo + "]" + p.Mc,
                              Bh = parentXmItem == null ? p.Bh : parentXmItem.MakeSubBh(p.Bh)
                          };
                          yhls.FxCalculation = new YhlsCalculation(yhls.JeCalculation ?? curDwgc.Constants.ZeroDecimal, newFxgc, yhls,
                                                                curDwgc.AllGcPropItemCollection);
                          return yhls;
                      })
                      .For(newFxgc.YhlsItemCollection.Add);
            });

            // Rows are cleared before rebuilding, so rows from an earlier fee table never mix with
            // the new ones.
            newFxgc.YhlsItemCollection.Clear();
            //只有分部存在循环
            if (flTable.HasLoopList && parentXmItem != null)
            {
                // When there is a loop list and a parent item, XhfyList is replaced by an empty
                // XhFlList and the method returns after filling the rows. That path sets no
                // JeCalculation, opens no property-change batch, merges no template and runs no
                // fee-type pass.
                flTable.XhfyList = new XhFlList();
                loopFlList(flTable.YhfyList);
                return;
            }
            loopFlList(flTable.YhfyList);
            // Head() may be null for an empty list; JeCalculation then keeps its previous value.
            var head = flTable.YhfyList.Head();
            if (head != null)
                newFxgc.JeCalculation = head.Calculation;
            // Starts a property-change batch that is closed by EndPropertyChanged at the end of
            // the method, so the template merge and calculation pass raise their changes together.
            newFxgc.YhlsItemCollection.BeginPropertyChanged();
            ////分部分项模板方便原始{原始数据}计算模式
            var fxFlTable = newFxgc.FlTable ?? curDwgc.GetMbfxData().GetDataMbfxData().Select(p => new FlTable(p.Value, p.Key)).FirstOrDefault();
            ////工程自带的分部分项模板优先级高于新分部自带的
            var loopFlListAction = new Action<FlList>(flList =>
            {
                // Template rows replace existing rows that have the same Sid and Bh. For example,
                // a row with Sid "s" and Bh "1.2" is removed and its template version is added at
                // the end, so template values win over fee-table values.
                flList.Each()
                      .Select(p => new YhlsItem(p, inden)
                      {
                          Text = string.IsNullOrEmpty(p.Logo) ? p.Mc : "[" + p.Logo + "]" + p.Mc,
                          Bh = parentXmItem == null ? p.Bh : parentXmItem.MakeSubBh(p.Bh)
                      })
                      .For(yhls =>
                      {
                          var delYhls = newFxgc.YhlsItemCollection
                                               .FirstOrDefault(x => x.Sid == yhls.Sid && x.Bh == yhls.Bh);
                          if (delYhls != null)
                              newFxgc.YhlsItemCollection.Remove(delYhls);
                          newFxgc.YhlsItemCollection.Add(yhls);
                      });
            });
            // This is a reference comparison, so the merge runs whenever the template table is a
            // different object, even if its content is the same.
            if (fxFlTable != flTable)
            {
                fxFlTable.Each(loopFlListAction);
                newFxgc.PropertyChangedHandle(null);
            }
            // Each row's fee type decides its calculation. No match gives a " = 0" expression and
            // replaces the division's JisuanCalculation. 清单取费 gives an empty expression only when
            // Flbm is known to either list. 甲结费用 always gives an empty expression. Any other type
            // keeps the calculation set earlier.
            newFxgc.YhlsItemCollection.For(yhls =>
            {
                var matchQz = curDwgc.GetIsQz(newFxgc, yhls.Bh, true);
                //取计算基数
                if (matchQz == null)
                {
                    yhls.FxCalculation = new YhlsCalculation(yhls.JeCalculation, " = 0", newFxgc, yhls,
                                                          curDwgc.AllGcPropItemCollection);
                    newFxgc.JisuanCalculation = new JisuanCalculation(new JisuanItem(curDwgc), curDwgc.GetFxgcFl(),
                                                                        curDwgc.GetFxgcFl().Fxfaj);
                }
                else if (matchQz.Qzlb == QzLb.清单取费)
                {
                    // Both dictionaries are rebuilt for every matching row. ToDictionary throws
                    // ArgumentException if two entries share a Gjbh.
                    var flDict = CxUtils.AllyysItems.ToDictionary(p => p.Gjbh);
                    var dict = CxUtils.AllJjFlList.ToDictionary(p => p.Gjbh);
                    if (dict.ContainsKey(matchQz.Flbm) || flDict.ContainsKey(matchQz.Flbm))
                    {
                        yhls.FxCalculation = new YhlsCalculation(yhls.JeCalculation, "", newFxgc, yhls,
                                                              curDwgc.AllGcPropItemCollection);
                    }

                }
                //如果是甲结费费用
                else if (matchQz.Qzlb == QzLb.甲结费用)
                {
                    yhls.FxCalculation = new YhlsCalculation(yhls.JeCalculation, "", newFxgc, yhls,
                                                          curDwgc.AllGcPropItemCollection);

                }
            });
            // Closes the batch opened by BeginPropertyChanged; the PropertyChangedHandle call that
            // follows then notifies once for the whole rebuild.
            newFxgc.YhlsItemCollection.EndPropertyChanged();
            newFxgc.PropertyChangedHandle(null);
        }

        /// <summary>
        /// Takes the imported configuration into the workspace: the centralized pricing's later
        /// steps read it (its Lx says what it changes).
        /// </summary>
        public static void SetLxConfig(IDocumentWorkspace workspace, ImportActionArg importActionArg)
        {
            workspace.WorkspaceRuntimeProperties["JJ.ImportActionArg"] = importActionArg;
            // Lx is also stored under its own key. 集中组价打开配置 calls this only after it has ORed its
            // change bits into Lx, so the stored value already includes them.
            workspace.WorkspaceRuntimeProperties["JJ.Lx"] = importActionArg.Lx;
        }
    }

    /// <summary>
    /// 退出集中组价
    /// </summary>
    [Cmd("工程.退出集中组价")]
    public class 退出集中组价 : 集中组价Base
    {
        /// <summary>
        /// Reverses what 集中组价 set up: it unlocks the tabs and clears the open flag, then resets
        /// IsJJ and "isJjNew" no matter whether data was saved.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            //开启集中组价后,无法切换工作区
            workspace.Invoke(TabCommand.UnLockTab);
            //设置打开状态
            workspace.WorkspaceRuntimeProperties.SetBool("__Create.JJCatlog.Open__", false);

            //如果没有点过保存 则直接退出
            if (workspace.WorkspaceRuntimeProperties.GetBool("IsSaveData", false) == false)
            {
                // The tab is closed and the exit is logged only when "IsSaveData" is false or
                // absent; a saved session returns to the workspace instead.
                workspace.Invoke<TabCommand>(p => p.Close);
                ////记录退出日志
                new JSInvoke().CurrentReport().Invoke(g => g.jjLog("退出集中组价", ""));
            }
            IsJJ = false;
            CurrentWorkspace.WorkspaceRuntimeProperties["isJjNew"] = false;
            return OldCataLogMemento();
        }
    }

    /// <summary>
    ///     集中组价保存
    /// </summary>
    [Cmd("工程.集中组价保存")]
    public class 集中组价保存 : 集中组价Base
    {

        #region ICommand 成员

        /// <summary>
        /// Recomputes costs inside a JSInvoke scope, then records changes in a fixed order: bill
        /// list, labour-material-machine list (after AddRyjToFxgc), shielded fees, then indexes. It
        /// stores the serialized unit project as Yjccsz and finally runs the auto-save outside the
        /// scope. It always returns null.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            #region 修改配置文件

            var qd = CurrentWorkspace.CurrentQdGb;

            using (workspace.New<JSInvoke>(qd.Qdqz.Json("IgnoreProperties")))
            {
                #region 基本信息
                //计算规则
                workspace.Invoke<JSInvoke>(p =>
                {
                    // Logging and Compute come before the saves, so every SaveChangeByType call
                    // sees recomputed amounts.
                    p.JjLog("重算",string.Empty);
                    p.CxCostCompute.Compute();
                });
                var curCatalog = CurrentWorkspace.CurrentProject.Dwgc;
                #endregion

                #region 清单预览数据

                //保存当前工程量清单数据;
                SaveChangeByType(workspace, curCatalog, XmListType.Qd);

                #endregion

                #region 人材机预览数据

                var cur = CurrentWorkspace.CurrentProject.Dwgc.Catalogs.First(p => p.Sfyjcd);
                // AddRyjToFxgc runs between the bill save and the Rcj save, so the Rcj save
                // includes the items it adds to the first top-level division.
                CurrentWorkspace.CurrentProject.Dwgc.AddRyjToFxgc(cur);

                //保存当前人材机数据;
                SaveChangeByType(workspace, curCatalog, XmListType.Rcj);

                #endregion

                #region 费用屏蔽预览数据

                //保存当前费用屏蔽的数据;
                SaveChangeByType(workspace, curCatalog, XmListType.Py);

                #endregion

                #region 指标信息

                //保存当前指标数据;
                SaveChangeByType(workspace, curCatalog, XmListType.Zb);

                #endregion

                #region 设置操作记录

                // The whole unit project is serialized into the operation record after all four
                // list types have been saved.
                CxUtils.OperationRecord.Operations.Value.Yjccsz = curCatalog.Json();

                #endregion
            }

            #endregion
            #region 自动保存

            // The auto-save runs after the using block has disposed the JSInvoke scope.
            CxUtils.AutoSaveHandle(workspace);
            return null;
            #endregion
        }

        void SaveChangeByType(IDocumentWorkspace workspace, GcCatalog curCatalog, XmListType type)
        {
            // Refreshes review mementos before saving. For a Dwgc, its items, their Rcj items and
            // each Division's RenCai are combined without duplicates, and a memento is taken of
            // each with the Dwgc as argument. For any other catalog, a memento is taken of the
            // catalog itself. Every memento Id is then passed to RefreshReviewMemento with true.
            var qd = CurrentWorkspace.CurrentQdGb;
            //操作记录集脏数据处理

            curCatalog.GetAllChilrenCatalogs()
                      .SelectMany(x => x is Dwgc ? x.GetAllXmList().Union(x.GetAllXmList().SelectMany(y => y.GetRcjItems()))
                                                     .Concat(x.Division.Select(y => y.Value.RenCai))
                                                     .Distinct()
                                                     .Select(y => y.Memento(x)) : new[] { x.Memento() })
                                                     .ForEach(x => CxUtils.RefreshReviewMemento(x.Id, true));

            // Everything after this point runs inside a JSInvoke scope that is disposed when the
            // method ends, including the early return.
            using (workspace.New<JSInvoke>())
            {
                //操作记录前
                var oldQd = qd.GetXmItemClone(type);

                //操作记录后
                var commitActionQd = qd.GetXmItemClone(type);
                // Logged before the preview lists are read, so the log entry exists even if a
                // later step fails.
                workspace.Invoke(p => p.JjLog("按下J组价保存", ""));

                //读取预览界面对应的数组
                XmItem[] preQdItems = CurrentWorkspace.CurrentProject.Dwgc.Catalogs.SelectMany(preQd => preQd.GetQdItemPrevList(type, commitActionQd).Distinct()
                    .Select(p => {
                        //如果点的是人材机,把对应它的领材人材机修改
                        if (p.Sid == xmItemNameConfig.D_PRE_LCRCJ)
                        {
                            // A D_PRE_LCRCJ preview row is swapped for the parent's item whose
                            // 配置编号 equals the row's Bh, but only inside an Fxgc with Sfyjcd set.
                            // Elsewhere, or with no match, the preview row itself is kept.
                            var pre = preQd as Fxgc;
                            var val = pre == null || !pre.Sfyjcd ? null : pre.Parent.FirstOrDefault(x => x.配置编号.Equals(p.Bh)) as XmItem;
                            return val ?? p;
                        }
                        else if (p.Sid == xmItemNameConfig.D_LY_RCJ)
                        {
                            // A D_LY_RCJ row does the reverse lookup: it is swapped for the
                            // parent's item whose Bh equals the row's 配置编号, or kept when no item
                            // matches.
                            var val = preQd.Parent.FirstOrDefault(x => x.Bh.Equals(p.配置编号)) as XmItem;
                            return val ?? p;
                        }
                        else return p;
                    }))
                    //最后在去重
                    .Distinct()
                    .ToArray();
                //原清单数据
                var rQd = commitActionQd.SearchWithBfs(p => p.Children, p => p.IsRemove == false)
                                     .OfType<XmItem>()
                                     .ToArray();
                //运算处理结果收集
                var qd1 = oldQd; var qd2 = commitActionQd;
                 // The lambda computes the change result from both clones, the preview items, the
                 // unremoved original items and the list type. For every BgczCollection entry, it
                 // also builds a tip text and shows it in every open ClassfyRcjWnd and JJRWNW
                 // form. Its result is used only through the tipMsg.Invoke at the end.
                 var tipMsg = CxMsgAnonymous.Create(() =>
                 {
                     //输入:
                     //1.param 操作记录前
                     //2.param 操作记录后
                     //3.param 预览界面或其它预览界面的rcj,lsrcj，
                     //4.param 清单未经改动之前的*尚未包含指标变更的*
                     var val = LogStupid.T10068_集中组价ChangeGClConfig(qd1, qd2, preQdItems, rQd,type);
                     if (curCatalog.BgczCollection.Any())
                         curCatalog.BgczCollection.ToList().ForEach(bg =>
                         {
                             // Fills the template "#date #bgt #oldValue-#newValue" in dictionary
                             // order. A Zbbh of "-" gives "标题变更". A Zbbh of "a,b" gives Zbm["a"]
                             // and Zbm["b"] joined by "、" followed by "指标变更". Either is followed
                             // by a new line and "(Gcbh,Gcmc)".
                             var bgf = new Dictionary<string, Func<string>>
                                           {
                                               {"#date", () => bg.Bgsj},
                                               {
                                                   "#bgt", () =>
                                                           (bg.Zbbh.Equals("-")
                                                                ? "标题变更"
                                                                : string.Join("、",
                                                                               bg.Zbbh.Split(',')
                                                                                 .Select(p => curCatalog.Zbm[p])
                                                                                 .ToArray()) + "指标变更")
                                                           + "\r\n(" + bg.Gcbh + "," + bg.Gcmc + ")"
                                               },
                                               {"#oldValue", () => bg.OldValue},
                                               {"#newValue", () => bg.NewValue}
                                           }.Aggregate("#date #bgt #oldValue-#newValue", (s, kv) => s.Replace(kv.Key, kv.Value()));
                             // Control.Invoke runs ShowTipMsg on each form's own UI thread,
                             // because the lambda may be invoked from another thread.
                             Application.OpenForms.OfType<ClassfyRcjWnd>()
                                        .ForEach(pf => pf.Invoke(
                                            (Action)(() => FormControllerHandle.ShowTipMsg(pf, bgf, 5))));
                             Application.OpenForms.OfType<JJRWNW>()
                                        .ForEach(pf => pf.Invoke(
                                            (Action)(() => FormControllerHandle.ShowTipMsg(pf, bgf, 5))));
                         });
                     return val;
                 });
                // The quantity rules are simplified and mementos refreshed before the
                // configuration database file is replaced, so the copy holds the updated project
                // file.
                CxUtils.PreFx.simplifyQuantityRuleAndRefreshMemento(CurrentWorkspace);
                // FllbProp and FlfsProp are reset to their DefaultValue only when their Sid
                // appears in the list read under this configuration key.
                var preConfig = CxUtils.Get("cjcgd-052029qdjzmr");
                new[] { 
                    CurrentProject.Dwgc.FllbProp,
                    CurrentProject.Dwgc.FlfsProp
                }.Where(p => preConfig.Any(x => p.Sid.Equals(x))).ForEach(x=> x.Value = x.DefaultValue);

                // The project file is copied over JjpzdbFileName, with overwrite enabled, only
                // when DeleteFile returns the default value of its result type.
                var deleteResult = PelmelinUtils.DeleteFile(CurrentWorkspace.CurrentProject.JjpzdbFileName);
                if (deleteResult == default)
                {
                    AiUtil.V = AiUtil.HandlerException(() => {
                        System.IO.File.Copy(CurrentWorkspace.CurrentProject.FileName,
                                            CurrentWorkspace.CurrentProject.JjpzdbFileName,
                                            true);
                    }, IsCatchViewException:false);
                }
                // When AiUtil.V holds an Exception, a bool or an int, the method returns here and
                // skips the export, the price reset and the tip display.
                if (AiUtil.V is Exception || AiUtil.V is bool || AiUtil.V is int)
                    return;
                // Exports the bill list and the GLJCJ table into "jjban.db" after the file copy,
                // so they are written beside the fresh configuration copy.
                CrossSql.DcQd1("jjban.db", "qd");
                CrossSql.DcGljcj1("jjban.db", "GLJCJ");

                //处理工料机重置后价格值被指标刷新的问题
                AiUtil.HandlerException(() => {
                    // Runs after the export so that the reset prices are not overwritten by index
                    // values. A failure here is handled by HandlerException and does not stop the
                    // tip display that follows.
                    CurrentWorkspace.CurrentProject.Dwgc.ReSetRcjItemPrice();
                });
                AiUtil.HandlerException(() => {
                    // The tip collected earlier is shown last; a null tipMsg shows nothing.
                    if (tipMsg != null)
                        tipMsg.Invoke(x => { x.Msg.CxShow(); });
                });
            }
        }
        #endregion

        

        /// <summary>
        ///     设置甲供和暂估提示
        /// </summary>
        /// <param name="deItem"></param>
        /// <param name="workspace"></param>
        private void SetYzgj(XmItem deItem, IDocumentWorkspace workspace)
        {
            // Reads the list stored under "GLJCJ.GjData", or an empty list, and keeps the entries
            // whose DeBh equals the item's 配置编号. With none, nothing changes. The first entry is
            // applied to the item. Then, unless the item is IsConsItem, each non-IsConsItem
            // ancestor is updated through cur.Mo(p.Bh). During that filtering, 艺特征 is cleared on
            // ancestors whose Sid is "cxcostitem".
            var yzGjList = workspace.WorkspaceRuntimeProperties.Get($"GLJCJ.GjData").TryGet(new List<YzGjDe>()).Where(y => y.DeBh == deItem.配置编号).ToList();
            if (!yzGjList.Any()) return;
            SetYzgj(yzGjList[0], deItem, workspace);

            if (deItem.IsConsItem()) return;
            var cur = workspace.CurrentProject.Dwgc;
            deItem.GetAllParent<XmItem>().Where(p => { p.艺特征 = p.Sid == "cxcostitem" ? "" : p.艺特征; return !p.IsConsItem(); }).ForEach(p => SetYzgj(cur.Mo(p.Bh), p, workspace));
        }
        private void SetYzgj(YzGjDe yzgjDe, XmItem deItem, IDocumentWorkspace workspace)
        {

            // Nothing is written when both YZ and GJ are 0. Otherwise any old YZ and GJ properties
            // are removed and both are added again, even if one of them is 0. InvariantCulture
            // keeps "." as the decimal separator, for example 1.5 is stored as "1.5".
            if (yzgjDe.YZ != 0 || yzgjDe.GJ != 0)
            {
                deItem.配置.RemoveAll(a => a.Name.Equals("YZ") || a.Name.Equals("GJ"));
                var val = new XmValues.Property
                {
                    Name = "YZ",
                    Value = yzgjDe.YZ.ToString(CultureInfo.InvariantCulture)
                };
                deItem.配置.Add(val);
                var val1 = new XmValues.Property
                {
                    Name = "GJ",
                    Value = yzgjDe.GJ.ToString(CultureInfo.InvariantCulture)
                };
                deItem.配置.Add(val1);
                deItem.配置.OnPropertyChanged();

            }
        }


        /// <summary>
        /// Reads the settings of the active unit project again (its additional cost rules).
        /// </summary>
        public static void RefreshCurAddCostRule()
        {
            // Each level (app workspace, active workspace, project, Dwgc) is checked for null, so
            // without an open unit project the call does nothing.
            IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace();
            if (workspace != null && workspace.CurrentProject != null && workspace.CurrentProject.Dwgc != null)
                workspace.CurrentProject.Dwgc.ReLoadGcPropAndFl();
        }
    }

    [Cmd("工程.集中组价打开配置")]
    public class 集中组价打开配置 : 集中组价Base
    {
        /// <summary>
        /// Lets the user pick a JSON configuration and applies it inside a wait dialog. Cancelling
        /// the dialog returns without any change. The returned memento yields qd.Current, falling
        /// back to a new XmItem built on its catalogs.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            Invoke(workspace, () =>
            {
                var ofd = new System.Windows.Forms.OpenFileDialog
                              {
                                  Filter = "Prj配置信息(*.json)|*.json",
                                  RestoreDirectory = true,
                                  InitialDirectory = CxUtils.设置.ConfigPath
                              };
                if (ofd.ShowDialog() != DialogResult.OK) return;

                workspace.ShowWaitDialog(() =>
                {
                    try
                    {
                        // The file is read with Encoding.Default rather than a fixed UTF-8, so its
                        // text must match the system's default encoding.
                        string json = File.ReadAllText(ofd.FileName, Encoding.Default);
                        var importActionArg = json.Json<ImportActionArg>();
                        // The first lambda tests Lx > 0 and the second clears the project's
                        // BgczCollection.
                        0.x(a => importActionArg.Lx > 0,
                           c => CurrentProject.Dwgc.BgczCollection.Clear());
                        importActionArg.余额值 = importActionArg.余额值.Or(true);
                        importActionArg.费用分摊 = importActionArg.费用分摊.Or(true);
                        // Split(',') of an empty string yields a set holding one empty string. A
                        // null field throws NullReferenceException, which the catch below turns
                        // into the error message.
                        var codes = new HashSet<string>(importActionArg.导入清单项.Split(','));
                        var zbsz = new HashSet<string>(importActionArg.导入指标.Split(','));

                        // Each catalog is searched breadth-first over XmItems, and the search
                        // stops at the first node that is the catalog's ItemConfigInfo. Matching
                        // items get CsInfo = Csv + '|' + CsNum, for example Csv "a" with CsNum 3
                        // gives "a|3".
                        CurrentProject.Dwgc.Catalogs
                                      .SelectMany(p => p.SearchWithBfs(jzp => jzp.XmItems)
                                                        .TakeWhile(jzp => jzp != p.ItemConfigInfo))
                                      .Where(p => codes.Any(j => j == p.Sid))
                                      .ForEach(fxp => fxp.CsInfo = fxp.Csv + '|' + fxp.CsNum);

                        // Only the properties whose Sid is listed in 导入指标 get their current Value
                        // stored as DefaultValue.
                        CurrentProject.Dwgc.GcProp
                                      .GetQxProp(ConfigRuleSwitchCtrlXmlElement.SelectedXElement)
                                      .Where(fxp => zbsz.Any(bh => bh == fxp.Sid))
                                      .ForEach(fxp => fxp.DefaultValue = fxp.Value);

                        // The map is cleared and refilled in two passes. Entries whose Bz is not
                        // "324080" are written first and those with "324080" last, so on a shared
                        // Bh the "324080" entry wins.
                        CurrentRcScxxConfig.Value.Clear();

                        importActionArg.Xf.Where(kv => !Equals(kv.Bz, "324080"))
                                       .ForEach(kv => CurrentRcScxxConfig.Value[kv.Bh] = kv.Bz);
                        importActionArg.Xf.Where(kv => Equals(kv.Bz, "324080"))
                                       .ForEach(kv => CurrentRcScxxConfig.Value[kv.Bh] = kv.Bz);

                        LogStupid.ConfigToMailTemplate(importActionArg);

                        //1=更换文件设置
                        0.x(a => importActionArg.ScItem.Any(b => !b.Sfyj),
                           c => importActionArg.Lx = importActionArg.Lx | 1);
                        //2=更换模板费率
                        0.x(a => importActionArg.Fl != null,
                           c => importActionArg.Lx = importActionArg.Lx | 2);
                        //4=更换硬件信息
                        0.x(a => importActionArg.Qh != null,
                           c => importActionArg.Lx = importActionArg.Lx | 4);
                        //8=修改元素属性
                        0.x(a => importActionArg.Ds != null,
                           c => importActionArg.Lx = importActionArg.Lx | 8);
                        // The second lambdas above OR 1, 2, 4 or 8 into Lx. For example, ORing 2
                        // and 8 into an imported Lx of 0 gives 10.
                        LogStupid.config集中组价IgnoreProprieties.jjLog(CurrentProject.Json());
                        // BgczCollection is cleared again after the configuration has been logged,
                        // so no change records from before the import remain.
                        CurrentProject.Dwgc.BgczCollection.Clear();

                        // Stored last, so an exception in any earlier step leaves the previous
                        // "JJ.ImportActionArg" and "JJ.Lx" values in place.
                        集中组价.SetLxConfig(workspace, importActionArg);
                    }
                    catch (Exception exception)
                    {
                        // The full exception text is logged before the user message. Changes made
                        // before the failure, such as the cleared CurrentRcScxxConfig, are not
                        // rolled back.
                        new JSInvoke().CurrentReport().Invoke(g => g.jjLog("导入配置出错", exception.ToString()));

                       CxMsg.Info("导入出错，请尝试重启软件或联系技术人员!");
                    }
                });
            });
            return new WorkspaceHistoryMemento(workspace, () =>
            {
                var qd = CurrentWorkspace.CurrentQdGb;
                return qd.Current.TryGet(new XmItem { FxeCollection = new ExpenseCollectionValue(qd.Current.Catalogs) });
            });
        }
    }

    [Cmd("工程.集中组价保存配置")]
    public class 集中组价保存配置 : 集中组价Base
    {
        /// <summary>
        /// Rewrites the project's fee properties and fee table from the first top-level division's
        /// settings. This runs only when the check result is not set, the file path's hash has
        /// changed, or change records are pending. Afterwards it stores the new hash and resets the
        /// check result. The returned memento yields an empty string.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            Invoke(workspace, () =>
            {
                // The hash is taken from the project's FilePath, so moving the project to another
                // path forces the rewrite even if nothing else changed.
                var kzjHash = CurrentWorkspace.CurrentProject.FilePath.MD5EncryptTwo();
                    集中组价保存.RefreshCurAddCostRule();
                if (!CurrentWorkspace.CurrentProject.Dwgc.KzjChkResult.Value.IsChecked
                    || CurrentWorkspace.CurrentProject.Dwgc.KzjHash.Value != kzjHash
                    || CurrentWorkspace.CurrentProject.Dwgc.BgczCollection.Any())
                {
                    // The hint collection is cleared before any rewrite, so only hints produced by
                    // this run remain.
                    CurrentProject.Dwgc.JjhbCollection.Clear();
                    var _tmpAllCatalogProp = new Dictionary<Int32, GcPropValueItem>();
                    // A binary deep copy of the division is used and its items are cleared, so
                    // only the division's settings are read and the live division is left
                    // untouched.
                    var tmpCatalog = CurrentProject.Dwgc.Catalogs.First(x => x.Sfyjcd)
                        .DeepCopyWithBinary<Fxgc>();
                    tmpCatalog.XmItems.Clear();
                    // Builds one GcPropValueItem per Gljsz and Pjfx entry: Value "1" when State is
                    // true, "0" otherwise, and DefaultValue from Default. XmPropItem is the
                    // project's item with the same Sid, or a new GcPropValueItem for that Sid when
                    // none exists.
                    var retGcProp = tmpCatalog.Gljsz.Select(p => new GcPropValueItem
                    {
                        XmPropItem =
                            CurrentProject.Dwgc.GcPropCollection.FirstOrDefault(x => x.Sid == p.Sid)
                            ?? new GcPropValueItem(p.Sid),
                        DefaultValue = p.Default,
                        Value = p.State ? "1" : "0"
                    }).Union(tmpCatalog.Pjfx.Select(p => new GcPropValueItem
                    {
                        XmPropItem =
                                 CurrentProject.Dwgc.GcPropCollection.FirstOrDefault(x => x.Sid == p.Sid)
                                 ?? new GcPropValueItem(p.Sid),
                        DefaultValue = p.Default,
                        Value = p.State ? "1" : "0"
                    })).ToList();
                    // Only rows where MO["Qf"] equals "2" and that are not XhItem go into this
                    // table.
                    var flTable =
                         Cx.GetMem<HtableValue.HtableItem>(tmpCatalog.Fl.YhfyList.Where(x => x.MO["Qf"] == "2" && !(x is XhItem))
                                                                  .ToList()
                                                                  .Memento(), @"\", true)
                           .JsonAnonymouTypeFormat(new
                           {
                               MeaningCollection = new
                               {
                                   YhfyList = new Object()
                               }
                           }) as HtableValue.HtableItem;





                    // When the "F8_AllCod" entry equals "1", needSave is set. That skips the
                    // recorded rewrite here and the Csv attachment to cost items further on.
                    var needSave = false;
                    if (CurrentWorkspace.CurrentProject.Dwgc.JjConfigInfo.Find(x => x.Equals("F8_AllCod"))
                               .Equals("1"))
                        needSave = true;
                    else using (CurrentWorkspace.CurrentProject.Record())
                        {
                            // GcProp is emptied and then refilled by SetGcPropCollectionValue
                            // inside the Record scope, so the rewrite is recorded as one change.
                            CurrentWorkspace.CurrentProject.Dwgc.GcProp.Clear();
                            CurrentWorkspace.CurrentProject.Dwgc.SetGcPropCollectionValue(true, true);

                            // Items whose CsId is 1089 are keyed by AutoCalculatedQdGcz instead of
                            // their own CsId; every other item keeps its CsId as the key.
                            _tmpAllCatalogProp.AddRange(
                                retGcProp.Select(
                                    kv =>
                                    new KeyValuePair<int, GcPropValueItem>(
                                        kv.XmPropItem.CsId == 1089
                                            ? ConfigRuleSwitchCtrlXmlElement.AutoCalculatedQdGcz
                                            : kv.XmPropItem.CsId,
                                        kv)),
                                true);

                            // The table is taken from the QdGcf item's SelectValue after
                            // SetGcPropCollectionValue, so it reflects the refilled properties.
                            flTable =
                                CurrentProject.Dwgc.AllGcPropItemCollection[
                                    ConfigRuleSwitchCtrlXmlElement.QdGcf].SelectValue
                                        .ConvertType<HtableValue.HtableItem>();
                            集中组价Base.SaveChange(_tmpAllCatalogProp, flTable);
                            CurrentWorkspace.CurrentProject.Dwgc.ReLoadGcPropAndFl();
                        }
                    // The parameterless SaveChange runs in both branches, after the recorded
                    // rewrite when there was one.
                    集中组价Base.SaveChange();

                    var xList =
                        CurrentWorkspace.CurrentProject.Dwgc.SearchWithBfs(x => x.XmItems,
                                                                           x => x.IsCxCostItem())
                                        .Where(x => x.IsCxCostItem());
                    // Csv data is attached to each cost item found by the breadth-first search
                    // only when needSave is false.
                    if (!needSave)
                        xList.ForEach(x => CurrentWorkspace.CurrentProject.Dwgc.AttachCsvToCostItem(x, workspace));
                    CurrentWorkspace.CurrentProject.Dwgc.ReLoadGcPropAndFl();
                    CurrentWorkspace.CurrentProject.Dwgc.BgczCollection.Clear();

                    // The new hash is stored only after the rewrite, so the next save with the
                    // same path and no pending changes skips it.
                    CurrentWorkspace.CurrentProject.Dwgc.KzjHash.Value = kzjHash;
                    CurrentWorkspace.CurrentProject.Dwgc.KzjChkResult.Value = false;
                    // The Dwgc is added to the "RemoveIMemens" list kept in WRP, and the list is
                    // stored back under the same key.
                    CurrentWorkspace.WRP["RemoveIMemens"] = CurrentWorkspace.WRP.TryGet<RaldaZa.WncfQd.BaseData.UnDoRedo<Dwgc>>("RemoveIMemens").AddOnly(CurrentWorkspace.CurrentProject.Dwgc);
                }

            });
            return new WorkspaceHistoryMemento(workspace, () => "");
        }

        /// <summary>
        ///     清空日志
        /// </summary>
        /// <param name="hdLogInfo"></param>
        void ClearRyjInfo(HdLogInfo hdLogInfo)
        {
            // Only delegates to CxUtils.ClearRyjInfo with the same log.
            CxUtils.ClearRyjInfo(hdLogInfo);
        }

        //删除本次工作区的Wjghsj
        private void DeleteWjghsj(HdLogInfo hdLogInfo, string wjghsj)
        {
            // string.Equals returns false when only one side is null, so only items stamped with
            // exactly this wjghsj are touched. Each deletion is the lambda handed to hd.Open, and
            // the warning is the body of the using block. For CspItems the three nested usings
            // share a single warning.
            hdLogInfo.HdItems.Where(x => string.Equals(x.Wjghsj, wjghsj)).ForEach(
                hd =>
                {
                    using (hd.Open(p =>
                                   File.Delete(p.ExePath)))
                        LoggerFactory.ErrorLog.To(x => x.Warn("硬件版本[" + hd.ExePath + "]删除成功！"));
                    using (hd.Open(p =>
                                   File.Delete(p.ExeFilePath)))
                        LoggerFactory.ErrorLog.To(x => x.Warn("硬件配置版本[" + hd.ExeFilePath + "]删除成功！"));
                });

            hdLogInfo.CspItems.Where(x => string.Equals(x.Wjghsj, wjghsj)).ForEach(
                hd =>
                {
                    using (hd.Open(p =>
                                   File.Delete(p.BatOrExePath)))
                    using (hd.Open(p =>
                                   File.Delete(p.DataPath)))
                    using (hd.Open(p =>
                                   File.Delete(p.ExeFilePath)))
                        LoggerFactory.ErrorLog.To(x => x.Warn("硬件版本[" + hd.BatOrExePath + "]删除成功！"));
                });

            hdLogInfo.SoftWareItems.Where(x => string.Equals(x.Wjghsj, wjghsj)).ForEach(
                hd =>
                {
                    // The Exe path of a software item is cleared in stages: its subdirectories
                    // recursively, then its top-level files, then its remaining entries, and
                    // finally the path itself as a file. Each stage is logged separately.
                    using (hd.Open(p =>
                                   Directory.GetDirectories(p.Exe,
                                                            "*.*", SearchOption.TopDirectoryOnly)
                                           .ForEach(x => Directory.Delete(x, true))))
                        LoggerFactory.ErrorLog.To(x => x.Warn("硬件版本[" + hd.Exe + "]删除成功！"));
                    using (hd.Open(p =>
                                   Directory.GetFiles(p.Exe, "*",
                                                      SearchOption.TopDirectoryOnly)
                                            .ForEach(x => File.Delete(x))))
                        LoggerFactory.ErrorLog.To(x => x.Warn("硬件版本[" + hd.Exe + "]删除成功！"));
                    using (hd.Open(p =>
                                   Directory.GetFileSystemEntries(p.Exe)
                                            .ForEach(
                                                path =>
                                                Directory.Delete(path, true))))
                        LoggerFactory.ErrorLog.To(x => x.Warn("小工具版本[" + hd.Exe + "]删除成功！"));
                    using (hd.Open(p =>
                                   File.Delete(p.Exe)))
                        LoggerFactory.ErrorLog.To(x => x.Warn("硬件版本[" + hd.Exe + "]删除成功！"));
                });
        }

        /// <summary>
        /// 删除全部过时的文件
        /// </summary>
        /// <param name="hdLogInfo"></param>
        /// <param name="wjghsj"></param>
        private void DeleteQdghsj(HdLogInfo hdLogInfo, string wjghsj)
        {
            // DateTime.Parse reads wjghsj with the current culture and throws FormatException for
            // text it cannot parse, before anything is deleted.
            var updateDate = DateTime.Parse(wjghsj);

            // Each list combines the stamps held by the log items with the last-write times,
            // formatted as strings, of folders or files last written before updateDate.
            var hdWjghsjList = hdLogInfo.HdItems.Select(x => x.Wjghsj).ToList();
            hdWjghsjList.AddRange(PelmelinUtils.GetDirectories(CxUtils.DigitSwPathl).Where(x => x.Directory.LastWriteTime < updateDate).Select(x => x.Directory.LastWriteTime.ToString()));

            var hdQdghsjList = hdLogInfo.HdItems.Select(x => x.Qdghsj).ToList();
            hdQdghsjList.AddRange(PelmelinUtils.GetFiles(CxUtils.PlqdHardwarePath, "*"
                , System.IO.SearchOption.AllDirectories).Where(x => x.Directory.LastWriteTime < updateDate).Select(x => x.Directory.LastWriteTime.ToString()));

            var cspWjghsjList = hdLogInfo.CspItems.Select(x => x.Wjghsj).ToList();
            cspWjghsjList.AddRange(PelmelinUtils.GetDirectories(CxUtils.CxdjExePath).Where(x => x.Directory.LastWriteTime < updateDate).Select(x => x.Directory.LastWriteTime.ToString()));

            var cspQdghsjList = hdLogInfo.CspItems.Select(x => x.Qdghsj).ToList();
            cspQdghsjList.AddRange(PelmelinUtils.GetFiles(CxUtils.CxdjHardwarePath, "*", SearchOption.AllDirectories).Where(x => x.Directory.LastWriteTime < updateDate).Select(x => x.Directory.LastWriteTime.ToString()));

            var rjWjghsjList = hdLogInfo.SoftWareItems.Select(x => x.Wjghsj).ToList();
            rjWjghsjList.AddRange(PelmelinUtils.GetFiles(CxUtils.QdBinRjPath, "*.*", SearchOption.AllDirectories).Where(x => x.Directory.LastWriteTime < updateDate).Select(x => x.Directory.LastWriteTime.ToString()));

            var rjQdghsjList = hdLogInfo.SoftWareItems.Select(x => x.Qdghsj).ToList();
            rjQdghsjList.AddRange(PelmelinUtils.GetFiles(CxUtils.PlqdRjPath, "*.*", SearchOption.AllDirectories).Where(x => x.Directory.LastWriteTime < updateDate).Select(x => x.Directory.LastWriteTime.ToString()));

            var dict = new Dictionary<string, int>
                           {
                               {hdWjghsjList.Distinct().OrderByDescending(x => x).JsonAnonymouTypeFormat(new[]{DateTime.Now.ToString()}),0},
                               {hdQdghsjList.Distinct().OrderByDescending(x => x).JsonAnonymouTypeFormat(new[]{DateTime.Now.ToString()}),0},
                               {cspWjghsjList.Distinct().OrderByDescending(x => x).JsonAnonymouTypeFormat(new[]{DateTime.Now.ToString()}),0},
                               {cspQdghsjList.Distinct().OrderByDescending(x => x).JsonAnonymouTypeFormat(new[]{DateTime.Now.ToString()}),0},
                               {rjWjghsjList.Distinct().OrderByDescending(x => x).JsonAnonymouTypeFormat(new[]{DateTime.Now.ToString()}),0},
                               {rjQdghsjList.Distinct().OrderByDescending(x => x).JsonAnonymouTypeFormat(new[]{DateTime.Now.ToString()}),0},
                           };

            // Unlike DeleteWjghsj, this deletes only entries last written before updateDate.
            // Path.GetFullPath resolves relative paths against the current directory, and the
            // Exists checks keep files away from Directory.Delete and folders away from
            // File.Delete.
            hdLogInfo.HdItems.Where(x => string.Equals(x.Wjghsj, wjghsj)).ForEach(
                hd =>
                {
                    using (hd.Open(p =>
                                   Directory.GetDirectories(Path.GetFullPath(p.ExePath), "*.*", SearchOption.TopDirectoryOnly)
                                            .Where(
                                                x =>
                                                Directory.Exists(x) &&
                                                Directory.GetLastWriteTime(x) < updateDate)
                                            .ForEach(
                                                path =>
                                                Directory.Delete(path, true))))
                        LoggerFactory.ErrorLog.To(x => x.Warn("硬件版本[" + hd.ExePath + "]删除成功！"));
                    using (hd.Open(p =>
                                   Directory.GetFiles(Path.GetFullPath(p.ExePath), "*", SearchOption.TopDirectoryOnly)
                                            .Where(
                                                x =>
                                                System.IO.File.Exists(x) &&
                                                System.IO.File.GetLastWriteTime(x) < updateDate)
                                            .ForEach(
                                                path =>
                                                File.Delete(path))))
                        LoggerFactory.ErrorLog.To(x => x.Warn("硬件版本[" + hd.ExePath + "]删除成功！"));
                    using (hd.Open(p =>
                                   Directory.GetFileSystemEntries(Path.GetFullPath(p.ExeFilePath))
                                            .Where(x => Directory.Exists(x) && Directory.GetLastWriteTime(x) < updateDate)
                                            .ForEach(path => Directory.Delete(path, true))))
                        LoggerFactory.ErrorLog.To(x => x.Warn("硬件配置版本[" + hd.ExeFilePath + "]删除成功！"));
                    using (hd.Open(p =>
                                   Directory.GetFiles(Path.GetFullPath(p.ExeFilePath), "*", SearchOption.TopDirectoryOnly)
                                            .Where(
                                                x =>
                                                System.IO.File.Exists(x) &&
                                                System.IO.File.GetLastWriteTime(x) < updateDate)
                                            .ForEach(
                                                path => System.IO.File.Delete(path))))
                        LoggerFactory.ErrorLog.To(x => x.Warn("硬件配置版本[" + hd.ExeFilePath + "]删除成功！"));
                });

            // For CspItems, BatOrExePath, DataPath and ExeFilePath are each cleared of old folders
            // and old files in six nested steps, and one warning is logged after all of them.
            hdLogInfo.CspItems.Where(x => string.Equals(x.Wjghsj, wjghsj)).ForEach(
                hd =>
                {
                    using (hd.Open(p =>
                                   Directory.GetDirectories(Path.GetFullPath(p.BatOrExePath), "*.*",
                                                            SearchOption.TopDirectoryOnly)
                                            .Where(
                                                x =>
                                                Directory.Exists(x) &&
                                                Directory.GetLastWriteTime(x) < updateDate)
                                            .ForEach(
                                                path =>
                                                Directory.Delete(path, true))))
                    using (hd.Open(p =>
                                   Directory.GetFiles(Path.GetFullPath(p.BatOrExePath), "*",
                                                      SearchOption.TopDirectoryOnly)
                                            .Where(
                                                x =>
                                                System.IO.File.Exists(x) &&
                                                System.IO.File.GetLastWriteTime(x) < updateDate)
                                            .ForEach(
                                                path =>
                                                File.Delete(path))))
                    using (hd.Open(p =>
                                   Directory.GetFileSystemEntries(Path.GetFullPath(p.DataPath))
                                            .Where(x => Directory.Exists(x) && Directory.GetLastWriteTime(x) < updateDate)
                                            .ForEach(path => Directory.Delete(path, true))))
                    using (hd.Open(p =>
                                   Directory.GetFiles(Path.GetFullPath(p.DataPath), "*", SearchOption.TopDirectoryOnly)
                                            .Where(
                                                x =>
                                                System.IO.File.Exists(x) &&
                                                System.IO.File.GetLastWriteTime(x) < updateDate)
                                            .ForEach(
                                                path =>
                                                System.IO.File.Delete(path))))
                    using (hd.Open(p =>
                                   Directory.GetFileSystemEntries(Path.GetFullPath(p.ExeFilePath))
                                            .Where(x => Directory.Exists(x) && Directory.GetLastWriteTime(x) < updateDate)
                                            .ForEach(path => Directory.Delete(path, true))))
                    using (hd.Open(p =>
                                   Directory.GetFiles(Path.GetFullPath(p.ExeFilePath), "*", SearchOption.TopDirectoryOnly)
                                            .Where(
                                                x =>
                                                System.IO.File.Exists(x) &&
                                                System.IO.File.GetLastWriteTime(x) < updateDate)
                                            .ForEach(
                                                path =>
                                                System.IO.File.Delete(path))))
                        LoggerFactory.ErrorLog.To(x => x.Warn("硬件版本[" + hd.BatOrExePath + "]删除成功！"));
                });

            // For software items only the Exe folder is cleared, with the same date filter, and
            // each step is logged separately.
            hdLogInfo.SoftWareItems.Where(x => string.Equals(x.Wjghsj, wjghsj)).ForEach(
                hd =>
                {
                    using (hd.Open(p =>
                                   Directory.GetDirectories(Path.GetFullPath(p.Exe), "*.*", SearchOption.TopDirectoryOnly)
                                            .Where(
                                                x =>
                                                Directory.Exists(x) &&
                                                Directory.GetLastWriteTime(x) < updateDate)
                                            .ForEach(
                                                path =>
                                                Directory.Delete(path, true))))
                        LoggerFactory.ErrorLog.To(x => x.Warn("硬件版本[" + hd.Exe + "]删除成功！"));
                    using (hd.Open(p =>
                                   Directory.GetFiles(Path.GetFullPath(p.Exe), "*", SearchOption.TopDirectoryOnly)
                                            .Where(
                                                x =>
                                                System.IO.File.Exists(x) &&
                                                System.IO.File.GetLastWriteTime(x) < updateDate)
                                            .ForEach(
                                                path =>
                                                File.Delete(path))))
                        LoggerFactory.ErrorLog.To(x => x.Warn("硬件版本[" + hd.Exe + "]删除成功！"));
                    using (hd.Open(p =>
                                   Directory.GetFileSystemEntries(Path.GetFullPath(p.Exe))
                                            .Where(x => Directory.Exists(x) && Directory.GetLastWriteTime(x) < updateDate)
                                            .ForEach(path => Directory.Delete(path, true))))
                        LoggerFactory.ErrorLog.To(x => x.Warn("小工具版本[" + hd.Exe + "]删除成功！"));
                    using (hd.Open(p =>
                                   Directory.GetFiles(Path.GetFullPath(p.Exe), "*", SearchOption.TopDirectoryOnly)
                                            .Where(
                                                x =>
                                                System.IO.File.Exists(x) &&
                                                System.IO.File.GetLastWriteTime(x) < updateDate)
                                            .ForEach(
                                                path =>
                                                File.Delete(path))))
                        LoggerFactory.ErrorLog.To(x => x.Warn("硬件版本[" + hd.Exe + "]删除成功！"));
                });
        }
    }

    [Cmd("工程.验工计价")]
    class 验工计价 : DocumentWorkspaceAction
    {
        /// <summary>
        /// This needs the tool's install folder from the registry and a running RaldaZaGljBb.exe.
        /// It closes any running RaldaZaYgjj before starting it again with the project.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // The location comes from the Path value under the current user's registry key, cut
            // before its first ".exe". An empty result or a failed version check shows a message,
            // opens the download page and returns null.
            var gljDir = GetInstallLocation();
            if (string.IsNullOrEmpty(gljDir) || !CheckExistingAndVer(gljDir))
            {
                CxMsg.Info("晨曦工程计价系统2015尚未安装或其版本过低，1秒将会自动为您跳转至晨曦工程计价系统2015的安装及下载界面，请您检查下载安装后再启动验工计价软件。");
                RaldaZa.Framework.Core.Utility2.OpenUrl(null, "http://download.example/view/download.aspx");
                return null;
            }
            //检查是否安装了工料机
            var hashtable = new Hashtable();
            // The query is given an empty hashtable. The process names it returns are compared
            // case-insensitively, and the command stops unless the required host process is
            // already running.
            ArrayList arrlstReturnValue = PelmelinUtils.QueryWMI("Win32_Process", hashtable);
            var flag = false;
            foreach (Hashtable item in arrlstReturnValue)
            {
                if (String.Equals(item["Name"].ToString(), "RaldaZaGljBb.exe", StringComparison.CurrentCultureIgnoreCase))
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                Show("请先打开工料机主程序，然后重启验工计价");
                return null;
            }

            //关闭进程
            ArrayList arrlstReturnValue1 = PelmelinUtils.QueryWMI("Win32_Process", hashtable);
            // When the tool is found running, every process with that name is killed.
            // GetProcessesByName takes the name without ".exe".
            foreach (Hashtable item in arrlstReturnValue1)
            {
                if (String.Equals(item["Name"].ToString(), "RaldaZaYgjj.exe", StringComparison.CurrentCultureIgnoreCase))
                {
                    Process.GetProcessesByName("RaldaZaYgjj").ToList().ForEach(x => x.Kill());
                    break;
                }
            }


            var filePath = CurrentWorkspace.CurrentProject.FilePath;
            var msRev = CxIo.GetMemoryFromFile(filePath);

            return new WorkspaceHistoryMemento(workspace, () =>
            {
                File.WriteAllBytes(filePath, msRev);
                using (new CxIo(filePath))
                {
                    Process.Start(System.IO.Path.Combine(gljDir, "RaldaZaYgjj.exe"), $@"MergeEx ""{gljDir}"" SG{(_launchPassedParameter == null ? "" : $" /M YGVARY/{Path.GetFileName(filePath)}/{_launchPassedParameter}" )}");
                    // Temporary files and history are cleared while the CxIo scope over the
                    // project file is still open, right after the tool is started.
                    CxIo.DelTempFilesInFolder(filePath);
                    CxIo.ClearHistory();
                }
            });
        }

        private static String GetInstallLocation()
        {
            return GetInstallLocationFromRegistryKey();
        }

        private static Boolean CheckExistingAndVer(String path)
        {
            // Returns false when the tool's executable is missing. Otherwise the first
            // dot-separated part of its ProductVersion must be greater than 2016: "2017.1.0"
            // passes and "2016.5" fails. A non-numeric first part makes Convert.ToInt32 throw
            // FormatException.
            String strMedmgrloc = Path.Combine(path, "RaldaZaYgjj.exe");
            if (!System.IO.File.Exists(strMedmgrloc))
                return false;
            FileVersionInfo fieviMedmgrold = FileVersionInfo.GetVersionInfo(strMedmgrloc);
            var val = fieviMedmgrold.ProductVersion.Split(new[] { '.' });
            var ver = (Convert.ToInt32(val[0]) > 2016);
            return System.IO.File.Exists(strMedmgrloc) && ver;
        }

        private static String GetInstallLocationFromRegistryKey()
        {
            // OpenSubKey returns null when the key is absent, and the method then returns null,
            // which the caller reports as not installed.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Software\Vb and VBA Program Settings\ygyq\ygsoft\Value");

            return (rk == null) ? null : ExtractExecutablePath((string)rk.GetValue("Path"));
        }

        public static String ExtractExecutablePath(String commandLine)
        {
            // IndexOf(".exe") is case-sensitive, so ".EXE" is not found and the text is returned
            // unchanged. For example, "C:\Tools\App.exe -x" becomes "C:\Tools\App", which the
            // caller then combines with the tool's file name as a folder.
            int exeIndex = commandLine.IndexOf(".exe");

            return (exeIndex >= 0) ? commandLine.Substring(0, exeIndex) : commandLine;
        }

        /// <summary>
        /// The parameter the program was started with for the tool (none: the tool opens alone).
        /// </summary>
        private string _launchPassedParameter;
    }

    [Cmd("工程.工程信息报告")]
    class 工程信息报告 : DocumentWorkspaceAction
    {

        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var cur = workspace.CurrentProject.Dwgc;
            // A project without a unit project has no amounts to report.
            if (cur == null)
            {
                Show("工程中没有单位工程。");
                return null;
            }
            // The sum for "2" is used, and GetExpenseSum() is handed to IsZero as the alternative
            // value.
            var jeItem = cur.GetExpenseSum("2").IsZero(p => cur.GetExpenseSum());//u金额
            // The bill items' investment amounts (Tzje) come only with a project file that carries them.
            var tzje = cur.GetMjzqd().XmItems.Sum(p => p.DecTryGetValue("Tzje", 0));
            // Missing Tzje values count as 0 through DecTryGetValue. A total of 0 stops the report
            // before the division that follows.
            if (tzje == 0)
            {
                Show("工程的清单没有投资金额（Tzje），无法生成工程信息报告。");
                return null;
            }
            // The ratio of the expense sum to the investment total is passed through ToStr(2); for
            // example, 1500 over 1000 gives 1.5 before formatting.
            var yl =  (jeItem/ tzje).ToStr(2);

            var gérnéFileName = Path.Combine(CurrentWorkspace.Current.CurrentProject.DzzbPath[1].ToString(), "HB.dzzb");
            // Any HB.dzzb left there is deleted before a new report is produced.
            if (File.Exists(gérnéFileName))
            {
                File.Delete(gérnéFileName);
            }

            String strDrivePath = CxUtils.ProjectChgFilePath;
            // CreateDirectory also creates missing parent folders. The drive path joins
            // strDrivePath and "Dzzb" by plain concatenation, so ProjectChgFilePath needs its own
            // trailing separator.
            if (!Directory.Exists(strDrivePath))
            {
                Directory.CreateDirectory(strDrivePath);
            }
            WorkSpaces.DwgcWorkSpace.CurrentProject.Drive = new DriveType(strDrivePath + "Dzzb");

            string filePath =  WorkSpaces.DwgcWorkSpace.CurrentProject.Drive.FilePath;
            string fileName = CurrentWorkspace.Current.CurrentProject.FileName;
            // The path, file name and login message are JSON-serialized before being placed in the
            // format string; yl is inserted as text.
            var tib = string.Format("{0}预算书ip{1}日期p{2}Drawing{3}file1", Path.GetFullPath(filePath).Json(), fileName.Json(), yl, workspace.WorkspaceRuntimeProperties.GetString("_XSLoginMsg_", string.Empty).Json());
            var file = Path.Combine(strDrivePath, "report-daily-data-batch.jqp");
            // ReadAllBytes throws FileNotFoundException when the batch file is missing from the
            // change folder; nothing has been generated yet at that point.
            var newmsRev = File.ReadAllBytes(file);

            new DataProcessor().ExcuteSql(tib, newmsRev,save: new ProgressBarHandle(workspace).Save);
            Show("工程信息报告已生成：" + filePath);
            return null;
        }
    }

    [Cmd("工程.检查投标硬件信息")]
    class 检查投标硬件信息 : DocumentWorkspaceAction
    {
        /// <summary>
        /// Reads every file in the "投标硬件信息" folder under DzzbPath and sorts each decrypted one into
        /// a CspItem or HdItem list. The resulting HdLogInfo is stored under "SjPwsj", and
        /// "IsHasTbhardwareInfo" is set so the command runs only once per workspace.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // Without the supp-info script the command ends before touching the folder.
            var suppInfo = new FileInfo(CxUtils.QdBinSuppInfoJs);
            if (suppInfo.Exists == false)
            {
                CxMsg.Info("全国清单不支持地区");
                return null;
            }
            if (workspace.WorkspaceRuntimeProperties.GetBool("IsHasTbhardwareInfo"))
            {
                CxMsg.Info("投标硬件信息已导入,请勿重新点击该按钮");
                return null;
            }
            var dirStr = Path.Combine(CurrentWorkspace.CurrentProject.DzzbPath, "投标硬件信息");
            // A missing or empty folder ends the command before any decryption.
            if (Directory.Exists(dirStr) == false || Directory.GetFiles(dirStr).Length == 0)
            {
                CxMsg.Info("电子招标文件祥置下，没找到投标提供文件");
                return null;
            }
            var cspItems = new List<CspItem>();
            var hdItems = new List<HdItem>();
            foreach (var file in Directory.GetFiles(dirStr))
            {
                object info;
                // Files that fail TryDecrypForDzzb are skipped silently, and the remaining files
                // are still read.
                if (SecurityUtils.TryDecrypForDzzb(file, out info) == false)
                {
                    continue;
                }
                var bidderInfoTemplate = Path.Combine(CurrentWorkspace.CurrentProject.FilePath, "硬件信息模板.txt");
                // The template is read again for every decrypted file. Because DictInfo is keyed
                // by SIdKey, repeated reads overwrite the same entries instead of adding
                // duplicates.
                if (File.Exists(bidderInfoTemplate))
                {
                    // Matches self-closing line elements with Name before Content. Group 1 becomes
                    // ProjName and group 2 becomes SIdKey, for example <line Name="A" Content="B"
                    // /> gives "A" and "B". Elements with the attributes in the other order do not
                    // match.
                    var pattern = @"<line Name=""([^""]*)"" Content=""([^""]*)""[^>]*\/>";
                    Regex regex = new Regex(pattern);

                    var content = File.ReadAllText(bidderInfoTemplate);
                    MatchCollection matches = regex.Matches(content);

                    foreach (Match match in matches)
                    {
                        CareProgrammeEditInfo excelInfo = new CareProgrammeEditInfo();
                        excelInfo.ProjName = match.Groups[1].Value;
                        excelInfo.SIdKey = match.Groups[2].Value;
                        CurrentWorkspace.CurrentProject.Dwgc.DictInfo[excelInfo.SIdKey] = excelInfo;
                    }
                    workspace.WorkspaceRuntimeProperties["CareProgrammeEditInfo"] = CurrentWorkspace.CurrentProject.Dwgc.DictInfo;
                }
                // Decrypted objects that are neither CspItem nor HdItem are ignored.
                var info_csp = info as CspItem;
                if (info_csp != null)
                {
                    cspItems.Add(info_csp);
                    continue;
                }
                var info_hd = info as HdItem;
                if (info_hd != null)
                {
                    hdItems.Add(info_hd);
                    continue;
                }
                
            }

            var hdLogInfo = new HdLogInfo();
            // An empty software array is passed, so only the decrypted CspItem and HdItem lists
            // fill the log.
            hardwareConfigService.SetHardwareInfo(new SoftWareItem[0], cspItems.ToArray(), hdItems.ToArray(), hdLogInfo);
            workspace.WorkspaceRuntimeProperties["SjPwsj"] = hdLogInfo;
            workspace.WorkspaceRuntimeProperties["IsHasTbhardwareInfo"] = true;
            return null;
        }

        private readonly HardwareConfigService hardwareConfigService = new HardwareConfigService();
    }

    [Cmd("工程.重置指标模板编码")]
    class 重置指标模板编码 : DocumentWorkspaceAction
    {
        /// <summary>
        /// Collects all index codes into one XmItem "0" and compares the first division's template
        /// string with the catalog properties. When they differ, it rebuilds the properties and fee
        /// table. In every case it then rebuilds each division's ZbmMbCollection and Sfgbzj. It
        /// always returns null.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            var curCatalog = CurrentWorkspace.Current.CurrentProject.Dwgc;
            // A project without a unit project has no index template to reset.
            if (curCatalog == null)
            {
                Show("工程中没有单位工程。");
                return null;
            }

            var zbm = new XmItem("0");
            curCatalog.ZbmCollection.Values.ForEach(p => zbm.Add(p, true));
            zbm.MeaningCollection = new Dictionary<string, string>();
            zbm.TzbItemCollection.Clear();
            // Each template line is the Zbm followed by "0" and then "1" when Mbstate is false or
            // "0" when it is true; for example, Zbm "A1" with Mbstate false gives "A101". The
            // lines are joined by new lines, passed through ToCxZipEncrypt2, and only the first
            // division is used.
            var flyss = curCatalog.Division.Select(p => string.Join(Environment.NewLine, p.Value.ZbmMbCollection.Select(x => x.Zbm + "0" + ((x.Mbstate == false) ? "1" : "0")))).Select(CxUtils.ToCxZipEncrypt2).Take(1).ToArray();
            // With no divisions, flyss is empty and All returns true, so the rebuild is skipped
            // and only the per-division reset runs.
            var str_flyss = flyss.All(x => curCatalog.GetAllCatalogProp().All(p => x[p.Key].Json() == p.Value.Json()));
            CxInfo("指标模板是否已被修改:" + str_flyss);
            if (!str_flyss)
            {
                // A copy of every property item is taken, so the delegate run next works on copies
                // while XmPropItem still points at the live items.
                var retGcProp = CurrentWorkspace.CurrentProject.Dwgc.AllGcPropItemCollection.Select(p => new GcPropValueItem
                {
                    CsParam = p.Value.CsParam,
                    CsType = p.Value.CsType,
                    DefaultValue = p.Value.DefaultValue,
                    XmPropItem = p.Value,
                    Value = p.Value.Value
                }).ToList();

                // The stopwatch is reset between three phases, construction, rebuild and fee-table
                // update, and each phase is logged on its own.
                var sw = new Stopwatch();

                sw.Start();
                // When ConstrTmp does not return an Action<XmItem, List<GcPropValueItem>>, the
                // delegate is skipped and retGcProp stays as copied.
                var xx = ConstrTmp("zbsz-zbxx", curCatalog, zbm, retGcProp) as Action<XmItem, List<GcPropValueItem>>;
                if (xx != null)
                    xx(zbm, retGcProp);
                sw.Stop();
                CxInfo("构造总消耗" + sw.Elapsed);
                sw.Reset();
                sw.Start();
                // A second copy is taken after the delegate may have changed retGcProp, and these
                // values feed the CsId-keyed map.
                var retGcProp1 = retGcProp.Select(p => new GcPropValueItem
                {
                    CsParam = p.CsParam,
                    CsType = p.CsType,
                    DefaultValue = p.DefaultValue,
                    XmPropItem = p.XmPropItem,
                    Value = p.Value
                }).ToList();


                var tmppretGcProp = new Dictionary<int, GcPropValueItem>();
                var flTable1 = CxWncfIO.GetMemory(curCatalog.Fl.YhfyList.Where(x => x.MO["Qf"] == "2" && !(x is XhItem)).ToList(), @"\", "-", true).Jsonj<HtableValue.HtableItem>();
                CurrentWorkspace.CurrentProject.Dwgc.SetGcPropCollectionValue(true, true);

                // As in 集中组价保存配置, CsId 1089 is keyed by AutoCalculatedQdGcz.
                tmppretGcProp.AddRange(retGcProp1.Select(kv => new KeyValuePair<int, GcPropValueItem>(kv.XmPropItem.CsId == 1089 ? ConfigRuleSwitchCtrlXmlElement.AutoCalculatedQdGcz : kv.XmPropItem.CsId, kv)), true);

                flTable1 = CurrentProject.Dwgc.AllGcPropItemCollection[ConfigRuleSwitchCtrlXmlElement.QdGcf].SelectValue.ToHtableItem();

                sw.Stop();
                CxInfo("递归耗时" + sw.Elapsed);
                sw.Reset();

                sw.Start();
                // The fee table is written back through SetValue and logged only when the new
                // table is null or its YhfyList value differs from the project's current one.
                if ((flTable1 != null) ? !Equals(flTable1.YhfyList.Value, CurrentProject.Dwgc.Fl.YhfyList.Value) : true)
                {
                    new JSInvoke().CurrentReport().Invoke(p => p.jjLog("计费文件改变", flTable1.Json() + "@@@@@@@@@@" + CurrentProject.Dwgc.Fl.YhfyList.Value.Json() + "@@@@@@@@@@@@" + CurrentProject.Dwgc.Catalogs.First(x => x.Sfyjcd)));
                    CurrentWorkspace.CurrentProject.Dwgc.SetValue(ConfigRuleSwitchCtrlXmlElement.QdGcf, tmppretGcProp.TryGet(ConfigRuleSwitchCtrlXmlElement.QdGcf), flTable1);
                }
                 CurrentWorkspace.CurrentProject.Dwgc.ReLoadGcPropAndFl();
                sw.Stop();
                CxInfo("实际耗时" + sw.Elapsed);
                sw.Reset();
            }
            // Mbstate is true when the division's Logo does not contain the code. This is a
            // substring test: with Logo "A1,B2", code "A1" gives false and "C3" gives true, and a
            // code "A" would also give false.
            curCatalog.Division.Each().Select(p =>
            {
                p.ZbmMbCollection.Clear();
                p.ZbmMbCollection.AddRange(CurrentWorkspace.CurrentProject.Dwgc.ZbmCollection.Select(x => new Dwgc.ZbmMoban { Zbm = x.Key, Mbstate = p.Logo.Contains(x.Key) == false }));
                return p;
            }).ForEach(closeFxgc =>
            {
                // Sfgbzj becomes "3" for a division with children and "0" otherwise. The log and
                // the assignment run only when this value changes.
                var flagStr = closeFxgc.GetChildren().Any() ? "3" : "0";
                if (flagStr != closeFxgc.Sfgbzj)
                {
                    new JSInvoke().CurrentReport().Invoke(p => p.jjLog("通过计价按钮打开了"+closeFxgc.Mc+"分部费率模板", "@@@@@分部:"+closeFxgc.FllbProp+ "@@@@分部命令-" + closeFxgc.FlfsProp + "@@@@子节点数-"+ closeFxgc.GetChildren().Count()));
                    closeFxgc.Sfgbzj = closeFxgc.GetChildren().Any() ? "3" : "0";
                    CxInfo(closeFxgc.ToString());
                    if (closeFxgc.Sfgbzj == "3")
                    {
                        CxUtils.ToCxZipEncrypt2(closeFxgc.Logo);
                        CxUtils.ToCxZipEncrypt2(closeFxgc.Logo2);
                    }
                }
            });
            return null;
        }

        /// <summary>
        /// Finds the "编辑" setting for the key and collects the nodes whose ExternalProperty.Id is
        /// an integer, each with its CsId and a Title that falls back to Banner and then Name.
        /// TmpUtil.FlueCac then builds the returned object from these.
        /// </summary>
        object ConstrTmp(string key, GcCatalog curCatalog, XmItem zbm, List<GcPropValueItem> retGcProp)
        {
            //producer 不用考虑编辑元素和逻辑依赖 其实是对label元素定义处理
            var edbj = curCatalog.GetSettings(key).FirstOrDefault(p => p.Name == "编辑");
            //编辑元素会依赖定义值和款来项选中值、构造出最终编辑状态
            var xmAttr = 0.GetChildren(() => new IdentityFunction().Call(0, g => g.XmRcjChkMsg(zbm.Json()), @"Id", @"Pid", @""),
                                       p => retGcProp.FirstOrDefault(k => k.CsId.ToStr().Equals(p.ExternalProperty.Id)))
                          .Where(p => p.ExternalProperty != null && p.ExternalProperty.Id.CxIsInt())
                          .Select(p => new { Id = p.Id, CsId = p.ExternalProperty.Id, Title = p.ExternalProperty.Title ?? (p.Banner ?? p.Name) })
                          .ToArray();
            //Action<XmItem,List<GcPropValueItem>> zbsz-zbxx控制的gcf
            //待匹配的[控制id]-[特效id]数组
            return TmpUtil.FlueCac(edbj, curCatalog, retGcProp, xmAttr);
        }
    }

    [Cmd("工程.项目审查")]
    class 项目审查 : DocumentWorkspaceAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // Everything below runs only when the token request in the wait dialog returns true.
            // Any other result returns null and skips the final log.
            var flag = new CheakServicee().WaitDialog(LocalizationRecourceManager.GetString("tipLoading", "提示"), () => SecurityService.GetToken(workspace));
            if (flag == true)
            {
                var cur = CurrentWorkspace.CurrentProject.Dwgc;
                #region 项目信息

                // The "PublicInfo" value, obtained through Remove<string>, decides cxdyfBz. That
                // label later sets the special item's Dj and the debug output.
                var jsSponsor = workspace.WorkspaceRuntimeProperties.Remove<string>("PublicInfo");
                var cxdyfBz = jsSponsor == CxUtils.公共信息.Czxm ? "澄新东耀" : "东耀工料机";

                // Information is looked up by name first and by Urlid second. For example, a
                // project without an entry named "建设单位" falls back to the entry whose Urlid is
                // "1089".
                var info = cur.工程信息.FirstOrDefault(p => p.Mc.Equals("建设单位")) ?? cur.工程信息.FirstOrDefault(x => x.Urlid.Equals("1089"));
                var info1 = cur.工程信息.FirstOrDefault(p => p.Mc.Equals("工程地点")) ?? cur.工程信息.FirstOrDefault(x => x.Urlid.Equals("1023"));


                if (info != null)
                    cur.建设单位 = info.Gcnr;
                if (info1 != null)
                    cur.工程地点 = info1.Gcnr;

                // Missing or empty values are only logged; the review still continues.
                if (info == null || string.IsNullOrEmpty(info.Gcnr))
                    CxInfo("建设单位为空");

                if (info1 == null || string.IsNullOrEmpty(info1.Gcnr))
                    CxInfo("工程地点为空");

                //是否需要替换服务器地址
                if (jsSponsor == CxUtils.公共信息.Wktbk)
                {
                    // Server entries are added to gcList before the XML file is checked, so they
                    // are added even when GLJConfig.xml does not exist.
                    cur.gcList.AddRange(CxUtils.公共信息.WktbkJsFwq.Select(p => XmValues.GcListItem.Create(p)));
                    var config = Path.Combine(CurrentWorkspace.CurrentProject.FilePath, "GLJConfig.xml");
                    if (File.Exists(config))
                    {
                        var xDocument = TmpUtil.XDocument();
                        var xmlElement = xDocument.Element("GLJCONFIG").Element("GLJCONFIGSERVERIP");
                        // The server address is written only when the GLJCONFIGSERVERIP element
                        // exists, and Item1 of UrlSplit is used as its value.
                        if(xmlElement!=null)
                            xmlElement.Value = CxUtils.公共信息.WktbkJsIp.UrlSplit().Item1;
                        xDocument.Save(config);
                    }
                }

                // Only the item with exactly this Bh and Sid "zjrcj" in the first top-level
                // division is affected; when it is absent, nothing changes.
                var specialItem = CurrentWorkspace.CurrentProject.Dwgc.Catalogs.First(p => p.Sfyjcd)
                                .XmItems.FirstOrDefault(p => p.Bh == "[0101040110010@1*2**5.3500]" && p.Sid == "zjrcj");
                if (specialItem != null)
                    specialItem.FxCalculation.JsfxForlua = "WTMGetYearRCJMoney";

                // The three exports run after the project information has been set, so they
                // include the updated fields.
                CrossSql.ExportGLJCSP1("glj.db", "guolvshuju");
                CrossSql.ExportGLJCJF1("glj.db", "jf");
                CrossSql.ExportSDF1();
                #endregion

                #region 品牌信息
                var brandInfo = new CareProgrammeEditInfo().SearchPickBrand(cur);
                // Two keys fill the window fields and their values; every other key is copied into
                // BrandInfo under the same name.
                foreach (var KeyValue in brandInfo)
                {
                    if (KeyValue.Key == "一般实管费及伸缩性调整")
                    {
                        cur.WindowSet = KeyValue.Value.Windows;
                        cur.WindowSetGCZ = KeyValue.Value.KeyValue;
                    }
                    else if (KeyValue.Key == "管理体系取费")
                    {
                        cur.WindowSet2 = KeyValue.Value.Windows;
                        cur.WindowSetGCZ2 = KeyValue.Value.KeyValue;
                    }
                    else cur.BrandInfo[KeyValue.Key] = KeyValue.Value;
                }
                #endregion

                #region 不同品牌软件试算会存在价格的区别处理
                var specialR = cur.Catalogs.First(p => p.Sfyjcd)
                                  .XmItems.FirstOrDefault(p => p.Bh == "[0101040110010@1*2**5.3500]" && p.Sid == "zjrcj");
                // The unit price depends only on cxdyfBz: "5.3500" for the first label and
                // "7.3500" otherwise.
                if (specialR != null)
                    specialR.SetValue("Dj", cxdyfBz == "澄新东耀"?"5.3500":"7.3500" );
                #endregion
                CX.Output.SetDebug(cxdyfBz == "东耀工料机");

                #region 钢筋排布图，购买深化图，钢筋系数计算书购买，审核+

                CX.Log("E_CXCOST_STATE" + workspace.WorkspaceRuntimeProperties.GetInt("E_CXCOST_STATE", -1));
                CXCOST_STATE = workspace.WorkspaceRuntimeProperties.GetInt("E_CXCOST_STATE", 0).Or(1);
                // Limit_3 is lowered to Limit_2 when info1 exists and the part of its Gcnr before
                // the first '_' is not "重庆市". For example, a Gcnr of "重庆市_渝中" keeps Limit_3.
                // Without info1 the state is kept as it is.
                CXCOST_STATE = new[]
                {
                    RaldaZa.QD2013.Model.CXCOST_STATE.Limit_2,
                    RaldaZa.QD2013.Model.CXCOST_STATE.Limit_3
                }.Contains(CXCOST_STATE) && info1 != null && (info1.Gcnr.Split('_').First() != "重庆市") ? RaldaZa.QD2013.Model.CXCOST_STATE.Limit_2 : CXCOST_STATE;
                CX.Log("CXCOST_STATE" + CXCOST_STATE);
                #endregion
                //审计工程暂估价处理
                var yzGjList = cur.费用项汇总.Where(x => x.MO("BH").Regex(@"^Z[ABC]\d{3}-\d{2}[A-Z]?\d?$"));
                // Rows whose BH matches the pattern, such as "ZA001-01" or "ZB123-45C6", update
                // their first child. YZ becomes TotalGS + TotalDZ, with missing values read as 0,
                // so 10 and 2.5 give 12.5. GJ is set to YZ and YCJG to TotalDZ. Each row needs at
                // least one child.
                yzGjList.ForEach(p =>
                                     {
                                         var de = p.ChildXmItem[0];
                                         de["YZ"] = (de["TotalGS"].Double(0) + de["TotalDZ"].Double(0)).ToSerialString(true);
                                         de["GJ"] = de["YZ"];
                                         de["YCJG"] = de["TotalDZ"];
                                         p.Songindex = 0;
                                         cur.Mo(de.Bh, de);
                                     });
                // All is used for its side effects: every lambda returns true, so no independent
                // item is skipped. SingleOrDefault throws if an item has more than one child. A
                // blank 名称 skips that cell; otherwise the name, grade and result are stored under
                // MinorKey plus "I", "X" and "Y".
                cur.Independents.All(bm => ((GL.CxTableValue)(bm.GetChildren().SingleOrDefault() as XmItem).Reference[3]).Rows
                    .Select(r => r.FirstOrDefault(_strFilename.Equals(bm.MinorKey))).Where(c => c != null)
                    .All(c =>
                    {
                        var 名称 = ((XmItem)c.Reference).GetChildValueByName(RowFlag("名称"));
                        if (string.IsNullOrWhiteSpace(名称))
                            return true;
                        cur.JSGS[bm.MinorKey + "I"] = 名称;
                        var 等级 = ((XmItem)c.Reference).GetChildValueByName(RowFlag("验收等级"));
                        cur.JSGS[bm.MinorKey + "X"] = 等级;
                        var 质量 = ((XmItem)c.Reference).GetChildValueByName(RowFlag("验收结果"));
                        cur.JSGS[bm.MinorKey + "Y"] = 质量;
                        return true;
                    })
                );
            }
            else return null;
            // Pending UI messages are processed before the timer is logged and the review memento
            // is built.
            Application.DoEvents();
            LoggerFactory.ErrorLog.Error(@"[review-service]" + CxUtils.GlobalTimer<企业指标>.GetWatch());
            return CxUtils.GetJjfxObject().ToHistoryMemento(workspace);
        }

        /// <summary>
        /// The cost state the review runs in.
        /// </summary>
        private RaldaZa.QD2013.Model.CXCOST_STATE CXCOST_STATE { get; set; }

        /// <summary>
        /// The name of the row value of the flag given (the flag itself).
        /// </summary>
        private static string RowFlag(string name)
        {
            return name;
        }

        /// <summary>
        /// The name of the project file (without its extension) the independent items are keyed by.
        /// </summary>
        private string _strFilename
        {
            // Returns "" when there is no project or no file name, because
            // GetFileNameWithoutExtension("") returns ""; for example, "C:\p\demo.qdg" gives
            // "demo".
            get { return CurrentProject == null ? "" : Path.GetFileNameWithoutExtension(CurrentProject.FileName ?? ""); }
        }
    }
}
