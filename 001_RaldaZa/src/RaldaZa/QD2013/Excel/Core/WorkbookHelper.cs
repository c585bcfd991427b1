using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.IO;

namespace RaldaZa.QD2013.Excel.Core
{
    /// <summary>
    /// 工作簿帮助类
    /// </summary>
    public partial class WorkbookHelper
    {
        /// <summary>
        /// 工作簿对象
        /// </summary>
        private IWorkbook Workbook { get; set; }

        /// <summary>
        /// 获取工作簿的所有表名
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> GetSheetNames()
        {
            // Yields lazily, and throws if no workbook was loaded.
            for (int i = 0; i < Workbook.NumberOfSheets; i++)
            {
                yield return Workbook.GetSheetAt(i).SheetName;
            }
        }

        /// <summary>
        /// 打开一个Excel文件
        /// </summary>
        /// <param name="filename"></param>
        public void LoadFile(string filename)
        {
            // A missing file, or an extension other than ".xls" or ".xlsx", leaves
            // Workbook as it was, which is null on a new instance. The comparison
            // ignores case, so ".XLSX" is accepted.
            if (File.Exists(filename))
            {
                var ext = Path.GetExtension(filename);
                if (string.Equals(".xls", ext, StringComparison.OrdinalIgnoreCase))
                {
                    // The file is opened read-only and shared for reading, so other readers may
                    // open it at the same time.
                    Workbook = new HSSFWorkbook(File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read), false);
                }
                else if (string.Equals(".xlsx", ext, StringComparison.OrdinalIgnoreCase))
                {
                    Workbook = new XSSFWorkbook(File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read));
                }
            }
        }

        /// <summary>
        /// 通过索引获取试用工作助手
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="excelFaConfig"></param>
        /// <returns></returns>
        public SheetHelper GetSheetHelper(int idx, ExcelFaConfigHelper excelFaConfig)
        {
            return new SheetHelper(Workbook.GetSheetAt(idx), excelFaConfig);
        }

        /// <summary>
        /// 通过名称获取试用的工作助手
        /// </summary>
        /// <param name="name"></param>
        /// <param name="excelFaConfig"></param>
        /// <returns></returns>
        public SheetHelper GetSheetHelper(string name, ExcelFaConfigHelper excelFaConfig)
        {
            // GetSheet gives null for an unknown name, and the helper is then built around a null
            // sheet.
            return new SheetHelper(Workbook.GetSheet(name), excelFaConfig);
        }
    }
}
