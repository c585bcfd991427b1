using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace QB.Model
{
    /// <summary>
    /// A document's report workbook: its worksheets (each may hold sub-sheets), the program core it
    /// was opened under and the document it belongs to.
    /// </summary>
    [Serializable]
    public class WorkBook
    {
        public object Application { get; set; }

        public Document Document { get; set; }

        /// <summary>The workbook was replaced and is to be deleted.</summary>
        public bool IsDeletion { get; set; }

        public List<Worksheet> Worksheets { get; } = new List<Worksheet>();

        /// <summary>What the program runs when a sheet's report is to be refreshed.</summary>
        [NonSerialized]
        public Action<Worksheet> RptCallback;

        /// <summary>
        /// Reads the Worksheet elements under element (Name, Tag; nested Worksheet elements are
        /// sub-sheets) into wb; sheets are all the sheets read. Appending keeps the sheets already there.
        /// </summary>
        public static void ParseTo(XElement element, WorkBook wb, bool append, ref Worksheet[] sheets, Document document)
        {
            if (!append)
                wb.Worksheets.Clear();
            var read = new List<Worksheet>();
            foreach (XElement child in element.Elements("Worksheet"))
                wb.Worksheets.Add(ParseSheet(child, wb, read));
            sheets = read.ToArray();
        }

        private static Worksheet ParseSheet(XElement element, WorkBook wb, List<Worksheet> read)
        {
            var sheet = new Worksheet { Name = (string)element.Attribute("Name") ?? "", Tag = (string)element.Attribute("Tag"), Workbook = wb };
            read.Add(sheet);
            foreach (XElement child in element.Elements("Worksheet"))
                sheet.Worksheets.Add(ParseSheet(child, wb, read));
            return sheet;
        }

        /// <summary>The sheets under parent (all the workbook's when null), sub-sheets included.</summary>
        public void GetWorksheetRecursively(Worksheet parent, out List<Worksheet> sheets)
        {
            sheets = new List<Worksheet>();
            foreach (Worksheet ws in parent == null ? Worksheets : parent.Worksheets)
            {
                sheets.Add(ws);
                List<Worksheet> sub;
                GetWorksheetRecursively(ws, out sub);
                sheets.AddRange(sub);
            }
        }

        /// <summary>wb becomes the workbook of wbs that holds ws (unchanged when none does).</summary>
        public static void WorkbookContainsWorksheet(ref WorkBook wb, ref Worksheet ws, ref List<WorkBook> wbs)
        {
            Worksheet sheet = ws;
            foreach (WorkBook book in wbs)
            {
                List<Worksheet> sheets;
                book.GetWorksheetRecursively(null, out sheets);
                if (sheets.Contains(sheet))
                {
                    wb = book;
                    return;
                }
            }
        }

        /// <summary>Every sheet of wb is linked to it (and, unless keepDeleted, deleted sheets are dropped).</summary>
        public static void WorkbookLinkTo(ref WorkBook wb, bool keepDeleted)
        {
            if (!keepDeleted)
                wb.Worksheets.RemoveAll(x => x.IsDeletion);
            List<Worksheet> sheets;
            wb.GetWorksheetRecursively(null, out sheets);
            foreach (Worksheet ws in sheets)
                ws.Workbook = wb;
        }
    }

    /// <summary>A sheet of a report workbook: its name, tag (its table kind) and sub-sheets.</summary>
    [Serializable]
    public class Worksheet
    {
        public string Name { get; set; }
        public string Tag { get; set; }
        public bool IsDeletion { get; set; }
        public WorkBook Workbook { get; set; }
        public List<Worksheet> Worksheets { get; } = new List<Worksheet>();
    }
}
