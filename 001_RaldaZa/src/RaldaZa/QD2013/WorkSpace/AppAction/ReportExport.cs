/*
 * Builds the page in two buffers. The body is written first while tables are counted and the paper
 * is picked, and the head with the @page size is finished only after that. Both then go to the
 * output file, which is opened afterwards if asked. Head and Body are callbacks on the report;
 * either may be null and is then skipped.
 */
using System.Data;
using System.IO;
using System.Text;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// Writes a report as a web page: its head lines, then each table of its table parts, on the
    /// sheet's paper and orientation.
    /// </summary>
    internal class ReportExport : IReportExport
    {
        private readonly ReportData report;

        public ReportExport(ReportData report)
        {
            this.report = report;
        }

        public void Export(string output, bool openAfter, ReportExportOptions options)
        {
            var html = new StringBuilder();
            html.AppendLine("<html><head><meta charset=\"utf-8\"><title>" + Encode(report.TemplateName) + "</title>");
            // Counts tables across all parts, so page numbers run on from one part to the next and
            // the total at the end covers them all.
            int page = 0;
            var body = new StringBuilder();
            if (report.Head != null)
            {
                foreach (string line in report.Head(report).Lines)
                    body.AppendLine("<p>" + Encode(line) + "</p>");
            }
            // Each part with tables overwrites this, so the last such part decides the paper of
            // the whole page; with none it stays A4.
            string sheet = "A4";
            foreach (ReportTextPart part in report.Body == null ? new System.Collections.Generic.List<ReportTextPart>() : report.Body(options))
            {
                foreach (string line in part.Lines)
                    body.AppendLine("<p>" + Encode(line) + "</p>");
                if (part.Tables == null)
                    continue;
                TableOptions t = part.TableOptions ?? new TableOptions();
                // For PageType "A4" and Landscap this gives "A4 landscape"; any other orientation
                // is taken as portrait.
                sheet = t.PageType + (t.SheetOrientation == PageOrientation.Landscap ? " landscape" : " portrait");
                foreach (var named in part.Tables)
                {
                    page++;
                    if (t.ShowPageIndex)
                        body.AppendLine("<p>第" + page + "页 " + Encode(named.Key) + "</p>");
                    // With HandleBreak each table ends its printed page, so the next one starts on
                    // a new sheet.
                    body.AppendLine(t.HandleBreak ? "<table style=\"page-break-after:always\">" : "<table>");
                    if (t.ShowCaption)
                        body.AppendLine("<caption>" + Encode(named.Key) + "</caption>");
                    if (t.ShowHeadRow)
                    {
                        body.Append("<tr>");
                        foreach (DataColumn column in named.Value.Columns)
                            body.Append("<th>" + Encode(column.ColumnName) + "</th>");
                        body.AppendLine("</tr>");
                    }
                    foreach (DataRow row in named.Value.Rows)
                    {
                        body.Append("<tr>");
                        foreach (object value in row.ItemArray)
                            body.Append("<td>" + Encode(System.Convert.ToString(value)) + "</td>");
                        body.AppendLine("</tr>");
                    }
                    body.AppendLine("</table>");
                }
            }
            if (report.ShowPageNumber)
                body.AppendLine("<p>共" + page + "页</p>");
            html.AppendLine("<style>@page { size: " + sheet + "; }</style></head><body>");
            html.Append(body);
            html.AppendLine("</body></html>");
            // An existing file at output is replaced.
            File.WriteAllText(output, html.ToString(), Encoding.UTF8);
            if (openAfter)
                ShellUtil.ShellOpenFile(output);
        }

        private static string Encode(string text)
        {
            // Ampersands are replaced first so that the entities added after them are not escaped
            // again.
            return (text ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }
    }
}
