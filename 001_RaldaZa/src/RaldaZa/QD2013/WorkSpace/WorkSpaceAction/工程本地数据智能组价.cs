/*
 * Runs the 工程本地智能组价 command, which matches bill items against local project data and applies the
 * matches. PerformAction loads settings from cache/localcomposition.ini, falling back to defaults,
 * and shows LocalSmartCompositionForm. OK runs DoQdZj without searching; Ignore and Yes run it
 * with searching, and OK and Ignore first call SetPreSaveReporistory. In one wait dialog, DoQdZj
 * searches each target bill item in parallel (GetSearchByLocal/DoSearch), applies hits in
 * DoApplyData, regenerates rations in DoReGenQdZhdj and runs the sum calculation. The workspace
 * field must be set first (PerformAction and AutoApplyRations do so), and FilledMemento turns what
 * was filled into one undo step.
 */
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.WinForm.WaitForm;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.Interface;
using RaldaZa.QD2013.WorkSpace.Forms;
using RaldaZa.QD2013.QDBusiness.工程历史数据查询;
using QdInfo = RaldaZa.QD2013.QDBusiness.工程历史数据查询.QdInfo;
using RaldaZa.QD2013.QDCommon.Interface;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.WorkSpaceAction
{
    /// <summary>
    /// 工程历史数据智能组价
    /// </summary>
    [DisableAutoCalc]
    [DisableAutoSave]
    [Cmd("工程.工程本地智能组价")]
    public class 工程本地数据智能组价 : DocumentWorkspaceAction, IGcDataSearchModelAction
    {
        /// <summary>
        /// Created once per action instance and reset after each run of DoQdZj.
        /// </summary>
        private GcDataSearchModel searchModel;

        /// <summary>
        /// Set by PerformAction and AutoApplyRations and read by every method below; Config relies
        /// on the value left by an earlier call.
        /// </summary>
        private IDocumentWorkspace workspace;

        private bool _isTestOrBuildIdx = true;

        /// <summary>
        /// 工程本地数据智能组价
        /// </summary>
        public 工程本地数据智能组价()
        {
            searchModel = new GcDataSearchModel();
        }

        public LocalCompositionParams GetParams()
        {
            // An empty or missing ini yields default params.
            var prefixContent = FileUtil.ReadFileAllText(CommonUtil.EpApp.ExecutablePath("cache/localcomposition.ini"));

            if (string.IsNullOrEmpty(prefixContent))
                return new LocalCompositionParams();

            // A file that does not deserialize also yields defaults instead of an error.
            var model = (LocalCompositionParams)ClassJsonUtil.TryDeserializeObject(prefixContent, typeof(LocalCompositionParams));

            if (model == null)
                return new LocalCompositionParams();

            var valiteState = CommonUtil.QdLibVersionCache(model.ApplyRange.IsDb, () => model.ValiteStaticLibParams.CheckLibVersion(model.UsePreQd));

            var isNew = model.NewContent();

            // IsDb is replaced by whatever NewContent reports, whatever the file held.
            model.ApplyRange.IsDb = isNew;

            //完全匹配
            CommonUtil.QdLibVersionCache(true, () => model.ValiteStaticLibParams.CheckLibVersion(model.UsePreQd));

            //前缀匹配
            CommonUtil.QdLibVersionCache(false, () => model.ValiteStaticLibParams.CheckLibVersion(model.UsePreQd));

            model.SetPreSaveReporistory();

            return model;
        }
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            this.workspace = workspace;

            var prefixContent = FileUtil.ReadFileAllText(CommonUtil.EpApp.ExecutablePath("cache/localcomposition.ini"));

            // With no saved settings, default params are also put on the workspace under the tag
            // "localcomposition.ini:".
            if (string.IsNullOrEmpty(prefixContent))
            {
                workspace.SetTagThrityValue("localcomposition.ini:", new LocalCompositionParams());
            }

            LocalCompositionParams model = string.IsNullOrEmpty(prefixContent) ? null : (LocalCompositionParams)ClassJsonUtil.TryDeserializeObject(prefixContent, typeof(LocalCompositionParams));

            if (model == null)
                model = new LocalCompositionParams();

            // The form is created under the library-version mode that matches the saved IsDb
            // setting.
            var frm = CommonUtil.QdLibVersionCache(model.ApplyRange.IsDb, () => new LocalSmartCompositionForm(workspace?.Document, this));

            DialogResult dr;

            // The finally block reruns both version checks and restores the db version state even
            // when the dialog or Take throws.
            try
            {
                dr = frm.ShowDialog();
                // The window's choices (its part of the project, its bill range) go into the settings.
                if (dr != DialogResult.Cancel)
                    model.Take(frm.GetParams(), workspace);
            }
            finally
            {
                CommonUtil.QdLibVersionCache(true, () => model.ValiteStaticLibParams.CheckLibVersion(model.UsePreQd));
                // 应用恢复
                CommonUtil.QdLibVersionSetDb(true);

                CommonUtil.QdLibVersionCache(false, () => model.ValiteStaticLibParams.CheckLibVersion(model.UsePreQd));

            }

            // OK applies without searching. Ignore and Yes search each item (isTestOrBuildIdx
            // true), and only Ignore also calls SetPreSaveReporistory. Any other result, such as
            // Cancel, runs nothing.
            if (dr == DialogResult.OK)
            {
                model.SetPreSaveReporistory();
                DoQdZj(model, false);
            }
            else if (dr == DialogResult.Ignore)
            {
                model.SetPreSaveReporistory();
                DoQdZj(model, true);
            }
            else if (dr == DialogResult.Yes)
            {
                DoQdZj(model, true);
            }

            // Called on every result; after a cancel there is normally nothing filled, so it
            // returns null.
            return FilledMemento(workspace);
        }

        /// <summary>
        /// The rations put in are one step to undo: they are taken out again and the project calculated.
        /// </summary>
        private static IHistoryMemento FilledMemento(IDocumentWorkspace workspace)
        {
            // A run that filled nothing returns null, so it adds no undo step.
            var filled = workspace.TakeLocalCompositionFilled();
            if (filled.Count > 0)
                return new WorkspaceHistoryMemento(workspace, () =>
                {
                    foreach (var f in filled)
                        f.Item1.XmItems.Remove(f.Item2);
                    workspace.Calcer.CalcProject(true);
                });

            return null;
        }

        private void DoQdZj(LocalCompositionParams localCompositionParams, bool isTestOrBuildIdx)
        {
            _isTestOrBuildIdx = isTestOrBuildIdx;

            var xms = workspace.Document;
            // All bill limit prices are deleted before the new run.
            xms.DeleteAllQdLimitPrice();
            
            localCompositionParams.ApplyRange.IsAjax = true;

            // The ids of the project's 分项 are used by the Project range filter below.
            var allFxList = CommonUtil.GetXmFx(workspace, true).Select(t => t.FxId).ToList();
            var totalXmItem = new List<XmItem>();
            var xmItem = workspace.Document;

            // Everything below runs in one wait dialog, and its changer w carries progress and
            // cancellation.
            RaldazaWaitDialog.Show((IWaitDialogChanger w) =>
            {
                CommonUtil.ComponentEntry(w);

                if (localCompositionParams.ApplyRange.IsFixed)
                {
                    // Each guide becomes a tuple of (fx id, path index, kind). 小节, 单位工程, 专业, 文件夹
                    // and 工程 collect every bill item under the path, while 分项, 分部工程, 清单 and 返回 go
                    // through GetItemsWithParent.
                    var _checkedFxs = localCompositionParams.ApplyRange.SearchScopeGuides.Select(y =>
                    {
                        if (y.Tp == GCHelper.SearchScopeGuide.SearchType.分项 || y.Tp == GCHelper.SearchScopeGuide.SearchType.分部工程)
                            return Tuple.Create(y.TargetFx.Id, y.Pth, XmItemKind.Qingdan);

                        else if (y.Tp == GCHelper.SearchScopeGuide.SearchType.小节)
                            return Tuple.Create(y.TargetFx.Id, y.Pth, XmItemKind.Project);

                        else if (y.Tp == GCHelper.SearchScopeGuide.SearchType.单位工程 || y.Tp == GCHelper.SearchScopeGuide.SearchType.专业 || y.Tp == GCHelper.SearchScopeGuide.SearchType.文件夹)
                            return Tuple.Create(y.TargetFx.Id, y.Pth, XmItemKind.Project);

                        else if (y.Tp == GCHelper.SearchScopeGuide.SearchType.工程)
                            return Tuple.Create(y.TargetFx.Id, y.Pth, XmItemKind.Project);

                        else if (y.Tp == GCHelper.SearchScopeGuide.SearchType.清单)
                            return Tuple.Create(y.TargetFx.Id, y.Pth, XmItemKind.Qingdan);

                        else if (y.Tp == GCHelper.SearchScopeGuide.SearchType.返回)
                            return Tuple.Create(y.TargetFx.Id, y.Pth, XmItemKind.Qingdan);
                        // Any other guide type gives null.
                        return null;
                    }).ToList();

                    foreach (var item in _checkedFxs)
                    {
                        // A path index of -1 falls back to the fx id's index. Project entries
                        // gather every bill item below that index, and the rest take
                        // GetItemsWithParent.
                        totalXmItem.AddRange(item.Item3 == XmItemKind.Project ?
                            xms.GetAllRange(new Filter<IXmItem>(headIndex: item.Item2 == -1 ? EpXmItems.IdIndex(item.Item1) : item.Item2), t => t.ItemKind == XmItemKind.Qingdan) :
                            xms.GetItemsWithParent(item.Item2 == -1 ? EpXmItems.IdIndex(item.Item1) : item.Item2));
                    }
                }
                else
                {
                    // Without a fixed range, the first child whose GetNodeParentItem returns null
                    // supplies the list; if none does, the list stays empty.
                    foreach (XmItem child in xmItem.Children)
                    {
                        int itemValue3 = child.IndexOfAllParentItems();
                        if (xmItem.GetNodeParentItem(itemValue3, out var val) == null)
                        {
                            totalXmItem = val.GetItemsWithParent();
                            break;
                        }
                    }
                }

                totalXmItem = totalXmItem.Where(t =>
                {
                    // Under a fixed range, build-parent items are excluded, as are items with
                    // neither Tag nor Id or without an fx container.
                    if (localCompositionParams.ApplyRange.IsFixed && t.IsBuildParentItem()) return false;

                    if (t.Tag == null && t.Id == null) return false;

                    var fxContainerId = t.FxContainerId();

                    if (fxContainerId == null)
                        return false;

                    var canCopy = localCompositionParams.ApplyRange.Qdfw;

                    // Qdfw Qingdan keeps bill items; Project keeps bill items whose container is
                    // one of the project's 分项; any other value keeps everything.
                    if (!(canCopy switch
                    {
                        XmItemKind.Qingdan => t.ItemKind == XmItemKind.Qingdan,

                        XmItemKind.Project => t.ItemKind == XmItemKind.Qingdan
                        && allFxList.Contains(fxContainerId.Value),

                        _ => true
                    }))
                        return false;

                    return true;
                }).ToList();

                // With the appendix attribute on, items whose id has no appendix are removed
                // through RemoveChenXsetItem.
                if (xms.CheckAppendixAttribute())
                {
                    var appendix = xms.KvData.GetAppendixInfo();
                    foreach (var item in totalXmItem)
                    {
                        if (!appendix.GetAppendix(item.Id, out int operation))
                            CommonUtil.RemoveChenXsetItem(xms, item);
                    }
                }

                xms.MarkDirty();

                xms.ExecUpdate();

                xms.FxLimPrice = null;

                var applyTarget = localCompositionParams.ApplyRange.WriteToGcdata2(() => GetTargetCatalog(localCompositionParams.ApplyRange));

                // The items actually priced come from the apply range's path type, not from the
                // list filtered above.
                var applyTargetItems = GetTargetList(localCompositionParams.ApplyRange, localCompositionParams.DataFilter.IsMatchAllQd);

                string zjInfoMsg = null;

                DoGetQdZj(localCompositionParams, CommonUtil.DwZyClSbFinderCache, isTestOrBuildIdx, applyTargetItems, ref zjInfoMsg, w);

                // Cancelling skips error display, regeneration, sums and saving; data already
                // applied stays.
                if (w.UserCanceled)
                {
                    return;
                }

                // Only the last failure message reported during applying is shown.
                if (!string.IsNullOrEmpty(zjInfoMsg))
                    WaitDialogForm.ShowError(zjInfoMsg);

                RaldaZa.QD2013.WorkSpace.WorkSpaceAction.CommonUtil.GldLoopNewBc_Item(workspace);

                DoReGenQdZhdj(applyTargetItems, localCompositionParams, w, localCompositionParams.CheckedJyCalc, localCompositionParams.CheckedYbCalc);

                if (searchModel != null)
                {
                    searchModel.Reset();
                }
                CommonUtil.BatchSetOriginalData(workspace.Document, CommonUtil.BatchType.组价);
                CommonUtil.SetProjFileInfo(workspace, workspace.Document.FileName, out string relativeFilePath);

                CommonUtil.RunInWaitDialog(() => CommonUtil.EstimatePriceCalc(workspace));

                // Taken before the sum calculation, so the logged time covers it and the final
                // invisible step.
                DateTime lp = DateTime.Now;

                CommonUtil.RunSumCalc(workspace, handler: SumCalcProcess);

                RaldazaWaitDialog.ShowWaitInvisiable(wt =>
                {
                    CommonUtil.ComponentEntry(wt);
                    // IsDb turns on the db limit-price state; otherwise the regeneration
                    // write-back record cache is cleared.
                    if (localCompositionParams.ApplyRange.IsDb)
                    {
                        xms.OpenDbLimitPriceState = true;
                    }
                    else
                    {
                        // 清空重生成回写记录缓存
                        xms.CopyDataReadedRecords = null;
                    }
                });

                Integrat.WriteLog("本地智能组价", "用时", (DateTime.Now - lp).TotalSeconds.ToString());
            }, 1);
        }

        /// <summary>
        /// Runs on four threads. When isTestOrBuildIdx is false no search is made and each item
        /// maps to QdInfo.Default. The Interlocked counter feeds progress: the 3rd of 12 done shows
        /// "正在查询 25". ToDictionary throws if an item appears twice.
        /// </summary>
        private IDictionary<XmItem, QdInfo> GetSearchByLocal(IEnumerable<XmItem> targetList, bool isTestOrBuildIdx,bool exactSearch=false,
            IWaitDialogChanger w=null)
        {
            int curIdx = 0, max = targetList.Count();

            return targetList
                .AsParallel()
                .WithDegreeOfParallelism(4)
                .Select(qd =>
                {
                    var info = isTestOrBuildIdx ?
                    DoSearch(qd, isTestOrBuildIdx, exactSearch) :
                    QdInfo.Default;

                    var idx = Interlocked.Increment(ref curIdx);
                    if (w != null)
                        w.ProgressChanged($"正在查询 {idx * 100 / max}", idx * 100 / max);

                    return Tuple.Create(qd, info);
                })
                .ToDictionary(x => x.Item1, x => x.Item2);
        }

        private int DoGetQdZj(LocalCompositionParams localCompositionParams,
                DwZyClSbFinderCache dwZyClSbFinderCache, bool isTestOrBuildIdx,List<XmItem> targetList
            , ref string zjInfoMsg, IWaitDialogChanger w = null)
        {
            // 组价出错的清单项
            string failMsg = null;

            // Drives the shared wait window: value is half of LeftProcessPercent and the bar is
            // drawn at 50 minus it. LeftProcessPercent 40 gives value 20, bar 30 and text "正在查询
            // 20"; the text stops from value 50 on.
            Action<object, WaitWindowEventArgs> action = (sender, args) =>
            {
                args.HaveProcessValue = true;
                args.AddProcessValue(args.RefreshRectDrawPercent, null);

                var value = args.LeftProcessPercent * 0.5;

                args.AddProcessValue(args.DrawProcessPercent, 50 - ClassJsonUtil.DoubleTryToInt(value));

                if (value <50)
                    args.AddProcessValue(args.RefreshRectDrawPercent, $"正在查询 {ClassJsonUtil.DoubleTryToInt(value)}");
            };

            var dict = GetSearchByLocal(targetList, isTestOrBuildIdx,w: w);
            // The shared wait window is driven only when no changer is passed.
            if (w == null)
            {
                WaitDialogForm.UpdateProcess(action);
            }

            // Each reported failure overwrites failMsg, which is returned through zjInfoMsg.
            var params1 = new InovkeDataParams { failMessageAction = failStr => failMsg = failStr };

            // Removed before applying and repaired by GldLoopRepair after the loop, cancelled or
            // not.
            workspace.GldLoopRemoveBj();

            int curIdx = 0, max = targetList.Count;

            foreach (var qd in targetList)
            {
                if (w != null)
                {
                    // Progress is shown before curIdx increments, so the first item reads 0.
                    w.ProgressChanged($"正在查询 {curIdx * 100 / max}", curIdx * 100 / max);

                    if (w.UserCanceled)
                        break;
                }
                curIdx++;

                // Only items whose search produced XmInfo are applied; misses are left untouched.
                if (dict.TryGetValue(qd, out QdInfo qdInfo) && qdInfo != null && qdInfo.XmInfo != null)
                {
                    NewBcQdZj(qd);

                    // min is the smallest of DJ, zc and lyc, with nulls counted as 0. With DJ 100,
                    // gc 110, zc 120 and lyc 90: min is 90, rangeStr is "90~110", and since zc
                    // differs from lyc the text is "90~110（工110,造120,专90）", numbers formatted by
                    // ToQdSys. When zc equals lyc the bracket names the history price instead.
                    // When gc is null the range runs from min to the larger of zc and lyc.
                    Func<double?, double?, double?, string> rangeText = (gc, zc, lyc) =>
                    {
                        var min = Math.Min(Math.Min(qdInfo.XmInfo.DJ.GetValueOrDefault(), zc ?? 0), lyc ?? 0);

                        var rangeStr = gc.HasValue ?
                            $"{min.ToQdSys()}~{gc.ToQdSys()}" :
                            "";

                        if (zc == null && lyc == null)
                            return rangeStr;

                        if (rangeStr == "")
                            rangeStr = $"{min.ToQdSys()}~{Math.Max(zc ?? 0, lyc ?? 0).ToQdSys()}";

                        return zc != lyc ?
                            $"{rangeStr}（工{gc.ToQdSys()},造{zc.ToQdSys()},专{lyc.ToQdSys()}）" :
                            $"{rangeStr}（历史数据{gc.ToQdSys()}）";
                    };

                    // HistoryDj is passed as gc, MatchHistoryDjUpper as zc and MatchHistoryDjLower
                    // as lyc.
                    qdInfo.MatchPriceDetailRange = rangeText(qdInfo.XmInfo.HistoryDj, qdInfo.XmInfo.MatchHistoryDjUpper, qdInfo.XmInfo.MatchHistoryDjLower);

                    DoApplyData(qd, qdInfo.XmInfo, params1, localCompositionParams);
                }
            }

            if (CommonUtil.DwZyClSbManagerCache.StockCanUse !=null)
                CommonUtil.DwZyClSbManagerCache.StockCanUse.WriteGkb();

            workspace.GldLoopRepair();

            zjInfoMsg = failMsg;

            // Returns 1 on every path.
            return 1;
        }

        private void NewBcQdZj(XmItem qd)
        {
            // Only bill items without applied JY data get a builder. It is registered under the
            // item's tag, runs later, and yields null when no matching path items are found.
            if (!qd.IbAppliedJyData())
            {
                workspace.GldLoopNewBcLibPut_Item(new List<BcTagDataItem>
                    {
                        new BcTagDataItem(qd.Tag, () =>
                        {
                            var newDeItem = CommonUtil.FillNewForDeItem_Type(qd);

                            var items = CommonUtil.FillNewForMatchPathSs_XmItem(newDeItem, qd.FxContainerId() ?? -1);

                            if (!items.Any())
                                return null;

                            return CommonUtil.WriteForMixJsInfo_XmItem(newDeItem, true, null, CommonUtil.FillNewForDeItem);
                        },workspace.Document.KvData.GetQdRelationWithParentInfo())
                    });
            }
        }

        private void DoReGenQdZhdj(List<XmItem> targetList,
            LocalCompositionParams localCompositionParams, IWaitDialogChanger w,bool isjy, bool isyb)
        {
            var clcxConfig = CommonUtil.GetClcxManager();
            var zzsjCache = new CompositionCache();
            clcxConfig.ClearCache();

            zzsjCache.ApplyClcx(clcxConfig);
            zzsjCache.WriteZc();

            // The smart loop is told to take XmItems from each entry's JsList.
            workspace.Document.SmartLoopApplyData = x => x.SelectMany(y => y.JsList).OfType<XmItem>();

            Action<object, WaitWindowEventArgs> action = (sender, args) =>
            {
                args.HaveProcessValue = true;
                args.AddProcessValue(args.RefreshRectDrawPercent, null);

                // value is seven times LeftProcessPercent: 5 gives value 35 and a bar at 15, and
                // the text stops from 50 on.
                var value = args.LeftProcessPercent * 7;

                args.AddProcessValue(args.DrawProcessPercent, 50 - value);

                if (value < 50)
                    args.AddProcessValue(args.RefreshRectDrawPercent, $"正在生成组价定额 {ClassJsonUtil.DoubleTryToInt(value)}");

            };

            // Each item's change-tag state is kept so it can be restored after regeneration.
            var posLogDatas = targetList.Select(xm => Tuple.Create(xm, CommonUtil.ReserveTempChangeTagXm(xm)))
                .ToList();

             // Maps each bill's Tag to the tags of its composed rations; two bills with the same
             // Tag make ToDictionary throw.
             var qd2ZhdjPair = targetList.Select(xm => new
             {
                 Tag = xm.Tag,
                 BqTags = xm.GetZhdjAndApply().Select(y => y.Item3.Tag).ToList()
             }).ToDictionary(x => x.Tag, x => x.BqTags);

            if (w == null)
                WaitDialogForm.UpdateProcess(action);

            //调用组价定额
            int curIdx = 0, max = qd2ZhdjPair.Count;

            foreach (var k in qd2ZhdjPair.Keys)
            {
                if (w != null)
                {
                    w.ProgressChanged($"正在生成组价定额 {curIdx * 100 / max}", curIdx * 100 / max);

                    if (w.UserCanceled)
                        break;
                }
                curIdx++;

                // The first target with this tag is the one whose node stack is searched.
                var xmItem = targetList.First(x => x.Tag == k);

                foreach (var tag in qd2ZhdjPair[k])
                {
                    var bqItem = xmItem.NodeStack?.GetItemById(tag);

                    if (bqItem == null)
                        continue;

                    var dataMx = CommonUtil.GetGpFxFoldItems(bqItem);

                    // Only rations flagged 1F_IsGPFz get their fold items inserted as a gait
                    // element at the ration's location.
                    if (!bqItem.GetBool("1F_IsGPFz", false))
                        continue;

                    workspace.Document.GldInsertGaitElement(new Location(workspace.Document, tag),
                        new GldMx
                        {
                            FmlMxList = dataMx
                        }.FmlMxList.Select(x => x.ConvertTo()));
                }
            }

            // 还原
            try
            {
                // If restoring fails, the action description is marked, all history is removed and
                // the error is rethrown.
                posLogDatas.ForEach(t => CommonUtil.RestorePrevChangeTagXm(workspace, t.Item1, t.Item2));
            }
            catch
            {
                actionDescribe = $"有未知的异常，撤消异常 {actionDescribe}";
                RemoveAllHistory();
                throw;
            }
        }


        private RaldaZa.QD2013.Model.GcCatalog GetTargetCatalog(LocalCompositionApplyRange range)
        {
            return AttachUtil.WriteForCatalogId(workspace.Document, range);
        }
        private List<XmItem> GetTargetList(LocalCompositionApplyRange range, bool isMatchAllQd)
        {
            List<XmItem> ret;
            // Picks the bill items to price from the range's path type; unlisted types return
            // null.
            switch (range.PathType)
            {
                case GCHelper.SearchScopeGuide.SearchType.工程:
                    ret = workspace.Document.GetAllRange(Filter.True<IXmItem>(), t => t.ItemKind == XmItemKind.Qingdan);
                    break;
                case GCHelper.SearchScopeGuide.SearchType.文件夹:
                    ret = workspace.Document.GetAllRange(new Filter<IXmItem>(headIndex: range.ReferAttr3Int ?? -1),
                       t => t.ItemKind == XmItemKind.Qingdan);
                    // A 文件夹 range also gets the item from the invite cache.
                    ret.Add(range.WriteforInviteCache(workspace.Document));
                    break;
                case GCHelper.SearchScopeGuide.SearchType.清单:
                    // A 清单 range is one item, found by id or taken from the invite cache.
                    if (range.ReferAttr3Int != null)
                        ret = new List<XmItem> { workspace.Document.GetItemById(range.ReferAttr3Int) };
                    else
                        ret = new List<XmItem> { range.WriteforInviteCache(workspace.Document) };
                    break;
                case GCHelper.SearchScopeGuide.SearchType.单位工程:
                case GCHelper.SearchScopeGuide.SearchType.专业:
                    ret = workspace.Document.GetAllRange(new Filter<IXmItem>(headIndex: range.ReferAttr3Int ?? -1),
                       t => t.ItemKind == XmItemKind.Qingdan);
                    break;
                case GCHelper.SearchScopeGuide.SearchType.分部工程:
                case GCHelper.SearchScopeGuide.SearchType.分项:
                    // 分部工程 and 分项 take the bill items selected by a head-index filter starting at
                    // ReferAttr3Int, or at -1 when it is unset.
                    ret = workspace.Document.GetAllRange(Filter.HeadIndex<IXmItem>(x => x.ItemKind == XmItemKind.Qingdan, range.ReferAttr3Int ?? -1));
                    break;
                default:
                    return null;
            }

            // Without 应用全部清单项, only the bill items that have no rations yet are priced.
            if (!isMatchAllQd)
                ret = ret.Where(t => t != null && t.XmItems.Count == 0).ToList();

            return ret;
        }

        private QdInfo DoSearch(XmItem qd, bool isTestOrBuildIdx = true,bool exactSearch=false, IWaitDialogChanger w=null)
        {
            Func<IEnumerable<QdInfo>, IEnumerable<QdInfo>> queryWhere = targetItem => targetItem.Where(x => {

                // With exactSearch a result passes when DataSrc equals the item's IsQuota;
                // otherwise it must differ. GetSearchByLocal uses the latter.
                return exactSearch ? x.DataSrc == (qd.IsQuota) : x.DataSrc != (qd.IsQuota);
            });
            // 单项
            if (qd.ItemKind == XmItemKind.Project) return null;

            // The item's own search is tried first, and the local searches run only when it finds
            // nothing.
            qd.DoSearch(isTestOrBuildIdx, out QdInfo resultc);

            if (resultc == null)
            {
                // Without a usable stock, or once the user has cancelled, the result is null.
                if (CommonUtil.DwZyClSbManagerCache.StockCanUse == null)
                    return null;

                if(w !=null && w.UserCanceled)
                    return null;

                XmSearch xmSearch = new XmSearch();

                // A hit that passes queryWhere is logged with the XmSearch timings.
                resultc = (qd.GetSearchInfo()).DoGc_LocalMarch(qd.NodeIideology, null, xmSearch);

                if (resultc != null && queryWhere(Enumerable.Repeat(resultc, 1)).Any())
                {
                    Integrat.WriteLog("xunjianbjcx", xmSearch.ToString(), xmSearch.TotalSecond + "/" + (xmSearch.SlSecond + xmSearch.HqSecond) + "秒");
                }
                else
                {
                    // The fallbacks run in order: no file filter, this document's file name, then
                    // every file except this document's. The first result that passes queryWhere
                    // ends the loop.
                    var searches = new Func<QdInfo>[]
                    {
                        () => (qd.GetSearchInfo()).DoGc_LocalMarch(qd.NodeIideology),
                        () => (qd.GetSearchInfo()).DoGc_LocalMarch(qd.NodeIideology, Path.GetFileName(workspace.Document.FileName)),
                        () => (qd.GetSearchInfo()).DoGc_LocalMarch(qd.NodeIideology, null, new Filter<string>(new[] { workspace.Document.FileName },
                            x => Path.GetFileName(x) != Path.GetFileName(workspace.Document.FileName)))
                    };

                    foreach (var search in searches)
                    {
                        if (w != null)
                            w.NextStep();

                        resultc = search();

                        if (resultc != null && queryWhere(Enumerable.Repeat(resultc, 1)).Any())
                            break;
                    }
                }
            }

            if (resultc == null)
                return null;

            // The non-null TstId is what later marks the application as a data search in
            // DoApplyData.
            resultc.TstId = resultc.Id;

            return resultc;
        }

        private void DoApplyData(XmItem curQd,IXmInfo xminfo,InovkeDataParams param,LocalCompositionParams localCompositionParams)
        {
            // A new calculation component is built for each item, using the configured limit-price
            // risk rate.
            HistoryDataUtilNew historyDataUtilNew = new HistoryDataUtilNew(workspace);

            historyDataUtilNew.FxCalcComponentNew = new FxCalcComponentNew(workspace, CommonUtil.GetClcxManager(), localCompositionParams.LimitPriceRiskRate);

            var dataLow = historyDataUtilNew.FxCalcComponentNew.DoCompositionOnePrice(xminfo, new FxCalcComponentNew.CompositionOnePriceContext
            {
                CanUseJY=new XmPriceUtil().CanUseJY(workspace.Document,curQd),

                LibtypePrice = true,
                FillData = curQd,
                GcdataSearch = xminfo.TstId != null,
                AutoCompleteTuple1 = WaitDialogForm.StatMx,
                DataIsbjcx = curQd.DataIsBjcx,
                DataIsXj = curQd.DataIsXj || xminfo.Wind == "巡价模块" 
                || (curQd.SsIsZd && (curQd.Qdjjfy.HasValue || curQd.IsQuota)),
                IsSelect=true,
                OperationDatas=new UnitFillDataItem[]
                {
                    new  UnitFillDataItem
                    {
                        ApplyAct=entityItem =>
                        {
                            // For each entity item applied, retained JS data is cleared, the item
                            // is reported to param, and the bill takes its tag and the search
                            // info.
                            entityItem.JsListRetain=null;

                            param.OnEach(curQd, entityItem);

                            curQd.SetTagQd(entityItem.Tag);

                            curQd.SetSearchInfo(xminfo);

                            Integrat.XmItemListenPrintTagString = curQd.NodeIideology;
                            // 自动套定额
                            if (localCompositionParams.UseAssociate==false && localCompositionParams.ApplyRange.IsTd)
                            {
                                // Ration matching by appointment comes first; rule-based matching
                                // runs only when that left the entity without Mxs.
                                CommonUtil.AutoDirectQuotaWithAppoint(workspace.Document, entityItem, curQd, null, null);

                                if(entityItem.Mxs.Count==0)
                                {
                                    CommonUtil.AutoDirectQuotaWithRule(workspace.Document, entityItem, curQd, null, null);
                                }
                            }

                            #region
                            new XmnumberManager(entityItem).Action(x =>
                            {
                                // The three emnum sets are cleared before quantities are reset,
                                // and every formatter uses the configured PrecisionCalc digits.
                                curQd.SetTsEmnums(null);
                                curQd.SetZjEmnums(null);
                                curQd.SetClfEmnums(null);

                                var digit6 = localCompositionParams.PrecisionCalc;
                                var cached = localCompositionParams.HjAffectsFirstClf;

                                XmnumberManager.DataNumberFormaters cog = (a, d, o, e, ctx) =>
                                {
                                    var psector = new DataPSetcorContext
                                    {
                                        Digit6 = digit6
                                    };

                                    psector.DataPSetcor(a, d, o, e,
                                        ctx);
                                    return psector;
                                };

                                var tongji = x.PerformMxNumberResetWithDigit(cog,
                                    XmnumberManager.PHDataset.全部, XmnumberManager.DataBaseNumberCognitive.DataContext, new XmnumberManager.DataBaseNumberCognitive.Context
                                    {
                                        clfCached = cached,
                                        Digit6 = digit6
                                    });

                                // When the result does not end with "#", 辅材 and 辅助费 are also reset
                                // in each ApplyWithTsFx pass.
                                if (!tongji.EndsWith("#")) // 定额标记
                                {
                                    new XmnumberManager.DataBaseNumberCognitive.Context
                                    {
                                        clfCached = cached,
                                        Digit6 = digit6
                                    }.ApplyWithTsFx(t =>
                                    {

                                        x.PerformMxNumberResetWithDigit(cog, XmnumberManager.PHDataset.辅材, null, null, t);
                                        x.PerformMxNumberResetWithDigit(cog, XmnumberManager.PHDataset.辅助费, null, null, t);
                                    });
                                }


                            });
                            #endregion


                            #region
                            // When JSDJ is allowed and the entity is not Zc, a non-empty DJ
                            // formula is rewritten by GetDjFormulaData.Section.
                            if (new XmPriceUtil(CommonUtil.GetClcxManager()).CanUseJSDJ(workspace.Document, curQd) && !entityItem.IsZc())
                            {

                                var formulaStr = curQd.ItemFormula.ItemFormula_DJ;

                                if (!string.IsNullOrEmpty(formulaStr))
                                {
                                    curQd.ItemFormula.ItemFormula_DJ = GetDjFormulaData.Section(curQd, formulaStr);
                                }

                            }
                            #endregion
                        }
                    }
                }
            });

            if (dataLow == null)
                return;
        }

        public void Config()
        {
            var model = GetParams();

            model.InitLibList();

            var selectPath = @"cache/localcomposition.ini";

            // The ini is written only when missing, so existing saved settings are not
            // overwritten.
            if (!CommonUtil.EpApp.ExecutablePath(selectPath).IsExsitFile())
                FileUtil.WriteToFile(CommonUtil.EpApp.ExecutablePath(selectPath),
                    ClassJsonUtil.JavaScriptWithIntelligenceSerializeObject(model));
            var frm = CommonUtil.QdLibVersionCache(model.ApplyRange.IsDb, () => new LocalSmartCompositionForm(workspace?.Document, this));

            // OK runs the composition without searching (isTestOrBuildIdx false).
            if (DialogResult.OK == frm.ShowDialog())
            {
                model.SetPreSaveReporistory();

                DoQdZj(model, false);
            }
        }

        private void SumCalcProcess(object sender, WaitWindowEventArgs args)
        {
            args.HaveProcessValue = true;
            args.AddProcessValue(args.RefreshRectDrawPercent, null);
            // value is 2.5 times LeftProcessPercent, and text shows only below 0.9: 0.2 gives 0.5
            // and shows it, while 1 gives 2.5 and does not.
            var value = args.LeftProcessPercent * 2.5;

            if (value <0.9)
                args.AddProcessValue(args.RefreshRectDrawPercent, $"正在计算 {ClassJsonUtil.DoubleTryToInt(value)}");
        }

        /// <summary>
        /// 自动套定额 (the 执行 of 自动套定额窗口): without the settings window, with the default settings (the
        /// whole project, only bill items without rations), the history is searched (not saved, as 是) and each
        /// bill item takes the rations of its matching history item; one step to undo.
        /// </summary>
        public IHistoryMemento AutoApplyRations(IDocumentWorkspace workspace)
        {
            // Set first, because DoQdZj and FilledMemento read the field.
            this.workspace = workspace;
            DoQdZj(new LocalCompositionParams(), true);
            return FilledMemento(workspace);
        }
    }
}
