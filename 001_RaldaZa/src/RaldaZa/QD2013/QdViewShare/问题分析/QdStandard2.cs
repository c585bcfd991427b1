using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    /// <summary>
    /// The list of bill standards (清单执行标准) kept in a spreadsheet beside the program: one standard
    /// a row of the first sheet, its name, the file types it serves (comma separated, empty for all)
    /// and whether it carries table 32 (the quantity-and-price review).
    /// </summary>
    public class QdStandard2
    {
        private readonly List<string[]> _rows = new List<string[]>();

        public QdStandard2(string path)
        {
            Path = path;
            if (!File.Exists(path))
                return;
            using (FileStream stream = File.OpenRead(path))
            {
                ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                for (int i = sheet.FirstRowNum; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (row == null || row.GetCell(0) == null || string.IsNullOrWhiteSpace(row.GetCell(0).ToString()))
                        continue;
                    _rows.Add(new[] { Cell(row, 0), Cell(row, 1), Cell(row, 2) });
                }
            }
        }

        public string Path { get; private set; }

        /// <summary>
        /// The standards that serve this file type.
        /// </summary>
        public List<string> GetNames(string fileType)
        {
            var names = new List<string>();
            foreach (string[] row in _rows)
            {
                if (row[1].Length == 0 || Array.IndexOf(row[1].Split(','), fileType ?? string.Empty) >= 0)
                    names.Add(row[0]);
            }
            return names;
        }

        /// <summary>
        /// Whether the standard of this name carries table 32.
        /// </summary>
        public bool IsHaveCt32(string name)
        {
            foreach (string[] row in _rows)
            {
                if (row[0] == name)
                    return row[2] == "1" || row[2] == "是";
            }
            return false;
        }

        private static string Cell(IRow row, int index)
        {
            ICell cell = row.GetCell(index);
            return cell == null ? string.Empty : cell.ToString().Trim();
        }
    }
}
