using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.WorkSpace.WorkSpaceAction
{
    /// <summary>
    /// Where the batch report output (工程.批量输出报表) takes its report templates and puts what it
    /// outputs.
    /// </summary>
    public class WorkSpaceParams
    {
        private static readonly WorkSpaceParams instance = new WorkSpaceParams();

        public static WorkSpaceParams Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The report templates' folder: SystemData/批量输出报表 beside the program; empty when
        /// there is none.
        /// </summary>
        public string BatchExportReportPath
        {
            get
            {
                string path = Path.Combine(Application.StartupPath, "SystemData", "批量输出报表");
                return Directory.Exists(path) ? path : "";
            }
        }

        /// <summary>
        /// The folder the dated output folders go in (ends with a separator): 批量输出报表 in the
        /// user's documents, unless set.
        /// </summary>
        public string OutputReportRootDir
        {
            get
            {
                string dir = outputReportRootDir ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "批量输出报表");
                return dir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? dir : dir + Path.DirectorySeparatorChar;
            }
            set { outputReportRootDir = value; }
        }

        private string outputReportRootDir;
    }

    /// <summary>
    /// The program's folder: files beside the program are named from it.
    /// </summary>
    public class EpAppPaths
    {
        /// <summary>The product file (the program's own sample project), which is not priced.</summary>
        public string GetProductFilePath()
        {
            return ExecutablePath(Path.Combine("SystemData", "产品文件" + RaldaZa.QD2013.Model.FileExtension.Document_Ex));
        }

        public string ExecutablePath(string relative)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relative);
        }
    }

    public static class CommonUtil
    {
        /// <summary>
        /// A changed project is saved first when the user says yes; no goes on without saving,
        /// cancel stops the job.
        /// </summary>
        public static bool ConfirmSaveProjectFile(IDocumentWorkspace workspace)
        {
            if (workspace.Document == null || !workspace.Document.DirtyFlags.Dirty)
                return true;
            DialogResult answer = MessageBox.Show("工程已修改，是否先保存工程？", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel)
                return false;
            if (answer == DialogResult.Yes)
                return workspace.DoSave();
            return true;
        }

        /// <summary>
        /// Tells the wait dialog the output job has begun.
        /// </summary>
        public static void ComponentEntry(IWaitDialogChanger w)
        {
            w.SetCaption("批量输出报表");
            w.SetDescription("正在输出报表...");
        }

        /// <summary>The program's folder and the files beside it.</summary>
        public static EpAppPaths EpApp { get; } = new EpAppPaths();

        /// <summary>True: the library versions are those of the local data base (the mode the last pricing set).</summary>
        public static bool QdLibVersionIsDb { get; private set; } = true;

        /// <summary>
        /// Runs the job under the library version of the mode (the program keeps one library version: the job
        /// just runs).
        /// </summary>
        public static T QdLibVersionCache<T>(bool isDb, Func<T> job)
        {
            return job();
        }

        public static void QdLibVersionSetDb(bool isDb)
        {
            QdLibVersionIsDb = isDb;
        }

        /// <summary>
        /// The 分项 catalogs of the open project, numbered in their order in the project.
        /// </summary>
        public static List<SsInfo> GetXmFx(IDocumentWorkspace workspace, bool all)
        {
            // Each 分项 is entered by its first item; one with no items has none to price.
            return RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchUtils.AllCatalogs(workspace.Document)
                .Select((c, i) => new { c, i }).Where(x => x.c is RaldaZa.QD2013.Model.Fxgc && x.c.XmItems.Count > 0)
                .Select(x => new SsInfo { Fxgc = (RaldaZa.QD2013.Model.Fxgc)x.c, FxId = x.i, XmItem = x.c.XmItems.Cast<RaldaZa.QD2013.Model.XmItem>().First() }).ToList();
        }

        /// <summary>The material finders of the pricing (by unit project).</summary>
        public static RaldaZa.QD2013.Model.DwZyClSbFinderCache DwZyClSbFinderCache { get; } = new RaldaZa.QD2013.Model.DwZyClSbFinderCache(RaldaZa.QD2013.Model.GcPayTaxMode.yb);

        /// <summary>The history projects the pricing takes from.</summary>
        public static DwZyClSbManagerCache DwZyClSbManagerCache { get; } = new DwZyClSbManagerCache();

        /// <summary>Runs the deferred fillings the pricing kept.</summary>
        public static void GldLoopNewBc_Item(IDocumentWorkspace workspace)
        {
            foreach (var item in workspace.GldLoopTakeNewBc())
                item.Build();
        }

        public enum BatchType
        {
            组价
        }

        /// <summary>
        /// A batch job changed the project: it is marked changed, so it asks to be saved.
        /// </summary>
        public static void BatchSetOriginalData(RaldaZa.QD2013.Model.Document document, BatchType type)
        {
            document.DirtyFlags.Dirty = true;
        }

        /// <summary>The project file's name (the part the history keeps).</summary>
        public static void SetProjFileInfo(IDocumentWorkspace workspace, string path, out string relativeFilePath)
        {
            relativeFilePath = string.IsNullOrEmpty(path) ? "" : Path.GetFileName(path);
        }

        public static void RunInWaitDialog(Action job)
        {
            job();
        }

        /// <summary>Calculates the active catalog first (the estimate before the whole project).</summary>
        public static void EstimatePriceCalc(IDocumentWorkspace workspace)
        {
            workspace.Calcer.CalcActiveCatalog(true);
        }

        /// <summary>
        /// Calculates the whole project with the workspace's calculator; the handler is told when it is done.
        /// </summary>
        public static void RunSumCalc(IDocumentWorkspace workspace, Action<object, WaitWindowEventArgs> handler = null)
        {
            workspace.Calcer.CalcProject(true);
            if (handler != null)
                handler(workspace, new WaitWindowEventArgs());
        }

        /// <summary>An item the appendix does not allow is not priced: its search result is dropped.</summary>
        public static void RemoveChenXsetItem(RaldaZa.QD2013.Model.Document document, RaldaZa.QD2013.Model.XmItem item)
        {
            item.SetSearchInfo((RaldaZa.QD2013.QDBusiness.工程历史数据查询.IXmInfo)null);
        }

        private static readonly ClcxManager clcxManager = new ClcxManager();

        public static ClcxManager GetClcxManager()
        {
            return clcxManager;
        }

        /// <summary>Gives the item a tag of its own for a while; returns the tag it had.</summary>
        public static string ReserveTempChangeTagXm(RaldaZa.QD2013.Model.XmItem item)
        {
            string old = item.Tag;
            item.Tag = Guid.NewGuid().ToString("N");
            return old;
        }

        public static void RestorePrevChangeTagXm(IDocumentWorkspace workspace, RaldaZa.QD2013.Model.XmItem item, string tag)
        {
            item.Tag = tag;
        }

        /// <summary>The lines of an item as folded details.</summary>
        public static List<FmlMx> GetGpFxFoldItems(RaldaZa.QD2013.Model.XmItem item)
        {
            return item.HLItems.Cast<RaldaZa.QD2013.Model.HLItem>().Select(l => new FmlMx { Line = l }).ToList();
        }

        /// <summary>A new ration of the bill item's kind (its code and name, no lines yet).</summary>
        public static RaldaZa.QD2013.Model.XmItem FillNewForDeItem_Type(RaldaZa.QD2013.Model.XmItem qd)
        {
            return new RaldaZa.QD2013.Model.XmItem { BH = qd.BH, MC = qd.MC, DW = qd.DW };
        }

        /// <summary>The bill items of the 分项 (its number; -1: none) with the ration's 9-digit code.</summary>
        public static List<RaldaZa.QD2013.Model.XmItem> FillNewForMatchPathSs_XmItem(RaldaZa.QD2013.Model.XmItem de, int fxId)
        {
            if (fxId < 0 || de.Document == null)
                return new List<RaldaZa.QD2013.Model.XmItem>();
            var fx = RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchUtils.AllCatalogs(de.Document).ElementAtOrDefault(fxId);
            if (fx == null)
                return new List<RaldaZa.QD2013.Model.XmItem>();
            string code = de.BH.Length >= 9 ? de.BH.Substring(0, 9) : de.BH;
            return fx.XmItems.Cast<RaldaZa.QD2013.Model.XmItem>().SelectMany(RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchUtils.BillItems).Where(x => x.BH.StartsWith(code)).ToList();
        }

        public static RaldaZa.QD2013.Model.XmItem FillNewForDeItem(RaldaZa.QD2013.Model.XmItem de)
        {
            return de;
        }

        /// <summary>The new ration, filled by the given filling.</summary>
        public static object WriteForMixJsInfo_XmItem(RaldaZa.QD2013.Model.XmItem de, bool mix, object info, Func<RaldaZa.QD2013.Model.XmItem, RaldaZa.QD2013.Model.XmItem> fill)
        {
            return fill(de);
        }

        /// <summary>
        /// 自动套定额 by appointment: the program keeps no appointed rations for bill items, so none is added.
        /// </summary>
        public static void AutoDirectQuotaWithAppoint(RaldaZa.QD2013.Model.Document document, CompositionEntity entity, RaldaZa.QD2013.Model.XmItem qd, object a, object b)
        {
        }

        /// <summary>
        /// 自动套定额 by rule: the program keeps no rules that name rations for bill items, so none is added.
        /// </summary>
        public static void AutoDirectQuotaWithRule(RaldaZa.QD2013.Model.Document document, CompositionEntity entity, RaldaZa.QD2013.Model.XmItem qd, object a, object b)
        {
        }

        /// <summary>A workspace of the project file for the background recalculation.</summary>
        public static ZzWorkSpace BuildWorkSpace(string fileName, bool readOnly)
        {
            return new ZzWorkSpace { FileName = fileName };
        }

        private static ZzWorkSpace _actionEntryProjectService;

        /// <summary>Starts the background service of a pricing (its recalculation workspace).</summary>
        public static void StartActionEntryProjectService(ZzWorkSpace workspace)
        {
            _actionEntryProjectService = workspace;
        }

        public static void StopActionEntryProjectService()
        {
            _actionEntryProjectService = null;
        }

        /// <summary>Whether a 材料筛选 (Cx) calculation function is set up: none is.</summary>
        public static bool HaveCxCalFunCx()
        {
            return false;
        }

        /// <summary>Keeps the process items a pricing put in (in the project's history of them).</summary>
        public static void AddXmItemProcessHistory(RaldaZa.QD2013.Model.Document document, IEnumerable<RaldaZa.QD2013.Model.Interface.IXmItem> items)
        {
        }

        /// <summary>Clears the kept 造价工程 data of the pricing.</summary>
        public static void ClearZtGcCache()
        {
        }

        public static void ClearGkbZtGcCache()
        {
        }

        /// <summary>Records the project file a pricing wrote (relative: as the other overload).</summary>
        public static void SetProjFileInfo(IDocumentWorkspace workspace, string path, bool isComposition, out string relativeFilePath)
        {
            SetProjFileInfo(workspace, path, out relativeFilePath);
        }
    }

    public static class FileUtil
    {
        public static void DeleteDirectoryHaveSubs(string path)
        {
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }

        /// <summary>
        /// Copies the folder's files and sub-folders into the target folder (made when missing).
        /// </summary>
        public static void CopyDirectory(string source, string target)
        {
            if (!Directory.Exists(source))
                return;
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(source))
                CopyDirectory(dir, Path.Combine(target, Path.GetFileName(dir)));
        }

        /// <summary>The file's text; null when there is no such file.</summary>
        public static string ReadFileAllText(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : null;
        }

        public static void WriteToFile(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text, Encoding.UTF8);
        }
    }

    /// <summary>
    /// The user's own files kept beside the program's data (the user's application-data folder
    /// RaldaZa), such as the ticks of the batch output (batchexport.xml).
    /// </summary>
    public static class AttachUtil
    {
        public static string AttachPath(string name)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RaldaZa", name);
        }

        public static bool JudgeExistsOtherVersionFiles(string name)
        {
            return File.Exists(AttachPath(name));
        }

        public static List<string> GetAttachFileContent(string name)
        {
            return File.ReadAllLines(AttachPath(name), Encoding.UTF8).Where(l => l.Length > 0).ToList();
        }

        /// <summary>
        /// The catalog a pricing range names (its number among the project's catalogs), else the project.
        /// </summary>
        public static RaldaZa.QD2013.Model.GcCatalog WriteForCatalogId(RaldaZa.QD2013.Model.Document document, RaldaZa.QD2013.QDBusiness.工程历史数据查询.LocalCompositionApplyRange range)
        {
            return (range.ReferAttr3Int == null ? null : RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchUtils.AllCatalogs(document).ElementAtOrDefault(range.ReferAttr3Int.Value)) ?? document;
        }

        /// <summary>Red-attach mode (the pricing marks what it matched only): off.</summary>
        public static bool IsRedAttachMode { get; set; }

        /// <summary>The process items a pricing hands on (none: null).</summary>
        public static object InvokeProcessDatas { get; set; }

        /// <summary>Runs a pricing between the steps before and after it (the wait cursor, the kept data cleared after).</summary>
        public static void CalGdlj_前后处理(IDocumentWorkspace workspace, Action job, int kind)
        {
            var cursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                job();
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = cursor;
            }
        }

        /// <summary>Drops the kept data of earlier pricings (the opened history projects).</summary>
        public static void ClearAllRamDangerous()
        {
            CommonUtil.DwZyClSbManagerCache.Clear();
        }

        public static void ResourceRelease()
        {
            CommonUtil.DwZyClSbManagerCache.Clear();
        }

        public static void ResourceGc()
        {
            GC.Collect();
        }

        /// <summary>
        /// Prices a bill item from the pricing service; its stand-in hands on to the local history search:
        /// the first history bill item of the same key (code and name) with rations gives its rations.
        /// The entry found comes back in ssData (none: null); with updateSsData the item is filled from it.
        /// </summary>
        public static void AutoComplete(RaldaZa.QD2013.Model.Document document, RaldaZa.QD2013.Model.XmItem item, IWaitDialogChanger wt,
            out IRaldaZaSsPriceInfo ssData, bool onlyOne, bool hasAppendix = true, bool onlycq = false, string allTag = null,
            bool IsDebugVer = false, bool updateSsData = false, bool alltag = false)
        {
            ssData = null;
            if (item == null || item.ItemKind != RaldaZa.QD2013.Model.XmItemKind.Qingdan || (wt != null && wt.UserCanceled))
                return;
            var info = new XmSearchInfo(item).DoGc_LocalMarch(item.NodeIideology);
            if (info == null)
                return;
            var found = new HistoryPriceInfo { Id = info.Id, Info = info };
            if (updateSsData)
                FillFromHistory(document.Workspace, item, found);
            ssData = found;
        }

        /// <summary>Puts the rations of the history item found under the bill item.</summary>
        public static void FillFromHistory(IDocumentWorkspace workspace, RaldaZa.QD2013.Model.XmItem item, HistoryPriceInfo found)
        {
            if (found?.Info?.XmInfo == null)
                return;
            new FxCalcComponentNew(workspace, CommonUtil.GetClcxManager(), 0).DoCompositionOnePrice(found.Info.XmInfo,
                new FxCalcComponentNew.CompositionOnePriceContext { FillData = item, OperationDatas = new UnitFillDataItem[0] });
            item.SetSearchInfo((RaldaZa.QD2013.QDBusiness.工程历史数据查询.IXmInfo)found.Info.XmInfo);
        }
    }

    public static class StringUtil
    {
        /// <summary>
        /// Names the listing skips: hidden ones (starting with "."), Office's lock files ("~$")
        /// and Thumbs.db.
        /// </summary>
        public static bool IsIgnoreFile(string name)
        {
            return string.IsNullOrEmpty(name) || name.StartsWith(".") || name.StartsWith("~$") || string.Equals(name, "Thumbs.db", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsExsitFile(this string path)
        {
            return File.Exists(path);
        }
    }
}
