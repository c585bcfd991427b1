// Stand-in for TemplateEngine.Docx's TemplateProcessor: fills a .docx with the values of a Content and saves it
// (NPOI's XWPF document model). A field's place in the template is a paragraph holding its name in braces
// ("{Name}"); a field the template does not place is appended as a paragraph "Name：value". A value of the form
// {"source":[{...},...]} (a list field) is written as a table, one row per element, one column per property.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using NPOI.XWPF.UserModel;

namespace TemplateEngine.Docx
{
    public class TemplateProcessor : IDisposable
    {
        private readonly string _path;
        private readonly XWPFDocument _document;

        /// <summary>The document at path; a blank document when no file is there.</summary>
        public TemplateProcessor(string path)
        {
            _path = path;
            if (File.Exists(path) && new FileInfo(path).Length > 0)
                using (var stream = File.OpenRead(path))
                    _document = new XWPFDocument(stream);
            else
                _document = new XWPFDocument();
        }

        public TemplateProcessor FillContent(Content content)
        {
            foreach (FieldContent field in content.Fields)
            {
                string mark = "{" + field.Name + "}";
                XWPFParagraph placed = _document.Paragraphs.FirstOrDefault(p => p.Text.Contains(mark));
                JArray rows = ListRows(field.Value);
                if (rows != null)
                {
                    if (placed == null)
                        _document.CreateParagraph().CreateRun().SetText(field.Name);
                    else
                        SetText(placed, placed.Text.Replace(mark, ""));
                    WriteTable(rows);
                }
                else if (placed != null)
                    SetText(placed, placed.Text.Replace(mark, field.Value ?? ""));
                else
                    _document.CreateParagraph().CreateRun().SetText(field.Name + "：" + (field.Value ?? ""));
            }
            return this;
        }

        public void SaveChanges()
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(_path));
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            using (var stream = new FileStream(_path, FileMode.Create, FileAccess.Write))
                _document.Write(stream);
        }

        public void Dispose()
        {
            _document.Close();
        }

        private static JArray ListRows(string value)
        {
            if (string.IsNullOrEmpty(value) || !value.TrimStart().StartsWith("{"))
                return null;
            try
            {
                return JObject.Parse(value)["source"] as JArray;
            }
            catch (Newtonsoft.Json.JsonException)
            {
                return null;
            }
        }

        private void WriteTable(JArray rows)
        {
            List<JObject> objects = rows.OfType<JObject>().ToList();
            if (objects.Count == 0)
                return;
            List<string> columns = objects.SelectMany(o => o.Properties().Select(p => p.Name)).Distinct().ToList();
            XWPFTable table = _document.CreateTable(objects.Count, columns.Count);
            for (int r = 0; r < objects.Count; r++)
                for (int c = 0; c < columns.Count; c++)
                {
                    JToken cell = objects[r][columns[c]];
                    table.GetRow(r).GetCell(c).SetText(cell == null || cell.Type == JTokenType.Null ? "" : cell.ToString());
                }
        }

        private static void SetText(XWPFParagraph paragraph, string text)
        {
            for (int i = paragraph.Runs.Count - 1; i >= 0; i--)
                paragraph.RemoveRun(i);
            paragraph.CreateRun().SetText(text);
        }
    }
}
