/*
 * Excel export helpers that read and rewrite one section of an XML header-settings file, remove
 * invalid path characters, and write an NPOI workbook to disk. Saving the settings works in four
 * steps. It loads the file or creates a new one, drops the old WorkType12 section, writes the
 * column tree recursively, and creates the folder before saving.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using NPOI.HSSF.UserModel;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 导出 Excel 的表头设置文件（各工作类型一节，节下为各列，列下为其子列）与工作簿的保存
    /// </summary>
    internal static class CommonUility
    {
        /// <summary>
        /// 材料汇总导出所用的表头设置节
        /// </summary>
        public static readonly string WorkType12 = "WorkType12";

        public static XElement GetCurrentExcelSheetHeadColInfo(string workType, XDocument document)
        {
            // Returns null when the document has no root or no section of that name. When several
            // sections share the name, only the first is returned.
            return document.Root == null ? null : document.Root.Element(workType);
        }

        /// <summary>
        /// 把各列写入设置文件的 WorkType12 节（替换原有的该节；文件不在时新建）
        /// </summary>
        internal static void SetExcelSheetHeadColInfo(string path, List<导出ExcelForm.MyColumn> columns)
        {
            // A new document gets an ExcelSheetHeadColInfo root. An existing file keeps its root
            // and every other section.
            XDocument document = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("ExcelSheetHeadColInfo"));
            XElement section = GetCurrentExcelSheetHeadColInfo(WorkType12, document);
            // Removing the old section first keeps exactly one WorkType12 section, because
            // otherwise each save would append another.
            if (section != null) section.Remove();
            document.Root.Add(new XElement(WorkType12, ToElements(columns)));
            string directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory)) Directory.CreateDirectory(directory);
            document.Save(path);
        }

        private static IEnumerable<XElement> ToElements(IEnumerable<导出ExcelForm.MyColumn> columns)
        {
            // Each column becomes a Column element with its child columns nested inside. Null
            // strings are written as empty attributes and CannotEdit as "True" or "False". A null
            // child list yields no elements, which ends the recursion.
            return (columns ?? Enumerable.Empty<导出ExcelForm.MyColumn>()).Select(c => new XElement("Column",
                new XAttribute("Name", c.Name ?? string.Empty),
                new XAttribute("ColunmAlign", c.ColunmAlign ?? string.Empty),
                new XAttribute("TextAlign", c.TextAlign ?? string.Empty),
                new XAttribute("CannotEdit", c.CannotEdit ? "True" : "False"),
                ToElements(c.Columns)));
        }

        /// <summary>
        /// 去掉路径中不能用的字符（目录分隔符保留）
        /// </summary>
        public static string RemoveInvalidFileNameChars(string path)
        {
            // Only characters from Path.GetInvalidPathChars are removed, not the file-name set, so
            // directory separators stay in place.
            char[] invalid = Path.GetInvalidPathChars();
            return new string(path.Where(c => !invalid.Contains(c)).ToArray());
        }

        /// <summary>
        /// 保存工作簿；写不成时提示原因并返回 false
        /// </summary>
        public static bool SaveExcelBook(HSSFWorkbook book, string fileName)
        {
            try
            {
                // File.Create truncates an existing file. IO and access errors are shown to the
                // user and turned into false, while other exceptions propagate to the caller.
                using (FileStream stream = File.Create(fileName))
                {
                    book.Write(stream);
                }
                return true;
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            catch (System.UnauthorizedAccessException ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
    }
}
