/*
 * Builds the data rows of an audit report from the project's bill items. Each row pairs a sent
 * amount (sum of SqJe) with an audited amount (sum of HJ) and their difference, all formatted to
 * two decimals. GenerateGcgklist and GenerateGcZylblist walk the document's catalogs and replace
 * _gcgkList and _zylbList. The deferred getters from FindListingInfoDic read those lists only when
 * invoked, so the lists must be generated first. The rest resolves the project folder, copies the
 * template over the report and shows small windows for the config text, a note and a template's
 * paragraphs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.编制说明
{
    /// <summary>
    /// 生成审核报告：各节数据取自工程的清单项（送审金额 SqJe，审定金额 HJ）
    /// </summary>
    public partial class GenerateAuditReportFrm
    {
        /// <summary>模板在工程目录下的子目录、报告副本的子目录</summary>
        private const string idoc2007 = "idoc2007";
        private const string reportTmp = AuditReportConstants.ReportTempPath;

        private static class Strings
        {
            public const string ReportFileNameExistsErrorMessage = "审核报告已存在，是否覆盖？";
            public const string DocPathErrorMessage = "文件路径为空。";
            public const string ReportOutputException = "无法打开审核报告文件。";
            public const string ReportConfigNoExistsErrorMessage = "审核报告的配置不存在。";
            public const string ReportConfigExportErrorMessage = "审核报告的配置导出失败。";
            public const string ReportDetailPath = "审价报告模板\\审核报告说明.docx";
        }

        /// <summary>工程文件所在的目录（以目录分隔符结尾）；未保存的工程为程序目录</summary>
        private string ProjectFullPath
        {
            get
            {
                // With no document, or a document whose FileName is empty, the folder falls back
                // to the program's base directory.
                string file = _workspace.Document == null ? null : _workspace.Document.FileName;
                string folder = string.IsNullOrEmpty(file) ? AppDomain.CurrentDomain.BaseDirectory : Path.GetDirectoryName(Path.GetFullPath(file));
                // A folder without a trailing separator gets one appended, so callers can
                // concatenate a file name directly.
                return folder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folder : folder + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>工程概况：各单项工程的送审、审定金额</summary>
        private List<object> _gcgkList = new List<object>();

        /// <summary>工程专业类别：各单位工程的送审、审定金额</summary>
        private List<object> _zylbList = new List<object>();

        private void GenerateGcgklist()
        {
            // Assigns a fresh list on every call, so regenerating never duplicates rows.
            _gcgkList = CatalogRows(c => c is Dxgc);
        }

        private void GenerateGcZylblist()
        {
            _zylbList = CatalogRows(c => c is Dwgc);
        }

        /// <summary>
        /// Visits every descendant catalog that passes kind and adds one row per catalog in
        /// traversal order. For example, items with SqJe 100 and 50 and HJ 120 and 40 give ssje
        /// "150.00", sdje "160.00" and zjje "10.00"; a negative zjje means the audited amount is
        /// below the sent one.
        /// </summary>
        private List<object> CatalogRows(Func<GcCatalog, bool> kind)
        {
            var rows = new List<object>();
            _workspace.Document.ForEachDescendants(c =>
            {
                // Skipping the document itself keeps the project-wide total out of the per-catalog
                // rows.
                if (c == _workspace.Document || !kind(c))
                    return;
                // Only items with a non-empty BH count toward either sum.
                List<XmItem> items = c.GetXmItems(XmListType.All, false, true).Where(p => !string.IsNullOrEmpty(p.BH)).ToList();
                double sent = items.Sum(p => p.SqJe), audited = items.Sum(p => p.HJ);
                rows.Add(new { mc = c.Name, ssje = sent.ToString("0.00"), sdje = audited.ToString("0.00"), zjje = (audited - sent).ToString("0.00") });
            });
            return rows;
        }

        /// <summary>工程的送审、审定合计一行（isLastItem 时为最后一个单项/单位工程的一行）</summary>
        private Func<List<object>> FindListingInfoDic(string listingDicKey, bool isLastItem)
        {
            // The result depends only on isLastItem, and the list is read when the Func runs, not
            // when it is created. Skip(Max(0, Count - 1)) gives the last row, for example one row
            // out of three, or an empty list when there are no rows.
            return () => isLastItem ? _zylbList.Skip(Math.Max(0, _zylbList.Count - 1)).ToList() : _gcgkList;
        }

        private Func<List<object>> FindRationInfoDic(string rationDicKey, bool isLastItem)
        {
            return () =>
            {
                // Sums the same way as CatalogRows, but over the whole document, and returns a
                // single row named after the document.
                List<XmItem> items = _workspace.Document.GetXmItems(XmListType.All, false, true).Where(p => !string.IsNullOrEmpty(p.BH)).ToList();
                double sent = items.Sum(p => p.SqJe), audited = items.Sum(p => p.HJ);
                return new List<object> { new { mc = _workspace.Document.Name, ssje = sent.ToString("0.00"), sdje = audited.ToString("0.00"), zjje = (audited - sent).ToString("0.00") } };
            };
        }

        /// <summary>一条清单的送审、审定</summary>
        private static object BinZlj1(XmItem item)
        {
            // gcl keeps up to four decimals without trailing zeros (12.5 becomes "12.5"). The
            // amounts always show two decimals, and zjje is HJ minus SqJe.
            return new
            {
                bh = item.BH,
                mc = item.MC,
                dw = item.DW,
                gcl = item.SL.ToString("0.####"),
                ssje = item.SqJe.ToString("0.00"),
                sdje = item.HJ.ToString("0.00"),
                zjje = (item.HJ - item.SqJe).ToString("0.00")
            };
        }

        private static IEnumerable<object> BinZlj2(List<XmItem> items)
        {
            return items.Select(BinZlj1);
        }

        private static List<object> GetAuditReportXmInfoQdmx(XmInfo xmInfo)
        {
            // Produces one row per item, in the order of xmInfo.Items.
            return BinZlj2(xmInfo.Items).ToList();
        }

        /// <summary>清单工程量的分项：全部为定值（gr1），审定金额为清单的审定金额</summary>
        private sealed class QdNumber
        {
            public decimal gr1, gr2, gr3, gr4, gr5, gr6, gcl, cljzj, qdshcje_wan;
        }

        private static QdNumber CalNumber(AuditQdInfo qd, decimal fxgcCheckedJe)
        {
            // The result depends only on qd. For example, Gcl 2.5 and Dj 40 give cljzj 100, and
            // gr2 through gr6 stay 0.
            return new QdNumber { gr1 = 1, gcl = qd.Gcl, cljzj = qd.Gcl * qd.Dj, qdshcje_wan = qd.CheckedJe };
        }

        /// <summary>模板复制为报告文件；模板不存在时报告从空白文档写起</summary>
        private static void CopyTemplate(string templatePath, string reportPath)
        {
            // The copy overwrites any existing report. When the template is missing, the old
            // report is deleted, so nothing from an earlier run survives.
            if (File.Exists(templatePath))
                File.Copy(templatePath, reportPath, true);
            else if (File.Exists(reportPath))
                File.Delete(reportPath);
        }

        private string _savedAmountText;

        /// <summary>记下金额框编辑前的文字</summary>
        private void SaveCurrent(object sender)
        {
            // The cast throws InvalidCastException when sender is not a TextBox.
            _savedAmountText = ((TextBox)sender).Text;
        }
    }

    /// <summary>设置项的名称</summary>
    public static class StaticParamName
    {
        /// <summary>审价报告模板（相对程序目录）</summary>
        public const string StrReportTemplet = "StrReportTemplet";
    }

    /// <summary>审核报告中一个目录与其清单</summary>
    public class XmInfo
    {
        public string Caption { get; set; }
        public List<XmItem> Items { get; set; }
    }

    /// <summary>审核报告的配置文件窗口：显示配置文件的内容</summary>
    public class ConfigPath : Form
    {
        public ConfigPath(string path)
        {
            Text = "审核报告配置";
            Size = new System.Drawing.Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Both,
                Dock = DockStyle.Fill,
                Text = path + Environment.NewLine + (File.Exists(path) ? File.ReadAllText(path) : "（配置文件不存在）"),
            });
        }
    }

    /// <summary>审核报告的说明窗口</summary>
    public class tb_ShowMessage : Form
    {
        public tb_ShowMessage()
        {
            Text = "说明";
            Size = new System.Drawing.Size(480, 300);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Text = "审核报告按工程的清单生成：送审金额为清单的审前金额，审定金额为清单的合价；核增、核减、审定新增、审定删除的清单分列。" +
                       "报告写入工程目录下的 idoc2007\\审价报告模板，副本写入 reportTmp。",
            });
        }
    }

    /// <summary>附件目录窗口：列出附件目录模板的段落</summary>
    public class NewReportForm : Form
    {
        public NewReportForm(IDocumentWorkspace workspace, string path)
        {
            Text = "附件目录";
            Size = new System.Drawing.Size(600, 400);
            var list = new ListBox { Dock = DockStyle.Fill };
            // The stream is disposed once the document is read. Paragraphs that are empty or only
            // whitespace are not listed.
            using (var stream = File.OpenRead(path))
            {
                var document = new NPOI.XWPF.UserModel.XWPFDocument(stream);
                foreach (var paragraph in document.Paragraphs)
                    if (!string.IsNullOrWhiteSpace(paragraph.Text))
                        list.Items.Add(paragraph.Text);
            }
            Controls.Add(list);
        }
    }
}
