/*
 * Writes a project report into an .xlsx workbook with NPOI. SetDwZyClTable must be called before
 * ExportEoExcel, because the sheet rows are read from that cache's ChildItems, and GcMc supplies
 * the title line. ExportEoExcel builds one sheet through DoExoprtDwZyClTable: a merged title row,
 * an empty row, a header row of 23 columns, then one row per child item from row index 3 on. Once
 * the file is written, a completion message names its path.
 */
using RaldaZa.QD2013.BaseDefination;
using RaldaZa.QD2013.Common;
using RaldaZa.QD2013.Common.Encapsulation;
using RaldaZa.QD2013.Common.UtilityHelper;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.工程历史数据查询;
using RaldaZa.QD2013.QDBusiness.织补料VO;
using RaldaZa.QD2013.QDCommon;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.WorkSpace.WorkSpaceAction
{
    public class QdZjReport : IQdZjReport
    {
        private List<QdZjItem> _qdZjItems;
        private DwZyClSbFinderCache _dwZyClSbFinderCache;
        private string _gcMc;


        /// <summary>
        /// The list is created on the first Add.
        /// </summary>
        public void Add(QdZjItem qdZjItem)
        {
            if (this._qdZjItems == null)
            {
                this._qdZjItems = new List<QdZjItem> { qdZjItem };

                return;
            }

            this._qdZjItems.Add(qdZjItem);
        }

        public QdZjItem NewItem()
        {
            return new QdZjItem();
        }

        public void SetDwZyClTable(DwZyClSbFinderCache dwZyClSbFinderCache)
        {
            this._dwZyClSbFinderCache = dwZyClSbFinderCache;
        }
        public string GcMc
        {
            get { return this._gcMc; }
            set { this._gcMc = value; }
        }

        /// <summary>
        /// Returns the existing cell, or creates it when the row has none at that column.
        /// </summary>
        private static ICell GetCell(IRow row, int col)
        {
            return row.GetCell(col) ?? row.CreateCell(col);
        }
        /// <summary>
        /// Texts of up to 14 characters leave the height alone; longer ones set it to 14 times the
        /// parsed value of length times 1.3, in twips. For example, 20 characters give 26 and a
        /// height of 364, about 18 points. Each call overwrites the last, so the row ends up sized
        /// by the last long cell in call order, not by the longest.
        /// </summary>
        private static void AutoHightCell(IRow row, int col)
        {
            if (string.IsNullOrEmpty(row.GetCell(col).ToString()) || row.GetCell(col).ToString().Length <= 14)
            {
                return;
            }

            var num = row.GetCell(col).ToString().Length*1.3;
            row.Height = (short)(num.ToParser().ParserShort() * 14);
        }
        private void DoExoprtDwZyClTable(IWorkbook workbook)
        {
            ISheet sheet = workbook.CreateSheet(ExcelCenterKey.CatalogZjReportClName);
            // Widths are in 1/256 of a character, so 36 * 256 makes the column 36 characters wide.
            sheet.SetColumnWidth(1, 36*256);
            sheet.SetColumnWidth(3, 36 * 256);
            sheet.SetColumnWidth(13, 7 * 256);
            sheet.SetColumnWidth(14, 7 * 256);
            sheet.SetColumnWidth(16, 13 * 256);
            sheet.SetColumnWidth(29, 13 * 256);
            sheet.SetColumnWidth(32, 12 * 256);
            sheet.SetColumnWidth(33, 13 * 256);
            sheet.SetColumnWidth(34, 11 * 256);
            sheet.SetColumnWidth(39, 12 * 256);

            sheet.SetColumnWidth(47, 20 * 256);

            ICellStyle cellStyle = workbook.CreateCellStyle();
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;
            cellStyle.WrapText = true;//换行
            cellStyle.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            cellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            cellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            cellStyle.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;

            ICellStyle styleLeft = workbook.CreateCellStyle();
            styleLeft.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            styleLeft.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            styleLeft.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            styleLeft.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;

            // Rows 0 to 2 get all 23 cells first so GetCell never returns null below; only row 0
            // (title) and row 2 (headers) are filled, and row 1 stays empty.
            for (int i = 0; i < 3; i++)
            {
                IRow row = sheet.CreateRow(i);
                for (int col = 0; col < 23; col++)
                {
                    row.CreateCell(col);
                }

                if (i == 0)
                {
                    row.GetCell(0).CellStyle = styleLeft;
                    row.GetCell(0).SetCellValue("工程名称：" + this.GcMc);
                    // The title spans columns 0 to 22, the full width of the table, and only cell
                    // 0 carries styleLeft.
                    sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, 22));
                }

                if (i == 2)
                {
                    row.GetCell(0).SetCellValue("序号");
                    row.GetCell(1).SetCellValue("项目名称");
                    row.GetCell(2).SetCellValue("清单规则编号");
                    row.GetCell(3).SetCellValue("项目名称");
                    row.GetCell(4).SetCellValue("数量");
                    row.GetCell(5).SetCellValue("单位");
                    row.GetCell(6).SetCellValue("调整系数1");
                    row.GetCell(7).SetCellValue("调整系数2");
                    row.GetCell(8).SetCellValue("单价");
                    row.GetCell(9).SetCellValue("定额调整计算式");
                    row.GetCell(10).SetCellValue("单价");
                    row.GetCell(11).SetCellValue("合价");
                    row.GetCell(12).SetCellValue("金额");
                    row.GetCell(13).SetCellValue("不含税单价");
                    row.GetCell(14).SetCellValue("合价");
                    row.GetCell(15).SetCellValue("金额");
                    row.GetCell(16).SetCellValue("人工费");
                    row.GetCell(17).SetCellValue("不含税单价");
                    row.GetCell(18).SetCellValue("合价");
                    row.GetCell(19).SetCellValue("管理费");
                    row.GetCell(20).SetCellValue("合价");
                    row.GetCell(21).SetCellValue("利润");
                    row.GetCell(22).SetCellValue("合价");


                    for (int p = 0; p < 23; p++)
                    {
                        row.GetCell(p).CellStyle = cellStyle;
                    }

                }
            }

            sheet.SetColumnWidth(0, 4 * 256);

            // A cell style is one workbook object shared by every cell given it, so these border
            // changes also reach the header cells styled above.
            cellStyle.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            cellStyle.BorderLeft = NPOI.SS.UserModel.BorderStyle.Dotted;
            styleLeft.BorderLeft = NPOI.SS.UserModel.BorderStyle.Dotted;

            // Left-aligned style for the number column of the item rows.
            ICellStyle cellStyleCustom = workbook.CreateCellStyle();
            cellStyleCustom.Alignment = HorizontalAlignment.Left;
            cellStyleCustom.VerticalAlignment = VerticalAlignment.Center;
            cellStyleCustom.WrapText = true;//换行
            cellStyleCustom.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            cellStyleCustom.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            cellStyleCustom.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            cellStyleCustom.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;



            // Item i goes to sheet row i + 3, under the three header rows, and each row gets all
            // 23 cells before any is read.
            for (int i = 0; i < this._dwZyClSbFinderCache.ChildItems.Count; i++)
            {
                XmItem xmItem = this._dwZyClSbFinderCache.ChildItems[i];
                IRow row = sheet.CreateRow(i + 3);
                for (int col = 0; col < 23; col++)
                {
                    row.CreateCell(col);
                }

                if (xmItem.XmNo.Trim() == "0" || xmItem.Name.Contains("分部小计") || xmItem.XmNo.Trim() == "1")
                {
                    cellStyleCustom.FillForegroundColor = IndexedColors.Tan.Index;
                    cellStyleCustom.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;
                }

                row.GetCell(0).CellStyle = cellStyleCustom;
                // The number is left blank for XmNo "0" and for the prototype item.
                row.GetCell(0).SetCellValue(xmItem.XmNo == "0" || xmItem.IsPrototypeItem() ? "" : xmItem.XmNo);

                // Names containing the subtotal word are written as they are; others get the
                // number in front, so XmNo "3" and Name "Pile" give "3、Pile".
                if (xmItem.Name.Contains("小计"))
                {
                    row.GetCell(1).SetCellValue(xmItem.Name);
                }
                else
                {
                    row.GetCell(1).SetCellValue(xmItem.XmNo + "、" + xmItem.Name);
                }

                row.GetCell(2).SetCellValue(xmItem.GetRaId());
                row.GetCell(3).SetCellValue(RaldaZa.QD2013.BaseDefination.Utility.ClrStr(xmItem.MC).Replace("\r", ""));
                // Numeric columns show zero as a blank cell and other values through ToString; the
                // UseData columns are blank when UseData is null.
                row.GetCell(4).SetCellValue(xmItem.SL == 0 ? "" : xmItem.SL.ToString());
                row.GetCell(5).SetCellValue(xmItem.DW);
                row.GetCell(6).SetCellValue(xmItem.Xs1);
                row.GetCell(7).SetCellValue(xmItem.Xs2);
                row.GetCell(8).SetCellValue(xmItem.DJ == 0 ? "" : xmItem.DJ.ToString());
                row.GetCell(9).SetCellValue(xmItem.JSGZ);
                row.GetCell(10).SetCellValue(xmItem.Jg == 0 ? "" : xmItem.Jg.ToString());
                row.GetCell(11).SetCellValue(xmItem.Jsz == 0 ? "" : xmItem.Jsz.ToString());
                row.GetCell(12).SetCellValue(xmItem.DekwTzJe == 0 ? "" : xmItem.DekwTzJe.ToString());
                row.GetCell(13).SetCellValue(xmItem.UseData==null?"":xmItem.UseData.ImportData.BhsPrice);
                row.GetCell(14).SetCellValue(xmItem.UseData == null ? "" : xmItem.UseData.ImportData.BhsJsz);
                row.GetCell(15).SetCellValue(xmItem.UseData == null ? "" : xmItem.UseData.ImportData.BhsTotal);
                row.GetCell(16).SetCellValue(xmItem.Jsz2 == 0 ? "" : xmItem.Jsz2.ToString());
                row.GetCell(17).SetCellValue(xmItem.UseData == null ? "" : xmItem.UseData.ImportData.BhsPrice2);
                row.GetCell(18).SetCellValue(xmItem.UseData == null ? "" : xmItem.UseData.ImportData.BhsJsz2);
                row.GetCell(19).SetCellValue(xmItem.Jsz3 == 0 ? "" : xmItem.Jsz3.ToString());
                row.GetCell(20).SetCellValue(xmItem.UseData == null ? "" : xmItem.UseData.ImportData.BhsJsz3);
                row.GetCell(21).SetCellValue(xmItem.Jsz4 == 0 ? "" : xmItem.Jsz4.ToString());
                row.GetCell(22).SetCellValue(xmItem.UseData == null ? "" : xmItem.UseData.ImportData.BhsJsz4);

                AutoHightCell(row, 3);

                // Columns 0 and 1 are skipped here, so column 0 keeps cellStyleCustom and column 1
                // keeps the default style. Every column, column 3 a second time, goes through
                // AutoHightCell.
                for (int j = 0; j < 23; j++)
                {
                    if (j!=0&&j!=1)
                    {
                        row.GetCell(j).CellStyle = cellStyle;
                    }
                    
                    AutoHightCell(row,j);
                }
            }
        }

        /// <summary>
        /// Each call adds a new style to the workbook, filled solid with the given colour index.
        /// </summary>
        private ICellStyle CreateErrorStyle(IWorkbook workbook, short fillForegroundColor)
        {
            ICellStyle errorStyle = workbook.CreateCellStyle();
            errorStyle.FillForegroundColor = fillForegroundColor;
            errorStyle.FillPattern = NPOI.SS.UserModel.FillPattern.SolidForeground;

            return errorStyle;
        }

        /// <summary>
        /// XSSFWorkbook writes the .xlsx format. FileMode.Create overwrites an existing file, and
        /// an error opening or writing it propagates before the completion message.
        /// </summary>
        public void ExportEoExcel(string excelPath)
        {
            var workbook = new XSSFWorkbook();
            this.DoExoprtDwZyClTable(workbook);

            using (var fs = new System.IO.FileStream(excelPath, System.IO.FileMode.Create))
            {
                workbook.Write(fs);
            }

            ExcuteResult.Instance.PromptMessage("EO工程数据导出完成：\r\n文件路径：" + excelPath + "。");
        }
    }

    /// <summary>
    /// Plain holder whose public fields are filled by the caller; NewItem creates one and Add
    /// stores it.
    /// </summary>
    public class QdZjItem
    {
        public XmItem QdItem;
        public QdInfo ZjQdInfo;

        public double Samplerat;
        public string KeyWordOfQdItem;
        public string KeyWordOfZjQdInfo;

        public string MainRationInfo;
        public string MainHlItemInfo;
        public string ZcSbItemInfo;
    }
}
