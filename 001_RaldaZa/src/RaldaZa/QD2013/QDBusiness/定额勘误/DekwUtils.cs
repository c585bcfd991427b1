/*
 * Tracks which correction files of a project document have been executed, and reapplies their
 * corrections to single ration (DE) items. All state is static and shared: KwdeList (the names of
 * executed entries), a query helper, the helper handed to the document, and two caches keyed by
 * the document instance. Init or InitDekwForNewDocument clears that state with UnInit, rebuilds
 * the ledger from the unbroken run of executed files, and then lets the helper apply executed
 * items and templates to the document. Per-item calls go through ApplyDekwForXmItemIfNeeded, which
 * initialises on first use and applies corrections on later calls. Display and unit-price queries
 * rebuild their caches whenever a different document instance is passed.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.数据处理.定额交换;
using RaldaZa.QD2013.WorkSpace.Base;
using RaldaZa.QD2013.WorkSpace.Units;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.QDBusiness.定额勘误
{
    public partial class DekwUtils
    {
        public static string[] FgDeSpecialtyName;
        /// <summary>
        /// Set by Init and EnsureDekwHelper. UnInit leaves it as it is, so after the first Init it
        /// stays true for the rest of the process.
        /// </summary>
        private static bool _inited = false;
        /// <summary>
        /// Replaced by a new instance on every UnInit. Every wrapper below returns false, null or
        /// an empty result while it is null.
        /// </summary>
        private static NewDekwHelper _queryHelper;
        /// <summary>
        /// 人机勘误文件名称集合
        /// </summary>
        private static HashSet<string> _rjDekwFileNames;

        /// <summary>
        /// 构建定额勘误展示缓存所基于的工程文档快照
        /// </summary>
        private static Document _displayInfoDocument;

        /// <summary>
        /// 定额/单位工程造价汇总表编号 → 定额直接费/人材机信息展示缓存
        /// 定额编辑器刷新显示时从这里读取勘误后的值。
        /// </summary>
        private static Dictionary<string, DekwRationDisplayInfo> _displayInfoCache;
        /// <summary>
        /// The document the unit-price cache was built for. It is compared by reference, so a
        /// different Document instance forces a rebuild.
        /// </summary>
        private static Document _dedjEffectiveDocument;
        /// <summary>
        /// Maps DEBH, ignoring case, to the XGXGHJE_ of the last unit-price entry among the
        /// executed files.
        /// </summary>
        private static Dictionary<string, DekwDedjEffectiveValues> _dedjEffectiveCache;

        /// <summary>
        /// 新版勘误辅助类
        /// </summary>
        private static NewDekwHelper dekwHelper { get; set; }

        /// <summary>
        /// 已执行的编号序号记录类
        /// </summary>
        private static HashSet<string> KwdeList { get; set; }

        /// <summary>
        /// The order matters: state is cleared first, and the ledger is rebuilt before
        /// SetupForDocumentBuild passes KwdeList to the helper. dekwHelper is not created here. If
        /// it is still null, the setup step does nothing, but _inited is set anyway.
        /// </summary>
        public static void Init(Document document)
        {
            UnInit();
            KwdeListInit(document);
            SetupForDocumentBuild(document, dekwHelper);
            _inited = true;
        }

        /// <summary>
        /// 单位工程切换时清理勘误执行内存状态：
        /// KwdeList、查询辅助类、人机勘误文件集合及费用勘误展示缓存。
        /// 不清理 _inited。
        /// </summary>
        public static void UnInit()
        {
            // New sets replace the old ones instead of being cleared, so any reference handed out
            // earlier (such as m_planeList) keeps its old contents.
            KwdeList = new HashSet<string>();
            _rjDekwFileNames = new HashSet<string>();
            _queryHelper = new NewDekwHelper();
            // Both caches are dropped so the next query rebuilds them against the current
            // document.
            ClearRationDisplayInfoCache();
            ClearDedjEffectiveCache();
        }

        /// <summary>
        /// 新工程文档构建勘误入口
        /// </summary>
        public static void InitDekwForNewDocument(Document document, bool onlyEffectiveOnOrBeforeLocalNow = false)
        {
            // Without a definition info there are no files to prepare or initialise, so Init is
            // not reached either.
            if (document == null || document.Current64DefineInfo == null)
                return;

            // A failure while preparing a file is logged and swallowed, so Init still runs with
            // whatever preparation finished.
            try
            {
                // The flag is passed to each file's preparation. RestoreDekwFromGdwjNames passes
                // true to limit files to those effective on or before the local current time.
                foreach (var file in document.Current64DefineInfo.DekwFiles)
                    file.PrepareForBuild(onlyEffectiveOnOrBeforeLocalNow);
            }
            catch (Exception ex)
            {
                AppLogger.Error("DekwUtils.InitDekwForNewDocument.PrepareFiles", ex);
            }
            Init(document);
        }

        /// <summary>
        /// 从 gdwjNames 顺序重放勘误，恢复已执行的 KwdeList / dekwHelper。
        /// gdwjNames 通常来自当前单位工程 Xmsj.Gdwjnames。
        /// </summary>
        public static void RestoreDekwFromGdwjNames(Document document, IEnumerable<string> gdwjNames)
        {
            if (document == null || document.Current64DefineInfo == null)
                return;
            if (document.Current64DefineInfo.DekwFiles == null)
                return;

            // Every file is prepared and selected before the name list is looked at, so this
            // happens even when no names are given.
            DekwCaseHelper.PrepareAllFiles(document);
            SelectAllDekw(document);

            // A null sequence is treated like an empty one, and both end the restore after the
            // selection step.
            var names = gdwjNames == null ? new List<string>() : gdwjNames.ToList();
            if (names.Count == 0)
                return;

            List<NewDekwFile> targetFiles;
            try
            {
                // The matching files come back ordered. A lookup error is logged and the restore
                // is abandoned without re-initialising.
                targetFiles = NewDekwFile.FindOrderedFilesByNames(document.Current64DefineInfo.DekwFiles, names);
            }
            catch (Exception ex)
            {
                AppLogger.Error("DekwUtils.RestoreDekwFromGdwjNames", ex);
                return;
            }

            if (targetFiles.Count == 0)
                return;

            // Re-initialises against the date-limited preparation first, so the restored file
            // state sits on top of a freshly built ledger.
            InitDekwForNewDocument(document, true);

            RestoreLastExecutedKwdeFileState(document, targetFiles);
        }

        public static void SelectAllDekw(Document document)
        {
            DekwCaseHelper.SelectAllDekw(document);
        }

        /// <summary>
        /// Creates dekwHelper on demand and prepares each file with default arguments. Unlike
        /// InitDekwForNewDocument, an error thrown during preparation is not caught here. The dated
        /// run gets both helpers and the optional memento list.
        /// </summary>
        public static void CheckAndExecuteDekwByDate(Document document, DateTime dt, IList<IMemento> mementos = null)
        {
            if (document == null || document.Current64DefineInfo == null)
                return;

            if (document.Current64DefineInfo.DekwFiles == null)
                return;

            if (dekwHelper == null)
                dekwHelper = new NewDekwHelper();

            foreach (var item in document.Current64DefineInfo.DekwFiles)
                item.PrepareForBuild();

            DekwCaseHelper.RunDatedDekwWithFixups(document, dekwHelper, dt, mementos, _queryHelper);
        }

        /// <summary>
        /// 创建定额费用勘误正向组
        /// </summary>
        /// <param name="dekwFile"></param>
        /// <returns></returns>
        private static NewDekwItem CreateForwardDekwGroup(NewDekwFile dekwFile)
        {
            if (dekwFile == null || dekwFile.DekwItems == null || dekwFile.DekwItems.Count <= 0)
                return null;

            // Null entries are filtered out, and the group receives its own list, so later changes
            // to the file's list do not change the group.
            var dekwItems = dekwFile.DekwItems.Where(x => x != null).ToArray();

            return new NewDekwItem
            {
                IsValid = true,
                KwdeBh = "",
                Bzgcmc = "",
                Dedjbh = "",
                DekwType = eDekwType.勘误类,
                Value1 = "系统定额费用勘误",
                Value2 = dekwFile.MC,
                EditorName = "CES",
                ItemList = new List<NewDekwItem>(dekwItems)
            };
        }

        /// <summary>
        /// 创建定额费用勘误反向最新组成。
        /// 与正向组结构对称：条目不限 kwde，遍历勘误文件内全部编号序号条目（DE/GCL/CL 等），
        /// 保证整次勘误都能撤销。
        /// </summary>
        private static NewDekwItem CreateReverseDekwGroup(NewDekwFile dekwFile)
        {
            // Built the same way as the forward group, but the Rglb, Gglb and Idlb fields are also
            // blanked. The same null-or-empty guard returns null.
            if (dekwFile == null || dekwFile.DekwItems == null || dekwFile.DekwItems.Count <= 0)
                return null;

            var dekwItems = dekwFile.DekwItems.Where(x => x != null).ToArray();

            return new NewDekwItem
            {
                IsValid = true,
                KwdeBh = "",
                Bzgcmc = "",
                Dedjbh = "",
                Rglb = "",
                Gglb = "",
                Idlb = "",
                DekwType = eDekwType.勘误类,
                Value1 = "系统定额费用勘误",
                Value2 = dekwFile.MC,
                EditorName = "CES",
                ItemList = new List<NewDekwItem>(dekwItems)
            };
        }

        /// <summary>
        /// The overloads without a document read it from the item. Both the XmItem and the Tde
        /// variants end in the same routine.
        /// </summary>
        public static void DekwForXmItem(XmItem xmItem)
        {
            Document document = xmItem.GetDocument();
            DekwForXmItem(xmItem, document);
        }

        public static void DekwForXmItem(XmItem xmItem, Document document)
        {
            ApplyDekwForXmItemIfNeeded(xmItem, document);
        }

        public static void DekwForTde(XmItem xmItem)
        {
            Document document = xmItem.GetDocument();
            DekwForTde(xmItem, document);
        }

        public static void DekwForTde(XmItem xmItem, Document document)
        {
            ApplyDekwForXmItemIfNeeded(xmItem, document);
        }

        /// <summary>
        /// 批量刷新单位工程 DE 直接费后的统一定额勘误入口。
        /// 主要供教材换算/机械台班换算等 setTdeDzj 路径调用。
        /// </summary>
        private static void ApplyDekwForXmItemIfNeeded(XmItem xmItem, Document document)
        {
            // The first call in a process (while _inited is false) only initialises against the
            // document. It returns without applying anything to this item, so corrections reach
            // items only on later calls.
            if (ShouldSkipDekwDe(xmItem) || document == null)
                return;

            if (!_inited)
            {
                Init(document);
                return;
            }

            ApplyDekwForDeByExecutionState(xmItem, document);
        }

        private static void PrepareDekwFiles(IEnumerable<NewDekwFile> files)
        {
            // A null sequence and null files are tolerated. Each remaining file is prepared with
            // default arguments.
            foreach (var item in (files ?? Enumerable.Empty<NewDekwFile>()).Where(f => f != null))
                item.PrepareForBuild();
        }

        /// <summary>
        /// Stores the helper on the document, applies executed items using the current KwdeList,
        /// and then applies templates limited to entries effective on or before local now. KwdeList
        /// must already be rebuilt, or stale names are applied.
        /// </summary>
        private static void SetupForDocumentBuild(Document document, NewDekwHelper helper)
        {
            if (document == null || helper == null)
                return;

            document.Current64DefineInfo.m_dekwHelper = helper;
            helper.ApplyExecuteItemsForDocument(document, KwdeList, true);
            helper.ApplyTemplateForDocument(
                document,
                KwdeList,
                document.Current64DefineInfo.DekwFiles ?? new List<NewDekwFile>(),
                onlyEffectiveOnOrBeforeLocalNow: true);
        }

        /// <summary>
        /// Differs from Init: state is not cleared, and the display cache is also built. Once
        /// _inited is true, only the helper is created.
        /// </summary>
        private static void EnsureDekwHelper(Document document)
        {
            if (dekwHelper == null)
                dekwHelper = new NewDekwHelper();

            if (_inited || document == null)
                return;

            KwdeListInit(document);
            EnsureDisplayInfoCache(document);
            SetupForDocumentBuild(document, dekwHelper);
            _inited = true;
        }

        #region 工程量文件勘误增量逻辑

        /// <summary>
        /// The two branches are exclusive. The last executed entry found for the DE takes priority.
        /// Otherwise each executed file that contains the DE is replayed in order.
        /// </summary>
        private static void ApplyDekwForDeByExecutionState(XmItem xmItem, Document document)
        {
            // ① DE 自身是否处于已执行设计勘误状态：按所有已执行记录顺序增量应用
            var kwde = _queryHelper != null ? _queryHelper.FindLastKwdeForDeInExecutedFiles(xmItem, KwdeList) : null;
            if (kwde != null)
            {
                // Items are built with the document, so the helper can read the current project
                // values.
                var items = _queryHelper.BuildItemsForKwde(kwde, xmItem, document);
                if (items != null && items.Count > 0)
                    _queryHelper.ApplyItems(items, xmItem);
            }

            // ② DE 已恢复：依次顺查 KwdeList 中各个已执行编号序号，做统一补勘。
            //    同时校验：该 DE 必须确实存在于某个已执行编号序号文件中（按文件顺序）。
            //    未被勘误涉及的定额即便落在某个文件 DA 范围内，也不应被刷新。
            if (kwde == null)
            {
                // Executed files are taken from the unbroken executed run, which also re-prepares
                // every file.
                var executedFiles = GetPreparedContiguousExecutedFiles(document);
                if (!IsDeInAnyExecutedKwdeFile(xmItem, executedFiles))
                    return;

                // Files are visited in execution order, so items from later files are applied on
                // top of earlier ones.
                foreach (var item in executedFiles)
                {
                    if (item == null || !IsDeInExecutedKwdeFile(xmItem, item))
                        continue;

                    // Only the first entry that matches the DE is used per file, even when the
                    // file holds several.
                    var fileKwde = FindKwdeForDe(xmItem, item);
                    if (fileKwde == null)
                        continue;

                    // The whole executed list is passed as the prior files, so BuildItemsForDe
                    // checks membership against all of them, not only those before this file.
                    ApplyDekwItems(BuildItemsForDe(fileKwde, xmItem, item.MC, executedFiles), xmItem);
                }
            }
        }

        /// <summary>
        /// 反向取本次勘误前的兼容旧值。
        /// </summary>
        private static List<NewDekwItem> BuildReverseItemsForDe(NewKwde kwde, XmItem de, DekwSupplementDependencyIndex restoreSuppressIndex = null)
        {
            // Returns an empty list rather than null, so callers can iterate without checking.
            if (kwde == null || de == null || _queryHelper == null)
                return new List<NewDekwItem>();

            return _queryHelper.BuildReverseItemsForDe(kwde, de, restoreSuppressIndex);
        }

        #endregion

        private static bool IsDeInAnyKwdeFile(XmItem de, IList<NewDekwFile> files)
        {
            // False whenever the query helper is missing.
            return _queryHelper != null && _queryHelper.IsDeInAnyKwdeFile(de, files);
        }

        public static void KwdeListInit(Document document)
        {
            // Init and Update both rebuild the ledger from scratch. Neither adds to the existing
            // one.
            RebuildKwdeList(document);
        }

        public static void KwdeListUpdate(Document document)
        {
            RebuildKwdeList(document);
        }

        /// <summary>
        /// 获取经 PrepareForBuild 预处理、按 EKD 计算的「勘误顺查修正」后的已执行编号序号列表。
        /// </summary>
        public static List<NewDekwFile> GetPreparedContiguousExecutedFiles(Document document)
        {
            // Calling this also runs PrepareForBuild on every file as a side effect.
            return GetContiguousExecutedKwdeFiles(document);
        }

        /// <summary>
        /// 获取经 PrepareForBuild 预处理、按 EKD 计算后的全量编号序号列表。
        /// 用于首次增量计算时保留“被顺查中断但仍应生效”的孤立编号序号。
        /// </summary>
        public static List<NewDekwFile> GetPreparedAllDekwFiles(Document document)
        {
            // Unlike the contiguous list, this includes files that are not executed or that come
            // after a break in the run.
            if (document == null || document.Current64DefineInfo == null || document.Current64DefineInfo.DekwFiles == null)
                return new List<NewDekwFile>();

            foreach (var item in document.Current64DefineInfo.DekwFiles)
                item.PrepareForBuild();

            // Returns a new list, so callers can reorder or filter it without touching the
            // document's file list.
            return document.Current64DefineInfo.DekwFiles.ToList();
        }

        /// <summary>
        /// 判断 DE 是否命中「顺查修正后的已执行编号序号列表」中的某一个特定编号序号文件。
        /// </summary>
        public static bool IsDeInExecutedKwdeFile(XmItem de, NewDekwFile file)
        {
            // False whenever the query helper is missing.
            return _queryHelper != null && _queryHelper.IsDeInExecutedKwdeFile(de, file);
        }

        /// <summary>
        /// 在「顺查修正后的已执行编号序号列表」中查找命中当前定额的编号序号条目（DE/GCL/CL）。
        /// </summary>
        public static NewKwde FindKwdeForDeInFile(XmItem de, NewDekwFile file)
        {
            // Null whenever the query helper is missing.
            return _queryHelper != null ? _queryHelper.FindKwdeForDeInFile(de, file) : null;
        }

        /// <summary>
        /// 查找同一编号序号文件中命中当前定额的全部 kwde。
        /// 部分勘误文件会对同一 DE 产生 DA/XGMC/修改的时间连续链，单取第一条或最后一条都不稳定。
        /// </summary>
        public static IEnumerable<NewKwde> FindAllKwdesForDeInFile(XmItem de, NewDekwFile file)
        {
            // Empty whenever the query helper is missing.
            return _queryHelper != null ? _queryHelper.FindAllKwdesForDeInFile(de, file) : Enumerable.Empty<NewKwde>();
        }

        /// <summary>
        /// 从 document 重建已执行勘误台账
        /// </summary>
        private static void RebuildKwdeList(Document document)
        {
            // Fresh sets are created each time, so repeated rebuilds never collect names from
            // earlier documents.
            KwdeList = new HashSet<string>();
            _rjDekwFileNames = new HashSet<string>();

            foreach (var dekwFile in GetPreparedContiguousExecutedFiles(document))
            {
                if (dekwFile == null || dekwFile.Kwdes == null || dekwFile.Kwdes.Count <= 0)
                    continue;

                foreach (var kwde in dekwFile.Kwdes)
                {
                    // Entries without an SXH are skipped. For the rest, the entry's MC name (not
                    // the SXH) is what goes into the ledger.
                    if (kwde == null || string.IsNullOrEmpty(kwde.SXH))
                        continue;

                    KwdeList.Add(kwde.MC);
                }

                // Only for IsQdJz documents: executed files whose name starts with "人机" are
                // recorded separately.
                if (document.IsQdJz)
                {
                    if (dekwFile.MC != null && dekwFile.MC.StartsWith("人机"))
                        _rjDekwFileNames.Add(dekwFile.MC);
                }
            }

            // The document holds the same set instance, not a copy, so later changes to KwdeList
            // can be seen through m_planeList.
            if (document != null && document.Current64DefineInfo != null)
                document.Current64DefineInfo.m_planeList = KwdeList;
        }

        /// <summary>
        /// 获取顺查修正后的已执行编号序号列表。
        /// 顺查算法：从第一个勘误组开始，当该组未执行时，不再继续执行后续编号序号；
        /// 只有当组内已执行且 EKD 为后勘时，才把下一个编号序号视为可继续顺查的已执行组。
        /// </summary>
        private static List<NewDekwFile> GetContiguousExecutedKwdeFiles(Document document)
        {
            // Walks the files from the start and keeps an unbroken run. For example, with A and B
            // executed and forward, C not executed, and D executed, the result is [A, B]. D is
            // left out because the walk stops at C.
            var result = new List<NewDekwFile>();
            if (document == null || document.Current64DefineInfo == null || document.Current64DefineInfo.DekwFiles == null)
                return result;

            var files = document.Current64DefineInfo.DekwFiles;
            foreach (var item in files)
                item.PrepareForBuild();

            for (int i = 0; i < files.Count; i++)
            {
                var file = files[i];
                // A null slot ends the walk just as an unexecuted file does, and later files are
                // never considered.
                if (file == null)
                    break;

                // PrepareForBuild 已按快照日志 EKD 设置 IsExecuted；
                // 这里直接复用，避免在 Kwdes 为空或目标上下文守卫异常时漏掉后续已执行勘误文件。
                if (!file.IsExecuted)
                    break;

                result.Add(file);

                // The file is added before this check. So a file with no last executed entry, or
                // one not reported as forward-executed, is still included, but it is the last one
                // in the result.
                if (file.LastExecutedKwde == null || IsForwardExecuted(file) == false)
                    break;
            }

            return result;
        }

        /// <summary>
        /// 查找指定勘误文件中的第一条命中当前定额的编号序号（DE/GCL/CL）。
        /// </summary>
        private static NewKwde FindKwdeForDe(XmItem de, NewDekwFile file)
        {
            // Only the first matching entry is returned. FindAllKwdesForDeInFile gives all of
            // them.
            var kwdes = FindAllKwdesForDe(de, file);
            return kwdes.FirstOrDefault();
        }

        private static IEnumerable<NewKwde> FindAllKwdesForDe(XmItem de, NewDekwFile file)
        {
            return _queryHelper != null ? _queryHelper.FindAllKwdesForDeInFile(de, file) : Enumerable.Empty<NewKwde>();
        }

        /// <summary>
        /// 生成单个编号序号对单个 DE 的勘误明细记录
        /// - 当 DE 命中已执行编号序号：按该编号序号生成勘误记录；
        /// - 否则：按前序编号序号文件生成正向实际勘误后的值。
        /// </summary>
        private static List<NewDekwItem> BuildItemsForDe(NewKwde kwde, XmItem de, string fileMc, IList<NewDekwFile> priorForwardFiles)
        {
            // When the DE appears in any of the given files, items come straight from the entry.
            // Otherwise they are rebuilt from the current document using the file whose SXH equals
            // the entry's file SXH.
            if (IsDeInAnyExecutedKwdeFile(de, priorForwardFiles))
            {
                return _queryHelper.BuildItemsForKwde(kwde, de);
            }

            // No match, or a null list, gives a null target file, which is passed on to the helper
            // as it is.
            NewDekwFile targetFile = priorForwardFiles == null
                ? null
                : priorForwardFiles.FirstOrDefault(x => x != null && x.SXH == kwde.DekwFileSXH);

            return _queryHelper.BuildItemsForCurrentDocument(targetFile, de, fileMc);
        }

        private static void ApplyDekwItems(IList<NewDekwItem> items, XmItem de)
        {
            // Nothing is applied for an empty item list, a null DE, or a missing helper.
            if (items == null || items.Count <= 0 || de == null || _queryHelper == null)
                return;

            _queryHelper.ApplyItems(items, de);
        }

        private static bool IsDeInAnyExecutedKwdeFile(XmItem de, IList<NewDekwFile> executedFiles)
        {
            // False whenever the query helper is missing.
            return _queryHelper != null && _queryHelper.IsDeInAnyExecutedKwdeFile(de, executedFiles);
        }

        private static bool IsDeInKwdeFile(XmItem de, NewDekwFile file)
        {
            // False whenever the query helper is missing.
            return _queryHelper != null && _queryHelper.IsDeInKwdeFile(de, file);
        }

        #region 勘误费用展示：统一 displayInfo 读取入口

        /// <summary>
        /// 按定额/单位工程造价汇总表编号(DEBH)返回勘误展示信息，缓存 miss 返回 null。
        /// 调用方（主表编辑器、汇总表编辑器）按以下优先级自取：
        /// 人工费稳定锚用 AdjustedValue；其余优先 BaselineValue，
        /// HasData=false 时由调用方把一体化费用行保留最后一次非空费用快照。
        /// </summary>
        public static DekwRationDisplayInfo GetRationDisplayInfo(Document document, string debh)
        {
            // Returns null before the first Init, even though the cache could be built. The lookup
            // trims the key, and the dictionary ignores case.
            if (document == null || string.IsNullOrEmpty(debh))
                return null;
            if (!_inited)
                return null;
            EnsureDisplayInfoCache(document);
            if (_displayInfoCache == null)
                return null;

            DekwRationDisplayInfo info;
            return _displayInfoCache.TryGetValue(debh.Trim(), out info) ? info : null;
        }

        /// <summary>
        /// 当前定额/单位工程造价汇总表 DEBH 是否被已执行或被顺查中断仍生效的勘误撤销。
        /// 这个判断用于 UI 即时刷新：勘误视图里不能保留已被后续 XGDO 撤销的定额设计勘误锚点。
        /// </summary>
        public static bool IsRationCanceledByDekw(Document document, string debh)
        {
            // Walks every prepared file, not only the executed run, so a cancellation in a file
            // after a break still counts.
            if (document == null || document.Current64DefineInfo == null || string.IsNullOrEmpty(debh))
                return false;

            var normalizedDebh = debh.Trim();
            // An entry matches on either the trimmed DEBH or its converted form, ignoring case.
            var quxiaoDebh = NewKwde.ConvertDebh(normalizedDebh);

            bool cancelAtTable = false;
            bool restoreAfterCancel = false;

            foreach (var item in GetPreparedAllDekwFiles(document))
            {
                if (item == null || item.Kwdes == null)
                    continue;

                foreach (var kwde in item.Kwdes)
                {
                    // Unit-price entries are ignored here. They feed only the unit-price cache.
                    if (kwde == null || kwde.IsDedjbz == true)
                        continue;

                    var isCurrentDebh =
                        string.Equals(kwde.DEBH, normalizedDebh, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(kwde.DEBH, quxiaoDebh, StringComparison.OrdinalIgnoreCase);

                    if (!isCurrentDebh)
                        continue;

                    // Example: a cancel in file 1 gives true; a later XGDYCH entry in file 2
                    // restores it and gives false; a cancel in file 3 gives true again. A
                    // restore-type entry before any cancel has no effect.
                    if (kwde.IsQXGDWGCZJHKG)
                    {
                        cancelAtTable = true;
                        restoreAfterCancel = false;
                        continue;
                    }

                    if (kwde.IsXGDYCHRations || kwde.IsXGDYCHDeByGznr || kwde.IsXGDYCHDE)
                    {
                        if (cancelAtTable)
                            restoreAfterCancel = true;
                    }
                }
            }

            return cancelAtTable && !restoreAfterCancel;
        }

        /// <summary>
        /// 清除展示缓存，供外部在工程保存/关闭时主动释放。
        /// </summary>
        public static void ClearRationDisplayInfoCache()
        {
            _displayInfoDocument = null;
            _displayInfoCache = null;
        }

        private static void EnsureDisplayInfoCache(Document document)
        {
            // The cache is reused only for the same document instance. Another instance, or a
            // cache cleared by UnInit, forces a rebuild.
            if (_displayInfoCache != null
                && ReferenceEquals(_displayInfoDocument, document))
            {
                return;
            }

            var dict = new Dictionary<string, DekwRationDisplayInfo>(StringComparer.OrdinalIgnoreCase);
            var files = GetPreparedAllDekwFiles(document);

            GetPreparedContiguousExecutedFiles(document);
            // The keys come from every file, but each value is built only from the executed run.
            // So a DEBH that occurs only in files that were not executed gets null and is left
            // out.
            foreach (var file in files)
            {
                if (file == null || file.Kwdes == null)
                    continue;

                foreach (var kwde in file.Kwdes)
                {
                    if (kwde == null)
                        continue;

                    var debh = kwde.DEBH;
                    if (string.IsNullOrEmpty(debh))
                        continue;

                    DekwRationDisplayInfo info;
                    // Each distinct DEBH is built once, however many entries name it. Keys keep
                    // their original spelling, while matching ignores case.
                    if (!dict.TryGetValue(debh, out info))
                    {
                        info = BuildRationDisplayInfo(document, debh);
                        if (info == null)
                            continue;
                        dict[debh] = info;
                    }
                }
            }

            _displayInfoDocument = document;
            _displayInfoCache = dict;
        }

        /// <summary>
        /// 按编号按文件顺序重放，把勘误前后的值累积下来。
        /// 展示列优先取 BaselineValue 供汇总表下拉使用；
        /// 人工费不能跟随直接费量价实际值，因此稳定锚使用 AdjustedValue。
        /// 
        /// 取值规则：
        ///   人工/材料/机械三行（GZNR/DW/MC）来自 DE 级的 XGXGHJE_/XGXGSL_/XGXGJJ_。
        /// </summary>
        private static DekwRationDisplayInfo BuildRationDisplayInfo(Document document, string debh)
        {
            // Steps are taken in file order and then entry order. That order is the one
            // ResolveRationPropertyChain uses to find the final value.
            var files = GetPreparedContiguousExecutedFiles(document);

            var mcSteps = new List<DekwRationPropStep>();
            var dwSteps = new List<DekwRationPropStep>();
            var gznrSteps = new List<DekwRationPropStep>();

            foreach (var file in files)
            {
                if (file == null || file.Kwdes == null)
                    continue;

                foreach (var kwde in file.Kwdes)
                {
                    // The DEBH is matched ignoring case, in the same way as the cache keys.
                    if (kwde == null || !string.Equals(kwde.DEBH, debh, StringComparison.OrdinalIgnoreCase))
                        continue;

                    // 人工/材料/机械/GZNR 必须来自当前定额自身的 DE 级改写。
                    // CollectDeLevelModifySteps 内部先校验 IsDeLevelModifyKwde，
                    // 不是 DE 级修改的编号序号（如 GCL Modify 工日数量）会被自然跳过。
                    CollectDeLevelModifySteps(kwde, file.IsExecuted,
                        mcSteps, dwSteps, gznrSteps);
                }
            }

            // Null means no DE-level change, and the caller then leaves this DEBH out of the
            // cache.
            if (gznrSteps.Count == 0 && dwSteps.Count == 0 && mcSteps.Count == 0)
                return null;

            // GZNR 链必须作为单一链求解。跨文件重复修改同一人工费列时，
            // 仅用「第一条/最后一条」会丢掉中间文件的增量基线。
            string adjustedGznr, baselineGznr;
            ResolveRationPropertyChain(gznrSteps, out adjustedGznr, out baselineGznr);
            string adjustedMc, baselineMc;
            ResolveRationPropertyChain(mcSteps, out adjustedMc, out baselineMc);
            string adjustedDw, baselineDw;
            ResolveRationPropertyChain(dwSteps, out adjustedDw, out baselineDw);

            // Each value has trailing zeros after the decimal point trimmed. An empty result from
            // an unresolved chain is passed to the formatter as an empty string.
            return new DekwRationDisplayInfo
            {
                Debh = debh,
                AdjustedMcValue = StringValueFormatter.TrimTrailingZeroAfterDecimalCore(adjustedMc),
                BaselineMcValue = StringValueFormatter.TrimTrailingZeroAfterDecimalCore(baselineMc),
                AdjustedDwValue = StringValueFormatter.TrimTrailingZeroAfterDecimalCore(adjustedDw),
                BaselineDwValue = StringValueFormatter.TrimTrailingZeroAfterDecimalCore(baselineDw),
                AdjustedGzrValue = StringValueFormatter.TrimTrailingZeroAfterDecimalCore(adjustedGznr),
                BaselineGzrValue = StringValueFormatter.TrimTrailingZeroAfterDecimalCore(baselineGznr),
            };
        }

        /// <summary>
        /// 单属性多次修改只有一个最终基线；计算唯一贡献倍率后再反推基线。
        /// 这比逐条线性叠加更适合「修正定额工日」这类 OLDVALUE/NEWVALUE 属性链。
        /// </summary>
        private static void ResolveRationPropertyChain(IList<DekwRationPropStep> steps, out string adjustedValue, out string baselineValue)
        {
            // The result is empty when no NewValue in the chain parses as a number.
            double adjusted;
            double currentAdjusted = 0;
            bool hasCurrentAdjusted = false;
            var relativeFactors = new List<double>();

            if (steps != null)
            {
                // First pass: the adjusted value is the last NewValue that parses. The pass stops
                // after the first step from a file that was not executed, and that step's value
                // still counts.
                foreach (var step in steps)
                {
                    if (step == null)
                        continue;

                    if (double.TryParse(step.NewValue, out adjusted))
                    {
                        currentAdjusted = adjusted;
                        hasCurrentAdjusted = true;
                    }

                    if (!step.FileExecuted)
                        break;
                }
            }

            adjustedValue = "";
            baselineValue = "";
            if (!hasCurrentAdjusted)
                return;

            double sourceBaseline;
            // Second pass: every step whose OldValue and NewValue both parse with magnitudes above
            // Q.Tolerance adds a factor of NewValue divided by OldValue. It stops at the same
            // non-executed step as the first pass.
            foreach (var step in steps)
            {
                if (step == null || !double.TryParse(step.OldValue, out adjusted))
                    continue;

                double step_baseline;
                if (double.TryParse(step.OldValue, out sourceBaseline)
                    && Math.Abs(sourceBaseline) > Q.Tolerance
                    && double.TryParse(step.NewValue, out step_baseline)
                    && Math.Abs(step_baseline) > Q.Tolerance)
                {
                    relativeFactors.Add(step_baseline / sourceBaseline);
                }

                if (!step.FileExecuted)
                    break;
            }

            // Example: steps 100→120 and 120→150 give factors 1.2 and 1.25, with a product of 1.5.
            // The adjusted value is 150 and the baseline is 150 / 1.5 = 100.
            if (relativeFactors.Count > 0)
            {
                double factorProduct = 1;
                bool first = true;
                foreach (var item in relativeFactors)
                {
                    if (first)
                    {
                        factorProduct = item;
                        first = false;
                    }
                    else
                    {
                        factorProduct *= item;
                    }
                }

                // Every factor's terms are non-zero, so the product is non-zero for ordinary
                // magnitudes.
                double contributedBaseline = currentAdjusted / factorProduct;
                adjusted = currentAdjusted;
                adjustedValue = Convert.ToString(adjusted);
                baselineValue = Convert.ToString(contributedBaseline);
                return;
            }

            // With no usable factor (for example, every OldValue is zero), the baseline equals the
            // adjusted value.
            adjustedValue = Convert.ToString(currentAdjusted);
            baselineValue = adjustedValue;
        }

        /// <summary>
        /// 收集单条编号序号对应定额直接费上的定额级修改：
        /// 每个 XGXGHJE_/XGXGSL_/XGXGJJ_ 修改项都登记一组
        /// 「旧值 / 新值 / 该编号序号是否来自已执行文件」三元组。
        /// 调用方按编号序号顺序处理后由 ResolveRationPropertyChain 取最终结果。
        /// 该步骤不区分 DE 自身是否参与了本次编号序号修改，
        /// 也不要求 GZNR/DW/MC 同时存在，任意一条属性被改动都视为有效修改。
        /// </summary>
        private static void CollectDeLevelModifySteps(NewKwde kwde, bool fileExecuted, IList<DekwRationPropStep> mcSteps, IList<DekwRationPropStep> dwSteps, IList<DekwRationPropStep> gznrSteps)
        {
            // Only entries of a DE-level change type that carry at least one change field produce
            // steps.
            if (!IsDeLevelModifyKwde(kwde))
                return;

            if (!HasDeLevelModifyFields(kwde))
                return;

            // Each list gets a step only when its own field is non-empty, and every step's
            // OldValue is XGXGHJE_. For the DW list, old and new are the same field, so its factor
            // is 1 and its baseline equals its adjusted value.
            if (mcSteps != null && !string.IsNullOrEmpty(kwde.XGXGJJ_))
            {
                mcSteps.Add(new DekwRationPropStep
                {
                    OldValue = kwde.XGXGHJE_,
                    NewValue = kwde.XGXGJJ_,
                    FileExecuted = fileExecuted,
                });
            }
            if (dwSteps != null && !string.IsNullOrEmpty(kwde.XGXGHJE_))
            {
                dwSteps.Add(new DekwRationPropStep
                {
                    OldValue = kwde.XGXGHJE_,
                    NewValue = kwde.XGXGHJE_,
                    FileExecuted = fileExecuted,
                });
            }
            if (gznrSteps != null && !string.IsNullOrEmpty(kwde.XGXGSL_))
            {
                gznrSteps.Add(new DekwRationPropStep
                {
                    OldValue = kwde.XGXGHJE_,
                    NewValue = kwde.XGXGSL_,
                    FileExecuted = fileExecuted,
                });
            }
        }

        private static bool IsDeLevelModifyKwde(NewKwde kwde)
        {
            // Exact, case-sensitive comparison against two type names. An entry without XGDYCH
            // never counts.
            return kwde.XGDYCH != null
                && (kwde.XGDYCH.MC == "REPDEENTLIE" || kwde.XGDYCH.MC == "CHANGEENTRY");
        }

        /// <summary>
        /// 编号序号条目是否带有 DE 级修改字段（XGXGHJE_/XGXGSL_/XGXGJJ_）。
        /// </summary>
        private static bool HasDeLevelModifyFields(NewKwde kwde)
        {
            // Tests for non-null, not non-empty, so an entry whose fields are all empty strings
            // passes here but adds no step.
            return kwde.XGXGHJE_ != null
                || kwde.XGXGSL_ != null
                || kwde.XGXGJJ_ != null;
        }

        /// <summary>
        /// 判断 DE 的 DEBH 是否在指定编号序号文件中出现。
        /// 仅用于「DE 自身被勘误过」的判定。
        /// </summary>
        private static bool IsDeBhInKwdeFile(string debh, NewDekwFile file)
        {
            // Exact, case-sensitive comparison of DEBH, unlike the case-insensitive matching used
            // elsewhere in this class.
            if (string.IsNullOrEmpty(debh) || file == null || file.Kwdes == null)
                return false;
            foreach (var k in file.Kwdes)
            {
                if (k != null && k.DEBH == debh)
                    return true;
            }
            return false;
        }

        #endregion

        #region 定额单价生效值缓存

        /// <summary>
        /// 按定额编号(DEBH)返回勘误后生效的定额单价信息，缓存 miss 返回 null。
        /// </summary>
        public static DekwDedjEffectiveValues GetDedjEffectiveValues(Document document, string debh)
        {
            // Unlike GetRationDisplayInfo, this builds its cache even before Init has run.
            if (document == null || string.IsNullOrEmpty(debh))
                return null;
            EnsureDedjEffectiveCache(document);
            if (_dedjEffectiveCache == null)
                return null;

            DekwDedjEffectiveValues values;
            return _dedjEffectiveCache.TryGetValue(debh.Trim(), out values) ? values : null;
        }

        /// <summary>
        /// 清除定额单价生效值缓存。
        /// </summary>
        public static void ClearDedjEffectiveCache()
        {
            _dedjEffectiveDocument = null;
            _dedjEffectiveCache = null;
        }

        private static void EnsureDedjEffectiveCache(Document document)
        {
            if (_dedjEffectiveCache != null
                && ReferenceEquals(_dedjEffectiveDocument, document))
            {
                return;
            }

            var dict = new Dictionary<string, DekwDedjEffectiveValues>(StringComparer.OrdinalIgnoreCase);

            // Only the unbroken executed run is read, so unit-price entries in files after a break
            // are ignored.
            foreach (var file in GetPreparedContiguousExecutedFiles(document))
            {
                if (file == null || file.Kwdes == null)
                    continue;

                foreach (var kwde in file.Kwdes)
                {
                    if (kwde == null || kwde.IsDedjbz != true || string.IsNullOrEmpty(kwde.DEBH))
                        continue;

                    // A later entry for the same DEBH overwrites an earlier one. If files 1 and 2
                    // both set a unit price, file 2's value is the one kept.
                    dict[kwde.DEBH] = new DekwDedjEffectiveValues
                    {
                        DedjValue = kwde.XGXGHJE_
                    };
                }
            }

            _dedjEffectiveDocument = document;
            _dedjEffectiveCache = dict;
        }

        /// <summary>
        /// 是否跳过该定额的勘误处理。
        /// </summary>
        public static bool ShouldSkipDekwDe(XmItem de)
        {
            // Only a null item is skipped at present. Every path that applies corrections goes
            // through this check.
            return de == null;
        }

        private static void InvokeDekwDeAction(XmItem de, Action<XmItem> action)
        {
            // Does nothing for a missing action or a skipped item.
            if (action == null || ShouldSkipDekwDe(de))
                return;

            action(de);
        }

        /// <summary>
        /// 遍历工程文档中的全部定额。
        /// </summary>
        private static void ForEachDeInDocument(Document document, Action<XmItem> action)
        {
            // Visits the direct Items of each Fxgcs entry and skips null entries and entries
            // without an item list.
            if (document == null || action == null)
                return;

            foreach (var fxgc in document.Fxgcs)
            {
                if (fxgc == null || fxgc.Items == null)
                    continue;

                foreach (var x in fxgc.Items)
                    InvokeDekwDeAction(x, action);
            }
        }

        #endregion

        /// <summary>
        /// One old/new pair for one property, plus whether its file was executed. Resolving a chain
        /// stops after the first step whose file was not executed.
        /// </summary>
        private sealed class DekwRationPropStep
        {
            public string OldValue { get; set; }

            public string NewValue { get; set; }

            public bool FileExecuted { get; set; }
        }
    }
}
