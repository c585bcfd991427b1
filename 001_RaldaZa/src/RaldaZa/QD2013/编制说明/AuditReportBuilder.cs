/*
 * Builds the audit report. Callers gather merge fields into a current section, take it as a
 * Content with GetMyContent, and add that Content to the report. GenerateFileByCopy then fills the
 * Word file at savePath through TemplateProcessor. The data methods read the workspace's document,
 * where items with a non-empty BH count as bills. GetFxgcList groups those bills by catalog with
 * amounts and shares, and GetZlj1 to GetZlj4 sort them by how HJ compares with SqJe.
 * AuditReportConfig loads once per process which merge fields each report section uses.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using RaldaZa.QD2013.Model;
using TemplateEngine.Docx;

namespace RaldaZa.QD2013.编制说明
{
    /// <summary>
    /// 审核报告的内容构建：各节的合并域（FieldContent）先加到当前节，GetMyContent 取走当前节；
    /// 各节的内容再加到报告，GenerateFileByCopy 把报告写入 Word 文件（模板没有时为空白文档）。
    /// 报告的数据：工程的清单项，送审金额为清单的审前金额（SqJe），审定金额为其合价（HJ）。
    /// </summary>
    public class AuditReportBuilder
    {
        private IDocumentWorkspace _workspace;
        private readonly List<IContentItem> _section = new List<IContentItem>();
        private readonly List<IContentItem> _report = new List<IContentItem>();

        /// <summary>
        /// Initial must run before the data methods. It also discards content gathered for an
        /// earlier report, so one builder can serve several reports in turn.
        /// </summary>
        public void Initial(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
            _section.Clear();
            _report.Clear();
        }

        public void AddContent(IContentItem item)
        {
            _section.Add(item);
        }

        public void AddContent(Content content)
        {
            // Only the Content's Fields are copied, and they stay in the order the sections were
            // added.
            _report.AddRange(content.Fields);
        }

        /// <summary>当前节的内容，取走后当前节为空</summary>
        public Content GetMyContent()
        {
            var content = new Content(_section.ToArray());
            _section.Clear();
            return content;
        }

        /// <summary>
        /// 把报告写入 savePath：该处已有的文件（复制来的模板）为底，没有时为空白文档
        /// </summary>
        public void GenerateFileByCopy(string savePath, string templateName)
        {
            // Fields still in the current section are moved into the report first, so a section
            // that was never taken with GetMyContent is still written out.
            _report.AddRange(_section);
            _section.Clear();
            // The using block disposes the processor after SaveChanges and so releases the file.
            using (var processor = new TemplateProcessor(savePath))
            {
                processor.FillContent(new Content(_report.ToArray()));
                processor.SaveChanges();
            }
        }

        /// <summary>
        /// This stays null until Initial is given a workspace, and while it is null every data
        /// method returns an empty result.
        /// </summary>
        private Document Project
        {
            get { return _workspace == null ? null : _workspace.Document; }
        }

        /// <summary>有清单项的各目录（分项工程或单位工程），以清单为子项；金额为万元</summary>
        public List<FxgcInfo> GetFxgcList()
        {
            var list = new List<FxgcInfo>();
            if (Project == null)
                return list;
            var catalogs = new List<GcCatalog>();
            // Every descendant catalog is visited, and one with at least one bill directly in its
            // XmItems is listed. Bills deeper down count only for their own catalog.
            Project.ForEachDescendants(c =>
            {
                if (c.XmItems != null && c.XmItems.Cast<XmItem>().Any(IsBillItem))
                    catalogs.Add(c);
            });
            // The totals over all bills are computed once as the denominators for both rates; a
            // zero total gives a rate of 0 instead of a division by zero.
            decimal total = (decimal)BillItems().Sum(p => p.HJ);
            decimal sentTotal = (decimal)BillItems().Sum(p => p.SqJe);
            foreach (GcCatalog catalog in catalogs)
            {
                var items = catalog.XmItems.Cast<XmItem>().Where(IsBillItem).ToList();
                decimal audited = (decimal)items.Sum(p => p.HJ);
                decimal sent = (decimal)items.Sum(p => p.SqJe);
                // Example: audited 150000 and sent 120000 against totals of 600000 and 480000 give
                // CheckedJe 15, SentJe 12, both rates 0.25, IsIncrease true and
                // IncreaseOrDecreaseJe "30000.00". Sxh numbers catalogs from 1.
                var fxgc = new FxgcInfo
                {
                    Mc = catalog.Name,
                    Sxh = list.Count + 1,
                    XmMc = catalog.Name,
                    Jbnr = catalog.Name,
                    CheckedJe = audited / 10000m,
                    SentJe = sent / 10000m,
                    CheckedRate = total == 0 ? 0 : Math.Round(audited / total, 4),
                    JzRate = sentTotal == 0 ? 0 : Math.Round(sent / sentTotal, 4),
                    IsIncrease = audited >= sent,
                    IncreaseOrDecreaseJe = Math.Abs(audited - sent).ToString("0.00"),
                };
                // Children are numbered from 1 in item order. Casting a NaN or out-of-range double
                // to decimal throws OverflowException.
                foreach (XmItem item in items)
                    fxgc.ChildrenList.Add(new AuditQdInfo
                    {
                        Sxh = fxgc.ChildrenList.Count + 1,
                        Ch_Mc = item.MC,
                        Dw = item.DW,
                        Dj = (decimal)item.DJ,
                        Gcl = (decimal)item.SL,
                        CheckedJe = (decimal)item.HJ / 10000m,
                        SentJe = (decimal)item.SqJe / 10000m,
                    });
                list.Add(fxgc);
            }
            return list;
        }

        /// <summary>目录是否只有措施项目（措施项目的金额不计入审定阶段）</summary>
        public bool HasZjcs(FxgcInfo fxgc)
        {
            // The test only checks whether Jbnr contains 措施; in GetFxgcList, Jbnr holds the
            // catalog name.
            return fxgc.Jbnr != null && fxgc.Jbnr.Contains("措施");
        }

        /// <summary>核增的清单（审定合价大于送审）</summary>
        public List<XmItem> GetZlj1()
        {
            // The four lists never overlap. Bills with SqJe and HJ both non-zero split into 1 (HJ
            // greater) and 2 (HJ smaller), and equal ones fall into neither. List 3 has SqJe zero
            // and HJ non-zero, list 4 the reverse, and a bill with both zero appears in none.
            return BillItems().Where(p => p.SqJe != 0 && p.HJ != 0 && p.HJ > p.SqJe).ToList();
        }

        /// <summary>核减的清单（审定合价小于送审）</summary>
        public List<XmItem> GetZlj2()
        {
            return BillItems().Where(p => p.SqJe != 0 && p.HJ != 0 && p.HJ < p.SqJe).ToList();
        }

        /// <summary>审定新增的清单（无送审金额）</summary>
        public List<XmItem> GetZlj3()
        {
            return BillItems().Where(p => p.SqJe == 0 && p.HJ != 0).ToList();
        }

        /// <summary>审定删除的清单（审定合价为零）</summary>
        public List<XmItem> GetZlj4()
        {
            return BillItems().Where(p => p.SqJe != 0 && p.HJ == 0).ToList();
        }

        private List<XmItem> BillItems()
        {
            if (Project == null)
                return new List<XmItem>();
            // Bills are read from the document again on every call, so each method sees the
            // current data.
            return Project.GetXmItems(XmListType.All, false, true).Where(IsBillItem).ToList();
        }

        private static bool IsBillItem(XmItem item)
        {
            return !string.IsNullOrEmpty(item.BH);
        }
    }

    /// <summary>审核报告里的一条清单（金额为万元）</summary>
    public class AuditQdInfo
    {
        public int Sxh { get; set; }
        public string Ch_Mc { get; set; }
        public string Dw { get; set; }
        public decimal Dj { get; set; }
        public decimal Gcl { get; set; }
        public decimal CheckedJe { get; set; }
        public decimal SentJe { get; set; }

        public AuditQdInfo Clone()
        {
            // MemberwiseClone copies every field, and all members are value types or immutable
            // strings, so changing the copy leaves the original unchanged.
            return (AuditQdInfo)MemberwiseClone();
        }
    }

    /// <summary>审核报告模板的合并域名与报告文件名</summary>
    public static class AuditReportConstants
    {
        public const string ReportTempFileName = "审核报告.docx";
        public const string ReportTempPath = "reportTmp";
        public const string Unit = "单位";
        public const string MergeFieldGcgkListDataSource = "工程概况";
        public const string MergeFieldGcgkZyLbListDataSource = "工程专业类别";
        public const string MergeFieldGcJdLbListDataSource = "工程阶段列表";
        public const string MergeFieldQdLbListDataSource = "清单列表";
        public const string MergeFieldZl1ListDataSource = "核增清单";
        public const string MergeFieldZl2ListDataSource = "核减清单";
        public const string MergeFieldZl3ListDataSource = "审定新增清单";
        public const string MergeFieldZl4ListDataSource = "审定删除清单";
        public const string MergeFieldQtZl1DataSource = "其他核增";
        public const string MergeFieldQtZl2DataSource = "其他核减";
        public const string MergeFieldShjgListDataSource = "审核结果";
        public const string Bh = "编号";
        public const string CheckedValue = "审定值";
        public const string CheckedPercent = "审定比例";
        public const string De = "定额";
        public const string Mc = "名称";
        public const string Qd = "清单";
        public const string Reason = "原因";
        public const string SqShSL = "送审审定数量";
        public const string SqShJe = "送审审定金额";
        public const string Tz = "特征";
    }

    /// <summary>审核报告一节的合并域：FieldType 1 为列表域，Type 2 为按行输出</summary>
    public class AuditReportMergeField
    {
        public string Name { get; set; }
        public string MergeField { get; set; }
        public string FieldType { get; set; }
        public string Type { get; set; }
    }

    public class AuditReportSection
    {
        public List<AuditReportMergeField> MergeFields { get; set; } = new List<AuditReportMergeField>();
    }

    /// <summary>
    /// 审核报告各节的合并域配置：程序目录下 SystemData/审核报告配置.txt（每行“节,域名,合并域,FieldType,Type”），没有时为 DefaultFields
    /// </summary>
    public class AuditReportConfig
    {
        private static AuditReportConfig _config;

        public static AuditReportConfig GetConfig
        {
            // The configuration is loaded on first access and kept in a static field for the life
            // of the process, so later changes to the file are not read.
            get { return _config ?? (_config = Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "审核报告配置.txt"))); }
        }

        public AuditReportSection AuditReportGcgk { get; } = new AuditReportSection();
        public AuditReportSection AuditReportZylb { get; } = new AuditReportSection();
        public AuditReportSection AuditReportGcjdlb { get; } = new AuditReportSection();
        public AuditReportSection AuditReportQdlb { get; } = new AuditReportSection();
        public AuditReportSection AuditReportCs { get; } = new AuditReportSection();
        public AuditReportSection AuditReportQt { get; } = new AuditReportSection();
        public AuditReportSection AuditReportShjg { get; } = new AuditReportSection();

        /// <summary>没有配置文件时各节的合并域：工程概况取工程的送审/审定合计，专业类别取最后一个单位工程，其余为列表域</summary>
        private static readonly string[] DefaultFields =
        {
            "AuditReportGcgk,工程概况,工程概况金额,2,2",
            "AuditReportZylb,专业类别,专业类别金额,3,2",
            "AuditReportGcjdlb,工程阶段,工程阶段明细,1,2",
            "AuditReportQdlb,清单明细,清单明细,1,2",
            "AuditReportCs,措施项目,措施项目明细,1,2",
            "AuditReportShjg,审核结果,审核结果明细,1,2",
        };

        private static AuditReportConfig Load(string path)
        {
            var config = new AuditReportConfig();
            // A missing file falls back entirely to DefaultFields. An existing file replaces them
            // completely, even when it is empty.
            string[] lines = File.Exists(path) ? File.ReadAllLines(path) : DefaultFields;
            foreach (string line in lines)
            {
                string[] parts = line.Split(',');
                // Lines with fewer than five comma-separated parts are skipped, and parts beyond
                // the fifth are ignored. Example: "AuditReportQdlb,清单明细,清单明细,1,2" adds one field
                // to AuditReportQdlb.
                if (parts.Length < 5)
                    continue;
                // The first part names a public property, matched by case-sensitive reflection. An
                // unknown name, or a property that is not an AuditReportSection, skips the line.
                var section = typeof(AuditReportConfig).GetProperty(parts[0].Trim());
                if (section == null || section.PropertyType != typeof(AuditReportSection))
                    continue;
                ((AuditReportSection)section.GetValue(config)).MergeFields.Add(new AuditReportMergeField
                {
                    Name = parts[1].Trim(),
                    MergeField = parts[2].Trim(),
                    FieldType = parts[3].Trim(),
                    Type = parts[4].Trim(),
                });
            }
            return config;
        }
    }
}
