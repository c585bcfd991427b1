using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Lock;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDBusiness.Utils;
using RaldaZa.QD2013.QDBusiness.Qb;
using RaldaZa.QD2013.QDCommon.Interface;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Text;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 福建地方政策化文件Sheet的基类
    /// </summary>
    [DisableAutoCalc]
    [DisableAutoSave]
    partial class BaseFjDzExportAction : DocumentWorkspaceAction
    {

        public bool CheckCl(IDocumentWorkspace workspace)
        {
            var doc = workspace.Document;//当前活动工作簿

            return true;
        }

        /// <summary>
        /// 执行导出
        /// </summary>
        public void ExeExport(IDocumentWorkspace workspace, string kind, FjDzType fjdzType)
        {
            // Save folder and file name start empty. kind becomes the option's name, and the
            // remaining modes are the same for every caller of this overload.
            ExeParas p = new ExeParas("", ""
                , new FjdzExportOption(kind, true, fjdzType
                , BetViewMode.清单, ExportControlMode.只读, NoneActionMode.不操作
                , FjdzExplainDef.定额说明UnitIncludedLabourAssemblySet, null)
                , MyWaitFormUtil.Instance);
            // A null result ends the command without any message, unlike the other overload.
            ResultLog rl = DoExport(workspace, new DefaultReportBuilder() { Workspace = workspace }, p);
            if (rl == null)
                return;

            if (rl.IsSuccess)
            {
                // The path is read from the static ResultLog.SavePath, not from rl, so it is
                // whatever the latest ResultLog.Init stored.
                OutputPathWorkspaceAction.ShowMruItem(ResultLog.SavePath);
                ShellUtil.ShellOpenFile(ResultLog.SavePath);
            }
            else
            {
                // A failure with a null or empty message shows nothing.
                if (rl.Msg.NotNullOrEmpty())
                    MsgBox.ShowError(rl.Msg);
            }
        }

        /// <summary>
        /// Always exports as FjDzType.导出为定额计价 with an empty kind, passing the caller's report
        /// builder to DoExport.
        /// </summary>
        public void ExeExport(IDocumentWorkspace workspace, ExportParas paras, IReportBuilder reportBuilder, Stream excelStream = null)
        {
            ExeParas p = new ExeParas("", ""
                , new FjdzExportOption("", true, FjDzType.导出为定额计价
                , BetViewMode.清单, ExportControlMode.只读, NoneActionMode.不操作
                , FjdzExplainDef.定额说明UnitIncludedLabourAssemblySet, null)
                , MyWaitFormUtil.Instance);
            ResultLog rl = DoExport(workspace, reportBuilder, p);
            if (rl == null)
            {
                // Here a null result is reported as an unclear calculation state, and the user is
                // asked to compute direct unit prices first.
                MsgBox.ShowError("无法判清楚该计价单是真实计价前数据还是计算直接单价后的数据，请先计算直接单价试试!");
                return;
            }

            if (rl.IsSuccess)
            {
                OutputPathWorkspaceAction.ShowMruItem(ResultLog.SavePath);
                // DoExport can set IsNeedCalcProject on p. The notice blocks until dismissed, so
                // the file opens only afterwards.
                if (p.IsNeedCalcProject)
                    MessageBox.Show(@"计价软件需要根据标准增值税（13%）、企业所得税（20%）、城市建设维护税（7%）、教育费附加费（3%）等税费，反新批获取达到实施充分竞争目标的约束性要求，反算说明见慧算计价系统-常用功能-工程报表-费用组成表；请重新计算直接单价再导出数据(一般工程选择附录A.4：工程指标统计表；如果是电气工程选择附录A.10；给排水选择附录A.11；消防给排水选择附录A.12；建设工程选择附录A.13；市政工程选择附录A.14；安装工程选择附录A.15；市政管道选择附录A.16；市政绿化选择附录A.17；市政路灯选择附录A.18；市政道路选择附录A.19；弱电（含智能建筑）选择附录A.20；绿化选择附录A.21；单体住宅楼选择附录A.22）。");
                ShellUtil.ShellOpenFile(ResultLog.SavePath);
            }
            else
            {
                if (rl.Msg.NotNullOrEmpty())
                    MsgBox.ShowError(rl.Msg);
            }
        }

        /// <summary>
        /// Runs only when IsFilterVersion is set. Each item of every fee module is checked against
        /// option.JGTZData, and the first mismatch throws, ending the check.
        /// </summary>
        private void CheckBidRecord(Document document, FjdzExportOption option)
        {
            var bid = document.Project.GetService<FyTable>();
            if (document.Project.IsFilterVersion)
            {
                foreach (var module in bid.Modules)
                {
                    foreach (var item in module.Datas)
                    {
                        // mode depends only on the export type and the CxProperty flags. A value
                        // of 12 skips the item.
                        int mode = 31;
                        string bz = Enum.GetName(typeof(FjDzType), option.FjDzType);
                        if (bz.Contains("省文明施工措施费项目"))
                        {
                            if (!document.CxProperty.IncludeWmsgcsSfdlf && !document.CxProperty.Include危险源措施费)
                                mode = 12;
                        }
                        if (option.FjDzType == FjDzType.导出为投标单位机械费组合法)
                            mode = 12;
                        if (option.FjDzType == FjDzType.导出为招标控制价机械费组合法)
                            mode = 12;
                        if (option.FjDzType == FjDzType.导出为投标单位工料机组合法)
                            mode = 12;
                        if (option.FjDzType == FjDzType.招标控制价工料机组合法)//定额计价成果转报标底Excel（工料机组合法）
                            mode = 12;
                        if (option.FjDzType == FjDzType.导出为建筑面积计算规范符合性说明表)
                            mode = 12;
                        if (option.FjDzType == FjDzType.导出为消耗量对比说明表)
                            mode = 12;
                        if (mode == 12)
                            continue;

                        // IncludeAppendixD selects the fee-name list. Items whose FyName is not in
                        // it are skipped.
                        var kls = document.CxProperty.IncludeAppendixD ? CxUtils.ListAO : CxUtils.ListBO;
                        if (!kls.Contains(item.FyName)) continue;
                        else
                        {
                            if (option.FjDzType == FjDzType.导出为消耗量对比说明表)
                                continue;
                            if (option.FjDzType == FjDzType.导出为清单指引L小工程表插图印章通行)
                                continue;
                            if (option.FjDzType == FjDzType.导出为清单指引L_1反算数据表)
                                continue;
                            if (option.FjDzType == FjDzType.导出为清单指引L小工程表)
                                continue;
                            if (option.FjDzType == FjDzType.导出为清单指引L_1)
                                continue;
                            if (option.FjDzType == FjDzType.导出为清单指引L独立费用)
                                continue;
                            if (option.FjDzType == FjDzType.导出为解析确定)
                                continue;
                            if (option.FjDzType == FjDzType.导出为单价工料机显示示例表)
                                continue;
                        }

                        // The lookup key is the module's Schedule, the item's ColumnC and the
                        // document's province.
                        var sb = option.JGTZData.FindByXmbhAndProvince(module.Schedule, item.ColumnC, document.BasicInfo.Province);
                        bool isNoRows = module.Datas == null || module.Datas.Count <= 0;
                        bool rel = sb == null && !isNoRows;
                        bool ret = sb != null && isNoRows;
                        // No match while the module has rows, or a match while it has none, counts
                        // as a mismatch. The message names the module and the item code.
                        if (rel || ret)
                            throw new Exception("预算表和见证造价数据表数据不匹配，请检查：见证造价，数据表【" + module.FyName + "】,编号为【" + item.ColumnC + "】！");
                    }
                }
            }
        }

        /// <summary>
        /// 额外信息，表头填写用
        /// </summary>
        public class ResultLog
        {

            /// <summary>
            /// 保存路径，这个涉及到实例化即只读的私用变量
            /// </summary>
            public static string SavePath { get; set; }
            /// <summary>
            /// 那样名称，这个涉及到实例化即只读的私用变量
            /// </summary>
            public static string FileName { get; set; }

            /// <summary>
            /// 单个单位造价
            /// </summary>
            public static double JE { get; set; }

            /// <summary>
            /// 安全文明措施费
            /// </summary>
            public static double AQWMSGF { get; set; }

            /// <summary>
            /// 直接费
            /// </summary>
            public static double ZLJ { get; set; }

            /// <summary>
            /// 直接工程费
            /// </summary>
            public static double ZYZGJ { get; set; }

            /// <summary>
            /// 措施费 
            /// </summary>
            public static double ZCBFWF { get; set; }

            /// <summary>
            /// 间接费(规费 )
            /// </summary>
            public static double JGHJ { get; set; }

            /// <summary>
            /// 从工程中获取的业绩备案信息，注意由MyGcLogInfo获得业绩备案信息只是完整性的判断，这个属性对导出导则第一，二据表来说
            /// 不适用，因为其中可能缺一些信息，如【导出为业绩备案导则】获得的文件列表为空，类似的情况业主盖章标志及日期为空。
            /// </summary>
            public static MyGcLogInfo MyGcLogInfo { get; set; }

            /// <summary>
            /// 控制价编制单位名称
            /// </summary>
            public static string TbrMc { get; set; }

            /// <summary>
            /// 锁名称集合
            /// </summary>
            public static IEnumerable<string> LockNames { get; set; }

            /// <summary>
            /// 执行导出前的一次性初始化，必须要先执行该方法
            /// </summary>
            public static void Init(string savePath, Document doc, string fileName)
            {

                // The space-joined string is built once here, then split, trimmed and
                // de-duplicated. Consecutive spaces leave at most one empty entry. Only the trim
                // and Distinct rerun on each enumeration.
                LockNames = ILockContent.EachItem<ILockContent, string>(IdentHeader.Instance.MyLockInfo.LockContents,
                    new StringBuilder(1000), (sb, c) => c.SetLockName(sb)).Split(' ').Select(p => p.Trim()).Distinct();

                // All results are static and shared by every export. Each Init overwrites them, so
                // readers see the values of the latest call.
                ResultLog.TbrMc = doc.BasicInfo.TbrMc;

                ResultLog.SavePath = savePath;

                ResultLog.FileName = fileName;

                ResultLog.AQWMSGF = doc.QdGljCalcPackage.Calc["安全文明措施费(福建)"].Total;

                double zcb = 0;
                // Only calculated list items flagged IsClfl add their ComSum.
                foreach (var item in doc.QdGljCalcPackage.CalcBasedQd.QdCalcedInfo.Where(w => w.IsCalced && w.QDInfo.IsClfl))
                {
                    zcb += item.ComSum;
                }
                // Example: measures 100000, safety fee 30000 and flagged items 20000 give ZCBFWF =
                // 50000.
                ZCBFWF = doc.QdGljCalcPackage.Calc["措施项目费"].Total - ResultLog.AQWMSGF - zcb;

                JGHJ = doc.QdGljCalcPackage.Calc["工程造价"].Total;
                JE = doc.ProUnitPriceConsult;
                // Example: 80000.123 + 1000 + 500 + 250 = 81750.123, stored as 81750.12.
                ResultLog.ZLJ = Math.Round(doc.QdGljCalcPackage.TotalQdCalcZLF + doc.GetExtSum(GljType.人工) + doc.GetExtSum(GljType.材料) + doc.GetExtSum(GljType.机械), 2);
                double sbzgjhj = doc.QdGljCalcPackage.Calc["设备暂估价"].Total;
                // Must follow the ZLJ and ZCBFWF assignments it reads. With 5000 of equipment
                // estimates: 81750.12 + 50000 + 5000 = 136750.12.
                ResultLog.ZYZGJ = ResultLog.ZLJ + ResultLog.ZCBFWF + sbzgjhj;
            }

            private static double GetPriceByBl(ICalcedInfo calcedInfo, FyTable ft, string bl)
            {
                return (calcedInfo.Bid * CalcUtil.Get具备施工条件的百分率(ft)) * CalcUtil.Get费用计算基础(calcedInfo.Qd) * DecimalUtil.ToRate(CalcUtil.Get按照施工条件增减百分率(bl));
            }

            public static void Clear(List<ResultLog> list)
            {
                list.Clear();
            }

            /// <summary>
            /// 是否成功
            /// </summary>
            public bool IsSuccess { get; set; }

            /// <summary>
            /// 信息
            /// </summary>
            public string Msg { get; set; }

            /// <summary>
            /// 目标文件
            /// </summary>
            public string DestFile { get; set; }

            public ResultLog()
            {
            }

            public ResultLog(bool isSuccess, string msg)
            {
                IsSuccess = isSuccess;
                Msg = msg;
            }
        }

        /// <summary>
        /// 执行参数
        /// </summary>
        internal class ExeParas
        {
            /// <summary>
            /// Starts false. ExeExport reads it after DoExport to decide whether to show the
            /// recalculation notice.
            /// </summary>
            private bool _IsNeedCalcProject;
            /// <summary>
            /// 是否需要重新计算工程
            /// </summary>
            internal bool IsNeedCalcProject
            {
                get { return _IsNeedCalcProject; }
                set { _IsNeedCalcProject = value; }
            }

            private string _saveDir;
            /// <summary>
            /// 保存的文件夹
            /// </summary>
            internal string saveDir
            {
                get { return _saveDir; }
                set { _saveDir = value; }
            }

            private string _fileName;
            /// <summary>
            /// 文件名
            /// </summary>
            internal string fileName
            {
                get { return _fileName; }
                set { _fileName = value; }

            }

            private FjdzExportOption _option;
            /// <summary>
            /// 导出选项
            /// </summary>
            internal FjdzExportOption option
            {
                get { return _option; }
                set { _option = value; }
            }

            private IWaitDialogChanger _waitForm;
            /// <summary>
            /// 等待蒙板
            /// </summary>
            internal IWaitDialogChanger waitForm
            {
                get { return _waitForm; }
                set { _waitForm = value; }
            }

            private QbOptions _QbOptions;
            /// <summary>
            /// 清标选项
            /// </summary>
            internal QbOptions QbOptions
            {
                get { return _QbOptions; }
                set { _QbOptions = value; }
            }

            /// <summary>
            /// 构造一个执行参数
            /// </summary>
            /// <param name="s">保存的文件夹</param>
            /// <param name="f">文件名</param>
            /// <param name="o">导出选项</param>
            /// <param name="w">等待蒙板</param>
            internal ExeParas(string s, string f, FjdzExportOption o, IWaitDialogChanger w)
            {
                saveDir = s;
                fileName = f;
                option = o;
                waitForm = w;
                // QbOptions always starts null, and no constructor argument sets it.
                QbOptions = null;
            }
        }

        /// <summary>
        /// The base runs no export of its own: each export command over it overrides this, and
        /// ExeExport is called directly.
        /// </summary>
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            return null;
        }

        /// <summary>
        /// The view the command works in: the pages of a workspace that holds a project are a sheet
        /// view of it; a workspace without a project gives none.
        /// </summary>
        protected IDocumentView GetActiveView(IDocumentWorkspace workspace)
        {
            return workspace == null || workspace.Document == null ? null : new WorkspaceSheetView(workspace);
        }

        /// <summary>
        /// The number columns of the budget data, which keep their own default (no "") for new rows.
        /// </summary>
        protected static readonly string[] XjXmmcExclude = { "zhdj", "hj" };

        /// <summary>
        /// Writes the exchange file (福建建设工程造价电子数据资源交换导则): the project, its units
        /// (DWGC), their sections (FBGC) and the bill items (QDXM) of the budget data, to the
        /// options' save path; the report's workbook goes beside it (.xls). A path that can't be
        /// written is told; false then.
        /// </summary>
        protected bool ExportFjzczyjh(ExportParas paras, System.Data.DataTable dt, Stream xls, string title)
        {
            string path = paras.SavePath;
            if (string.IsNullOrEmpty(path))
                return false;
            try
            {
                WriteExchangeFile(paras, dt, path);
                if (xls != null)
                {
                    using (FileStream stream = File.Create(Path.ChangeExtension(path, ".xls")))
                    {
                        xls.Position = 0;
                        xls.CopyTo(stream);
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // A file that can't be written there (its folder is a file, or refuses access) is told.
                AppMessageBox.ShowHintMessage(title + "导出失败：" + ex.Message);
                return false;
            }
            AppMessageBox.ShowHintMessage(title + "导出成功：" + path);
            return true;
        }

        /// <summary>
        /// The report's workbook of the kind (its report in the guideline's report group).
        /// </summary>
        private static MemoryStream ReportXls(string report)
        {
            IReadDatabaseCommon iReadDatabaseCommon = new IReadDatabaseCommon();
            iReadDatabaseCommon.BuilderSearchResult("福建造价数据交换导则", report);
            return iReadDatabaseCommon.OutReportBuilder.ExportXlsStream(iReadDatabaseCommon.OutReportBuilder.ParameterCollection);
        }

        /// <summary>
        /// Writes the guideline's exchange file of the export's own kind (paras.Mode) and options to the path its
        /// options dialog took, with the 导出导则 report's workbook beside it.
        /// </summary>
        protected IHistoryMemento ExportGuideline(ExportParas paras, System.Data.DataTable dt)
        {
            ExportFjzczyjh(paras, dt, ReportXls("导出导则"), "福建建设工程造价电子数据资源交换导则");
            return null;
        }

        /// <summary>
        /// The kinds that write no price: the published bill lists (招标清单(公布用), 招标清单(含定额)(公布用)).
        /// </summary>
        private static readonly string[] UnpricedKinds = { "yslv4", "yslv5" };

        /// <summary>
        /// The kinds that write each bill item's rations under it (DEZM): 招标清单(含定额)(公布用) and 导出为定额计价.
        /// </summary>
        private static readonly string[] KindsWithRations = { "yslv5", "导出为定额计价" };

        /// <summary>
        /// The document's bill data as an exchange file of the kind (业绩备案, …) at path, with no
        /// dialog or message: what the export commands write.
        /// </summary>
        internal static void WriteExchangeFile(Document doc, string kind, string path)
        {
            ExportParas paras = new ExportParas { FileName = doc.FileName, DzVer = "G2017", Mode = kind, SavePath = path };
            MainSystemWorkspace.ExportZtbData(paras.FileName, "定额");
            WriteExchangeFile(paras, QwFjdzCommon.GetBudgetReportData(paras.FileName).Tables[0], path);
        }

        /// <summary>
        /// The exchange file of the export's kind (paras.Mode): a published bill list (UnpricedKinds) writes
        /// no price (items, sections, materials); the kinds with rations (KindsWithRations) write each item's
        /// rations under it. The bid-evaluation options (清标选项) have no place in the file.
        /// </summary>
        private static void WriteExchangeFile(ExportParas paras, System.Data.DataTable dt, string path)
        {
            bool priced = !UnpricedKinds.Contains(paras.Mode);
            bool withRations = KindsWithRations.Contains(paras.Mode);
            var units = new List<global::QB.Model.FJ.DWGC>();
            System.Data.DataSet data = dt.DataSet ?? QwFjdzCommon.GetBudgetReportData(paras.FileName);
            System.Data.DataTable materials = data.Tables["ClHz"];
            // Each bill item's rations (the De table's qdxh: the item's row), gathered once.
            ILookup<string, System.Data.DataRow> rations = data.Tables["De"] == null ? null : data.Tables["De"].Rows.Cast<System.Data.DataRow>().ToLookup(r => Convert.ToString(r["qdxh"]));
            // The units are told apart by their place (dwxh), not by their names (a unit made from the tree has none).
            foreach (var byUnit in dt.Rows.Cast<System.Data.DataRow>().GroupBy(r => Convert.ToString(r[MainSystemWorkspace.dwxh_Key])))
            {
                var sections = new List<global::QB.Model.FJ.FBGC>();
                foreach (var bySection in byUnit.GroupBy(r => Convert.ToString(r[MainSystemWorkspace.fbdwh_Key])))
                {
                    var items = bySection.Select(r => (object)new global::QB.Model.FJ.QDXM
                    {
                        XMBM = Convert.ToString(r["xmbm"]),
                        XMMC = Convert.ToString(r["xmmc"]),
                        JLDW = Convert.ToString(r["jldw"]),
                        XMTZ = Convert.ToString(r["xmtz"]),
                        GCSL = ToDecimal(r[constStr.sl_Key]),
                        ZHDJ = priced ? ToDecimal(r["zhdj"]) : 0m,
                        HJ = priced ? ToDecimal(r["hj"]) : 0m,
                        DEZM = withRations ? ItemRations(rations, dt.Rows.IndexOf(r), priced) : null,
                    }).ToArray();
                    sections.Add(new global::QB.Model.FJ.FBGC { FBGCMC = bySection.Key, Items = items, FBGCFHJ = items.Cast<global::QB.Model.FJ.QDXM>().Sum(q => q.HJ) });
                }
                string unitName = Convert.ToString(byUnit.First()[MainSystemWorkspace.dfbdwh_Key]);
                units.Add(new global::QB.Model.FJ.DWGC { BH = (units.Count + 1).ToString(), DWGCMC = unitName, FBGC = sections.ToArray(), ZYCLSB = UnitMaterials(materials, byUnit.Key, priced) });
            }
            var file = new global::QB.Model.FJ.GCZJWJ
            {
                GCMC = dt.Rows.Count > 0 ? Convert.ToString(dt.Rows[0]["gcmc"]) : Path.GetFileNameWithoutExtension(paras.FileName ?? ""),
                BZLB = paras.Mode,
                VER = paras.DzVer,
                DWGC = units.ToArray(),
            };
            global::QB.Model.FJ.ParseService.WriteToDocument(file, path);
        }

        /// <summary>
        /// The rations (DEZM) of the bill item of the row, priced or not; none without the De table.
        /// </summary>
        private static global::QB.Model.FJ.DEZM[] ItemRations(ILookup<string, System.Data.DataRow> rations, int row, bool priced)
        {
            if (rations == null)
                return null;
            return rations[row.ToString()].Select(r => new global::QB.Model.FJ.DEZM
            {
                DEBM = Convert.ToString(r["debm"]),
                DEMC = Convert.ToString(r["demc"]),
                JLDW = Convert.ToString(r["dw"]),
                GCSL = ToDecimal(r[constStr.sl_Key]),
                ZHDJ = priced ? ToDecimal(r["dj"]) : 0m,
                HJ = priced ? ToDecimal(r["hj"]) : 0m,
            }).ToArray();
        }

        /// <summary>
        /// The unit's main materials (主要材料设备, ZYCL): the material summary of the unit of that place (dwxh)
        /// gathered beside the bill data (the ClHz table), each at its summed quantity and, priced, its price
        /// (送审单价); none without that table.
        /// </summary>
        private static global::QB.Model.FJ.ZYCLSB UnitMaterials(System.Data.DataTable materials, string unit, bool priced)
        {
            if (materials == null)
                return null;
            return new global::QB.Model.FJ.ZYCLSB
            {
                ZYCL = materials.Rows.Cast<System.Data.DataRow>().Where(r => Convert.ToString(r[MainSystemWorkspace.dwxh_Key]) == unit).Select(r => new global::QB.Model.FJ.CLXX
                {
                    BH = Convert.ToString(r["clbh"]),
                    MC = Convert.ToString(r["clmc"]),
                    GG = Convert.ToString(r["gg"]),
                    DW = Convert.ToString(r["dw"]),
                    SL = ToDecimal(r[constStr.sl_Key]),
                    SQDJ = priced ? ToDecimal(r["dj"]) : 0m,
                }).ToArray(),
            };
        }

        private static decimal ToDecimal(object value)
        {
            return value == null || value == DBNull.Value || Convert.ToString(value) == "" ? 0m : Convert.ToDecimal(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Exports the workspace's project as the option's kind: the options dialog takes the file
        /// (FjdzExportOptionsSettings), the project's bill data is gathered and the exchange file
        /// written there, the kind's report workbook beside it. Null when the workspace holds no
        /// project; a failure with no message when the dialog is cancelled or the file can't be
        /// written (that is told when writing).
        /// </summary>
        private ResultLog DoExport(IDocumentWorkspace workspace, IReportBuilder reportBuilder, ExeParas p)
        {
            Document doc = workspace.Document;
            if (doc == null)
                return null;
            ExportParas paras = new ExportParas { FileName = doc.FileName, DzVer = "G2017", Mode = p.option.Kind };
            using (FjdzExportOptionsSettings dialog = new FjdzExportOptionsSettings())
            {
                dialog.Paras = paras;
                dialog.ShowDialog();
                if (!dialog.Saved)
                    return new ResultLog(false, "");
                paras = dialog.Paras;
            }
            p.saveDir = Path.GetDirectoryName(paras.SavePath);
            p.fileName = Path.GetFileName(paras.SavePath);
            p.option.SetWaitCaption(p.option.Kind);
            ResultLog.Init(paras.SavePath, doc, doc.FileName);
            CheckBidRecord(doc, p.option);
            MainSystemWorkspace.ExportZtbData(paras.FileName, "定额");
            System.Data.DataTable dt = QwFjdzCommon.GetBudgetReportData(paras.FileName).Tables[0];
            if (!ExportFjzczyjh(paras, dt, ReportXls(p.option.Kind), p.option.Kind))
                return new ResultLog(false, "");
            p.IsNeedCalcProject = p.option.IsNeedCalcProject && doc.DirtyFlags.Dirty;
            return new ResultLog(true, "") { DestFile = paras.SavePath };
        }

        /// <summary>
        /// A bill item's worked-out info as the bid-record prices read it: its bid (合同价) and the item.
        /// </summary>
        internal interface ICalcedInfo
        {
            double Bid { get; }
            XmItem Qd { get; }
        }

        /// <summary>
        /// The construction-condition rates of the bid-record prices.
        /// </summary>
        internal static class CalcUtil
        {
            /// <summary>具备施工条件的百分率: the table's rate (FL) of its row so named, as a fraction; 1 without one.</summary>
            public static double Get具备施工条件的百分率(FyTable ft)
            {
                var row = ft == null ? null : ft.FindItems(i => i.MC == "具备施工条件的百分率").FirstOrDefault();
                return row == null ? 1 : DecimalUtil.ToRate(row.FL);
            }

            /// <summary>费用计算基础: the item's quantity.</summary>
            public static double Get费用计算基础(XmItem qd)
            {
                return qd == null ? 0 : qd.SL;
            }

            /// <summary>按照施工条件增减百分率: the percentage the text gives (e.g. "5" or "5%"); 0 when none.</summary>
            public static double Get按照施工条件增减百分率(string bl)
            {
                double value;
                return double.TryParse((bl ?? "").Trim().TrimEnd('%'), out value) ? value : 0;
            }
        }

        internal static class DecimalUtil
        {
            /// <summary>A percentage as a fraction: 5 gives 0.05.</summary>
            public static double ToRate(double percent)
            {
                return percent / 100;
            }
        }
    }
}
