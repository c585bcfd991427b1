/*
 * Runs the 工程智能组价 pricing command. It refreshes the stock caches, refuses to work on the product
 * file, and takes options from NewSmartCompositionForm, stored on the workspace under "智能组价".
 * After the save is confirmed it starts a background project service inside
 * AttachUtil.CalGdlj_前后处理 and runs Start. Start collects the bill items of the chosen 分项, or of
 * the saved default 分项 alone, and filters them through CompositionDataSource. Inside a wait dialog
 * it passes each one to AttachUtil.AutoComplete, and the result handler inserts processed items
 * from the stocks. What TakeLocalCompositionFilled reports afterwards becomes the returned undo
 * memento.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.组价;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.WorkSpace.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.WinForm.WaitForm;
using RaldaZa.QD2013.Model.Interface;

namespace RaldaZa.QD2013.WorkSpace.WorkSpaceAction
{
    /// <summary>
    /// 智能组价
    /// </summary>
    [Cmd("工程.工程智能组价")]
    [DisableAutoSave]
    [DisableAutoCalc]
    [MemberAction]
    class 工程智能组价 : DocumentWorkspaceAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // Every stock's cache is cleared before DwZyClSbManager is set from a new Search over
            // the cache.
            foreach (var item in CommonUtil.DwZyClSbManagerCache.StockDatas)
            {
                item.ClearCache();
            }

            // Each entry is mapped to a pricei_list that keeps its ct and sets ysj_xxlb to 0.
            base.DwZyClSbManager = CommonUtil.DwZyClSbManagerCache
                .Search(x => new pricei_list { ct = x.Ct, ysj_xxlb = 0 });

            // The open document is compared by exact file path with the product file; a match
            // stops the command before any window opens.
            if (workspace.Document.FileName == CommonUtil.EpApp.GetProductFilePath())
            {
                System.Windows.Forms.MessageBox.Show("当前为产品文件，请打开工程文件进行操作!");
                return null;
            }
            // The user picks the options of the pricing in its window; closing it otherwise ends the action.
            using (var frm = new NewSmartCompositionForm(workspace))
            {
                if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return null;
                // Options are stored only when the form closes with OK; the using block disposes
                // the form right after.
                workspace.SetTagThrityValue("智能组价", frm.Params);
            }
            // The log line is written before the save prompt, so it appears even when the user
            // then declines to save.
            Log();
            if (!CommonUtil.ConfirmSaveProjectFile(workspace))
            {
                return null;
            }

            // A second workspace is built from the project file, with 指标范围 and 材机范围 off and a
            // recalc start, and the background service runs on it.
            AttachUtil.CalGdlj_前后处理(workspace, () =>
            {
                AttachUtil.ClearAllRamDangerous();
                var zzWorkSpace = CommonUtil.BuildWorkSpace(workspace.Document.FileName, true);
                zzWorkSpace.ConfSjRange = new ConfSjRange { 指标范围 = false, 材机范围 = false };
                zzWorkSpace.Start = CommandStart.Recalc;
                //创建后台服务
                CommonUtil.StartActionEntryProjectService(zzWorkSpace);

                // Errors from Start are shown to the user and not rethrown. The finally block
                // stops the service and releases resources even after a failure.
                try
                {
                    Start(workspace);
                }
                catch (Exception ex)
                {
                    // A message containing "GcCatalog 1" gets the invalid-catalog-data text; every
                    // other error gets the general 智能组价 text.
                    if (ex.Message.Contains("GcCatalog 1"))
                    {
                        WaitDialogForm.ShowError($"造价工程中存在无效的数据，请说明情况并把目录结构文件发送给技术人员解决{Environment.NewLine}异常位置：{ex.StackTrace}{Environment.NewLine}异常信息：{ex.Message}");
                    }
                    else
                    {
                        WaitDialogForm.ShowError($"智能组价异常！{Environment.NewLine} 异常位置：{ ex.StackTrace }{Environment.NewLine} 异常信息：{ ex.Message}");
                    }
                }
                finally
                {
                    CommonUtil.StopActionEntryProjectService();
                    AttachUtil.ResourceRelease();
                    AttachUtil.ResourceGc();
                }
            }, 1);

            // The rations put in are one step to undo: they are taken out again and the project calculated.
            var filled = workspace.TakeLocalCompositionFilled();
            // When nothing was filled the command returns null and adds no undo step.
            if (filled.Count > 0)
            {
                // The project is recalculated now; the memento's action removes each recorded
                // Item2 from its Item1.XmItems and recalculates again.
                workspace.Calcer.CalcProject(true);
                return new WorkspaceHistoryMemento(workspace, () =>
                {
                    foreach (var f in filled)
                        f.Item1.XmItems.Remove(f.Item2);
                    workspace.Calcer.CalcProject(true);
                });
            }

            return null;
        }

        private void Log()
        {
            Integrat.WriteLog("智能组价", "开始", "记录");
        }

        private void Start(IDocumentWorkspace workspace)
        {
            var xiangmu = workspace.Document;
            var kvData = xiangmu.KvData;
            // The default 分项 is stored as "id-#-name-#-index". For "012-#-土方-#-34", Id becomes
            // "12" (int.Parse then ToString), Mc is "土方", and XmItem is the item at index 34. A
            // non-numeric id or index makes int.Parse throw.
            var defTempFx = kvData.GetString("默认组价分项", null);
            FxgcExInfo defFx = null;
            if (defTempFx != null)
            {
                var fxgcexinfo = defTempFx.Split(new[] { "-#-" }, StringSplitOptions.None);
                if (fxgcexinfo.Count() == 3)
                {
                    defFx = new FxgcExInfo(xiangmu)
                    {
                        Fxgc = new Model.Fxgc { Id = int.Parse(fxgcexinfo[0]).ToString(), Mc = fxgcexinfo[1] },
                        XmItem = xiangmu.GetItemAt(int.Parse(fxgcexinfo[2]))
                    };
                    // The default is dropped when no item is at the stored index or that item's
                    // name no longer equals the stored name.
                    if (defFx.XmItem == null || defFx.Mc != defFx.XmItem.Name)
                        defFx = null;
                    else
                    {
                        // Outside red attach mode, an invalid default ends Start with a message
                        // and a log entry, and nothing is priced.
                        if (!AttachUtil.IsRedAttachMode && !defFx.ValidityOfQd)
                        {
                            System.Windows.Forms.MessageBox.Show($"默认组价分项“{defFx.PrefixGetPathPartQd}”已经失效或改变，无法使用该分项进行组价，请取消默认分项！");
                            Integrat.WriteLog(defFx.PrefixGetPathPartQd, "默认组价分项已失效", "无法使用该分项进行组价");
                            return;
                        }
                    }
                }
            }
            var allFx = CommonUtil.GetXmFx(workspace, true);

            // When "组价分项中的清单" is on (the default) and a default 分项 survived, only that one 分项 is
            // processed.
            if (kvData.GetBool("组价分项中的清单", true) && defFx != null)
            {
                allFx = new List<SsInfo> { defFx };
            }

            Action<IWaitDialogChanger> zj = wt =>
            {
                CommonUtil.ComponentEntry(wt);

                #region 
                // Keeps the 分项 whose catalog's parent is named "分项工程"; a null Fxgc or parent drops
                // out. Cast throws if any Fxgc is not a GcCatalog.
                var checkedFxList = allFx.Select(t => t.Fxgc)
                    .Cast<GcCatalog>()
                    .Where(x => x?.ParentCatalog?.Mc == "分项工程")
                    .ToList();
                // 清单排序准备
                var tempFxIdList = new List<string>(allFx.Count);
                var fxSortList = new List<SortFxInfo>();
                var allXmList = new List<XmItem>();
                // Each 分项's entries are added to fxSortList once per XmItem.Tag; tempFxIdList
                // remembers the tags already taken.
                foreach (var check in checkedFxList)
                {
                    var checkTagXminfo = check;
                    foreach (var item in allFx.Where(t => t.Fxgc == checkTagXminfo))
                    {
                        if (tempFxIdList.Contains(item.XmItem.Tag))
                            continue;
                        fxSortList.Add(new SortFxInfo(item));
                        tempFxIdList.Add(item.XmItem.Tag);
                    }
                    // An invalid default 分项 adds a null placeholder instead of its items; the
                    // appendix loop below skips nulls.
                    if (defFx != null && !defFx.ValidityOfQd)
                        allXmList.Add(null);
                    else
                    {
                        // Items are sorted by their 编码 field, case-insensitively, and each quota
                        // is replaced by its parent. A bill item with several quotas can therefore
                        // appear several times.
                        var list = checkTagXminfo.GetAllXmItems(workspace.Document).ToList();
                        list.Sort((a1, a2) => string.Compare(
                                                 xiangmu.GetItemFieldValueAsString(a1, "编码", ""),
                                                 xiangmu.GetItemFieldValueAsString(a2, "编码", ""),
                                                 StringComparison.OrdinalIgnoreCase));
                        list.ForEach(t => allXmList.Add(t.IsQuota ? t.NodeParent : t));
                    }
                }
                fxSortList.Sort((a1, a2) => string.Compare(a1.Fxgc.ParentPath, a2.Fxgc.ParentPath, StringComparison.OrdinalIgnoreCase));
                #endregion
                // When appendix info exists, every listed item whose tag has no appendix is
                // removed through RemoveChenXsetItem before pricing.
                var aX = (IAppendixInfo)workspace.Document.KvData["1f_AppendixInfo"];
                if (aX != null)
                {
                    foreach (var sortXm in allXmList)
                    {
                        if (sortXm != null && !aX.GetAppendix(sortXm.Tag))
                            CommonUtil.RemoveChenXsetItem(xiangmu, sortXm);
                    }
                }
                var compositionDataSource = new CompositionDataSource(workspace);

                compositionDataSource.InitFilter();

                compositionDataSource.IsStatElementPrice = kvData.GetBool("统计要素价格", false);

                // The same Qzcj value goes at both ends. With no default 分项 every part is empty
                // and tag is "--".
                var tag = $@"{defFx?.Fxgc.Qzcj}-{defFx?.Fxgc.MaterialsLibName}-{ defFx?.Fxgc.Qzcj}";

                var IsDebugVer = false;

                var xmItems = new List<XmItem>();

                // Quota items whose parent's 来源 contains "砼稳添加" are skipped. An AutoComplete run
                // that yields price data ends the item's handling.
                Action<IXmItem> zjAction = item =>
                {
                    var xm = item as XmItem;

                    if (xm.IsQuota && xm.Parent.GetFieldAsString("来源").IndexOf("砼稳添加") != -1)
                        return;
                    AttachUtil.AutoComplete(workspace.Document, item as XmItem, wt, out IRaldaZaSsPriceInfo ssData, false, hasAppendix: false, onlycq: false, allTag: tag, IsDebugVer: IsDebugVer, updateSsData: true);//是否完全匹配
                    if (ssData != null)
                        return;

                    if (xmItems.Count == 0)
                    {
                        AttachUtil.AutoComplete(workspace.Document, item as XmItem, wt, out ssData, false, alltag: true, hasAppendix: false);
                        if (ssData != null)
                        {
                            var id = ssData.Id;
                            if (!AttachUtil.IsRedAttachMode)
                            {
                                var tempData = CommonUtil.DwZyClSbManagerCache.StockTestGetItemById(id);
                                if (tempData != null)
                                    ssData = tempData;
                            }
                            compositionDataSource.Fill(ssData, item as XmItem);
                            return;
                        }

                        if (!CommonUtil.HaveCxCalFunCx() || new XmQdDataCompare().QdMaster(item as XmItem, workspace.Document))
                            if (!item.SsIsZd && !item.IsNoGqTag)
                            {
                                item.SsIsZd = true;
                            }
                    }
                    // When this is the document's last item and the default 分项 is invalid, the
                    // default takes the tag of this item's price data, or "" without it.
                    if (workspace.Document.XmItemAndSsData.Last ==item && defFx != null && !defFx.ValidityOfQd)
                        defFx.SetTagXmParentPathPartQd((item as XmItem).GetSsData()?.Tag ?? "");
                    // With a default 分项, every item that got no match above is recorded on it and
                    // filled from it.
                    if (defFx != null)
                    {
                        defFx.SetTagXmParentPathPartQditem(item as XmItem);
                        defFx.Fill(item as XmItem);
                    }
                };

                // The handler reads xmItems when it is raised, so it sees the list as reassigned
                // below. Outside red attach mode it records process history and inserts processed
                // entries from each stock.
                compositionDataSource.InitResultHandle += args =>
                {
                    if (!AttachUtil.IsRedAttachMode)
                    {
                        CommonUtil.AddXmItemProcessHistory(workspace.Document, xmItems.Cast<IXmItem>());
                        AttachUtil.InvokeProcessDatas = null;

                        var stockDatas = CommonUtil.DwZyClSbManagerCache.CacheCanUse?.StockDatas;

                        if (stockDatas != null)
                        {
                            Dictionary<string, List<SsInfo>> processDataItem = null;
                            foreach (var stock in stockDatas)
                            {

                                // Processed entries are grouped by bill id; only those whose
                                // QdItempType0 equals the bill's item type are inserted.
                                processDataItem = stock.GetProcessItemGroupByQdId(stock.Ct);

                                foreach (var xm in xmItems)
                                {
                                    var qditemType = xm.GetQdItemType;

                                    if (processDataItem.ContainsKey(xm.Tag))
                                    {
                                        var list = processDataItem[xm.Tag].Where(x => x.QdItempType0 == qditemType).ToList();

                                        foreach (var item in list)
                                        {
                                            // Each entry becomes a self-defined child: a quota
                                            // when its type is 4, unit 元, formula from
                                            // ClsmFormater, and flagged 1f_IsGuiZeClXm.
                                            var xmitem = new XmItem(xm.Tag, workspace.Document)
                                            {
                                                ItemKind = XmItemKind.SelfDefine,
                                                Name = item.Name,
                                                Tag = item.Tag,
                                                IsQuota = item.QdItempType0 == 4
                                                 ,
                                                ItemFormula = new ItemFormula
                                                {
                                                    DanWei = "元",
                                                    ItemFormula_GCL = item.ClsmFormater.CompositionFormula,
                                                    ItemFormula_STATE = ""
                                                },
                                                ItemExtendDatas = { { "1f_IsGuiZeClXm", true } }
                                            };
                                            xmitem.SetQuotaItemType(item.QdItempType0);
                                            xm.InsertItemAt(new Location(xm), xmitem);
                                            xmitem.NodeIideology = "";
                                            xmitem.SetSsData(item);
                                            xmitem.SetSearchInfo(new SearchInfo("测试驱动", true));
                                            workspace.Document.GetItemById(xm.Tag).AddChild(xmitem);
                                        }
                                    }
                                }
                                // Each stock's cache is cleared once its entries are inserted, and
                                // both Zt caches are cleared after all stocks.
                                stock.ClearCache();
                            }
                        }
                        CommonUtil.ClearZtGcCache();
                        CommonUtil.ClearGkbZtGcCache();

                        if (args.FileName != null)
                            CommonUtil.SetProjFileInfo(workspace, args.FileName, true, out string relativeFilePath);
                    }
                };

                // CompositionDataSource decides which of the collected items are candidates for
                // pricing.
                xmItems = compositionDataSource.Filter(allXmList);

                // combine keeps the candidates that the comparer matches to a different item in
                // allXmList with the same Id and TaoMdIdx.
                var combine = xmItems.Intersect(allXmList, new CompositionQueryModelBaseComparer());

                xmItems = xmItems.Except(xmItems.Intersect(combine, new CompositionQueryModelBaseComparer())).ToList();

                // Each remaining candidate goes through zjAction in list order, inside the wait
                // dialog.
                foreach (var item in xmItems)
                {
                    zjAction(item);
                }
            };

            WaitDialogForm.Show(zj);
        }
        public class CompositionQueryModelBaseComparer : IEqualityComparer<CompositionQueryModelBase>, IEqualityComparer<XmItem>
        {
            // Two bill items match when they are two items with the same query model (Id and TaoMdIdx):
            // an item matches no other item of its own, so only the repeats of a bill item are dropped.
            public bool Equals(XmItem x, XmItem y)
            {
                return !ReferenceEquals(x, y) && Equals(x.QueryModel(), y.QueryModel());
            }

            /// <summary>
            /// Hashes through the query model, so items that Equals can match always hash alike.
            /// </summary>
            public int GetHashCode(XmItem obj)
            {
                return GetHashCode(obj.QueryModel());
            }

            public bool Equals(CompositionQueryModelBase x, CompositionQueryModelBase y)
            {
                return x.Id == y.Id &&
                       x.TaoMdIdx == y.TaoMdIdx;
            }

            /// <summary>
            /// Combines Id's hash times 397 with TaoMdIdx's hash by XOR. A null Id counts as 0 and
            /// a null TaoMdIdx as "", and unchecked lets the product wrap around without an
            /// overflow error.
            /// </summary>
            public int GetHashCode(CompositionQueryModelBase obj)
            {
                unchecked
                {
                    return ((obj.Id != null ? obj.Id.GetHashCode() : 0) * 397) ^
                           (obj.TaoMdIdx ?? "").GetHashCode();
                }
            }


        }
    }

}
