/*
 * Reads supplement data out of an NPOI workbook into item lists by matching spreadsheet columns to
 * configured fields. IdentHeard scans header row 0 of "Sheet1" and fills _colFields, which maps
 * each column index to the checked Field of the Ident whose header text matches. The Get methods
 * then find cells through that map by Field.Name, so IdentHeard must run on _workbook before any
 * of them. GetDataType sorts each row into a kind using its column-0 text, and each reader keeps
 * only the kinds it wants. GetXmItems also pads the sheet with styled blank rows before reading
 * it.
 */
using RaldaZa.QD2013.Model;
using NPOI.HPSF;
using NPOI.HSSF.Record.Common;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    public class SupplementDataExcelHelper
    {
        /// <summary>
        /// Keys are zero-based column indexes and values are the Field chosen for that column's
        /// header; every Get method resolves a field name to a column through this map.
        /// </summary>
        private Dictionary<int, Field> _colFields = new Dictionary<int, Field>();
        /// <summary>
        /// Number of header rows above the data; it stays 0 until IdentHeard maps at least one
        /// column and is then set to 1.
        /// </summary>
        private int _heardIndex = 0;
        /// <summary>
        /// The workbook every reader works on; each reader checks NumberOfSheets first, so this
        /// must be set before any of them is called.
        /// </summary>
        private IWorkbook _workbook;
        public SupplementDataExcelHelper()
        {
        }
        public SupplementDataExcelHelper(string path)
        {
        }
        /// <summary>
        /// Looks only at the first sheet named exactly "Sheet1" and only at its row 0. It returns
        /// false only when the workbook has no sheets, and true whether or not any header matched.
        /// </summary>
        private bool IdentHeard(SupplementDataConfig config)
        {
            if (_workbook.NumberOfSheets == 0)
                return false;
            foreach (ISheet sheet in _workbook)
            {
                if (sheet != null && sheet.SheetName == "Sheet1")
                {
                    IRow row0 = sheet.GetRow(0);
                    if (row0 == null) continue;
                    // NPOI's LastCellNum is one past the last cell, so the final pass of this
                    // inclusive loop gets a null cell, which the check below skips.
                    for (int i = 0; i <= row0.LastCellNum; i++) //列
                    {
                        if (row0.GetCell(i) != null)
                        {
                            // Strips spaces, carriage returns and line feeds, so a wrapped header
                            // such as "工程\n量" still matches "工程量".
                            string headName = row0.GetCell(i).ToString().Replace(" ", "").Replace("\r", "").Replace("\n", "");
                            if (string.IsNullOrEmpty(headName)) continue;
                            // A header matches an Ident by either HeadString or HeadName, and the
                            // first matching Ident wins.
                            Ident ident = config.Idents.FirstOrDefault(x => x.HeadString == headName || x.HeadName == headName);
                            if (ident != null)
                            {
                                // Only the first Field marked IsCheck is used; if the Ident has
                                // none, the column stays unmapped.
                                Field field = ident.Fields.FirstOrDefault(x => x.IsCheck);
                                if (field != null)
                                {
                                    // Dictionary.Add throws when the column index is already
                                    // present, so IdentHeard can fill a given instance's map only
                                    // once.
                                    _colFields.Add(i, field);
                                    _heardIndex = 1;
                                }
                            }
                        }
                    }
                    // Returns after the first sheet named "Sheet1", so any later sheet with that
                    // name is never read.
                    return true;
                }
            }
            return true;
        }
        /// <summary>
        /// Works in two passes on "Sheet1": first it appends 51 styled blank rows after the data,
        /// then it reads every row whose kind is "分部" into an XmItem holding code, name, quantity,
        /// unit and amount.
        /// </summary>
        public List<XmItem> GetXmItems()
        {
            var items = new List<XmItem>();
            if (_workbook.NumberOfSheets == 0)
                return items;
            ISheet sheet = _workbook.GetSheet("Sheet1");
            if (sheet != null)
            {
                // LastRowNum is zero-based, so this is the row count including the header; with
                // rows 0 to 10 it is 11.
                int rowsNumber = sheet.LastRowNum + 1;
                float heardHeight = 0;
                // Adds up the header rows' heights in points; when _heardIndex is 0 the loop does
                // not run and the height stays 0.
                for (int i = 0; i < _heardIndex; i++)
                {
                    heardHeight += sheet.GetRow(i)?.HeightInPoints ?? 0;
                }
                // i runs from 0 to 50, so 51 rows are visited starting right after the last
                // existing row.
                for (int i = 0; i <= 50; i++)
                {
                    var row = sheet.GetRow(i + rowsNumber);
                    if (row == null)//数据多了过后空行：为前面的行输入样式
                    {
                        row = sheet.CreateRow(i + rowsNumber);
                        // Row height is set in twips, which are points times 20, spread over the
                        // data rows. With a 30 pt header, rowsNumber 11 and _heardIndex 1, this
                        // gives 30*20/10 = 60 twips, or 3 pt, and the short cast drops any
                        // fraction.
                        sheet.GetRow(i + rowsNumber).Height = (short)(heardHeight * 20 / (rowsNumber - _heardIndex));

                    }
                    foreach (var col in _colFields)
                    {
                        // Blank cells are created only for mapped columns, so the rest of a padded
                        // row stays empty.
                        if (row.GetCell(col.Key) == null)//数据多了过后空格：改成空数据
                        {
                            row.CreateCell(col.Key).SetCellValue("");
                        }
                        // rowsNumber - 1 is the last row from before the padding, so every padded
                        // row takes the style of the original last data row.
                        ICellStyle lastStyle = sheet.GetRow(rowsNumber - 1)?.GetCell(col.Key)?.CellStyle;
                        if (lastStyle != null) row.GetCell(col.Key).CellStyle = lastStyle;
                    }
                }
            }
            // Makes spreadsheet applications recalculate formulas when the file is next opened,
            // since rows were added.
            if (sheet != null) sheet.ForceFormulaRecalculation = true;
            if (_workbook.NumberOfSheets != 0)
            {
                ISheet sheet2 = _workbook.GetSheet("Sheet1");
                if (sheet2 != null)
                {
                    // Recounted here, so it now includes the padded rows.
                    int rowsNumber = sheet2.LastRowNum + 1;
                    // The loop runs up to rowsNumber inclusive, and that last index is past the
                    // final row, so GetRow returns null there and the row is skipped.
                    for (int i = 0; i <= rowsNumber; i++)
                    {
                        var row = sheet2.GetRow(i); if (row == null) continue;
                        string number = GetDataType(SupplementDataConfig.Instance, row);
                        // Keeps only rows whose column-0 text resolves to the Ident named "分部".
                        if (number == "分部" && number != "序号")
                        {
                            XmItem xmItem = new XmItem();
                            // FirstOrDefault on the map returns a default pair when no field has
                            // the name, and its Key is 0, so an unmapped field reads column 0.
                            xmItem.BH = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "编码").Key)?.ToString();
                            xmItem.MC = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "名称和规格").Key)?.ToString();
                            xmItem.SL = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "工程量").Key)?.ToString();
                            xmItem.DW = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "单位").Key)?.ToString();
                            xmItem.je = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "金额").Key)?.ToString();
                            // Empty strings become null, so a blank cell and a missing cell
                            // produce the same value.
                            if (xmItem.BH == "") xmItem.BH = null;
                            if (xmItem.MC == "") xmItem.MC = null;
                            if (xmItem.SL == "") xmItem.SL = null;
                            if (xmItem.DW == "") xmItem.DW = null;
                            if (xmItem.je == "") xmItem.je = null;
                            items.Add(xmItem);
                        }
                    }
                }
            }
            return items;
        }
        /// <summary>
        /// Reads every sheet whose name contains "Sheet", such as "Sheet1" or "Sheet2", and keeps
        /// any row whose column-0 text resolves to any Ident. Cost columns go into an Element,
        /// which is attached to the XmItem built from the same row.
        /// </summary>
        public List<XmItem> GetQdItems()
        {
            var items = new List<XmItem>();
            if (_workbook.NumberOfSheets == 0)
                return items;
            foreach (ISheet sheet in _workbook)
            {
                if (sheet != null && sheet.SheetName.Contains("Sheet"))
                {
                    // The count includes row 0; the inclusive loop below ends on an index past the
                    // last row, where GetRow returns null.
                    int rowsNumber = sheet.LastRowNum + 1;
                    for (int i = 0; i <= rowsNumber; i++)
                    {
                        var row = sheet.GetRow(i); if (row == null) continue;
                        string number = GetDataType(SupplementDataConfig.Instance, row);
                        if (number != null)
                        {
                            // Each field's column comes from the map built by IdentHeard on
                            // Sheet1's header, so every sheet is read with Sheet1's column layout.
                            Element element = new Element();
                            element.csrs = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "工程数量").Key)?.ToString();
                            element.gcl = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "工程量").Key)?.ToString();
                            element.dj = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "单价").Key)?.ToString();
                            element.hj = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "合价").Key)?.ToString();
                            element.fbfxgczl = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "附表分项工程量").Key)?.ToString();
                            element.glfjclf = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "辅材费").Key)?.ToString();
                            element.zjf = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "主机费").Key)?.ToString();
                            element.jxfhsf = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "摊销费").Key)?.ToString();
                            element.rgf = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "人工费").Key)?.ToString();
                            element.zcclf = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "支撑材料费").Key)?.ToString();
                            element.qtf = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "其他费").Key)?.ToString();
                            element.zhyjg = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "综合单价").Key)?.ToString();
                            // Empty strings become null for the Element's cost fields, so blank
                            // cells and missing cells look alike.
                            if (element.csrs == "") element.csrs = null;
                            if (element.gcl == "") element.gcl = null;
                            if (element.dj == "") element.dj = null;
                            if (element.hj == "") element.hj = null;
                            if (element.fbfxgczl == "") element.fbfxgczl = null;
                            if (element.glfjclf == "") element.glfjclf = null;
                            if (element.zjf == "") element.zjf = null;
                            if (element.jxfhsf == "") element.jxfhsf = null;
                            if (element.rgf == "") element.rgf = null;
                            if (element.zcclf == "") element.zcclf = null;
                            if (element.qtf == "") element.qtf = null;


                            // These item fields keep an empty string from a blank cell, unlike the
                            // Element fields above.
                            items.Add(new XmItem()
                            {
                                bh = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "编码").Key)?.ToString(),
                                mc = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "名称").Key)?.ToString(),
                                tzms = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "特征描述").Key)?.ToString(),
                                gzcbz = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "工作成本组").Key)?.ToString(),
                                gzcbztz = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "组成要素").Key)?.ToString(),
                                element = element
                            });
                        }
                    }
                }
            }
            return items;
        }
        /// <summary>
        /// Reads "Sheet1" rows of any known kind except "序号" into HLItems holding code, name,
        /// range, unit, quantity, query conditions and price-adjustment flags; a row whose column-0
        /// text matches no Ident is skipped.
        /// </summary>
        public List<HLItem> GetHlItems()
        {
            var items = new List<HLItem>();
            if (_workbook.NumberOfSheets == 0)
                return items;
            ISheet sheet = _workbook.GetSheet("Sheet1");
            if (sheet != null)
            {
                int rowsNumber = sheet.LastRowNum + 1;
                for (int i = 0; i <= rowsNumber; i++)
                {
                    var row = sheet.GetRow(i); if (row == null) continue;
                    string number = GetDataType(SupplementDataConfig.Instance, row);
                    // A null kind means column 0 is missing or matches no Ident.
                    if (number != "序号" && number != null)
                    {
                        items.Add(new HLItem()
                        {
                            bh = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "编码").Key)?.ToString(),
                            mc = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "名称和规格").Key)?.ToString(),
                            min = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "最小值").Key)?.ToString(),
                            max = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "最大值").Key)?.ToString(),
                            dw = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "单位").Key)?.ToString(),
                            sl = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "数量").Key)?.ToString(),
                            query = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "返回可选设备列表查询条件").Key)?.ToString(),
                            qrdj = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "确认单价").Key)?.ToString(),
                            rgbgf = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "人工不调差").Key)?.ToString(),
                            F1 = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "返回已选设备列表查询条件").Key)?.ToString(),
                            text = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "材料不调差").Key)?.ToString(),
                            sbbgf = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "设备不调差").Key)?.ToString(),
                            glfjclfbhs = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "辅材费未含税价格").Key)?.ToString(),
                            F2 = row.GetCell(_colFields.FirstOrDefault(col => col.Value.Name == "返回已选设备数量查询条件").Key)?.ToString()

                        });
                    }
                }

            }
            return items;
        }
        /// <summary>
        /// Unlike IdentHeard, this compares the raw column-0 text without stripping spaces or line
        /// breaks, matching HeadString or HeadName exactly. It returns the matching Ident's Name,
        /// or null when the cell is missing or nothing matches.
        /// </summary>
        public string GetDataType(SupplementDataConfig config, IRow row)
        {
            string _number = row.GetCell(0)?.ToString();
            if (_number == null) return null;
            return config.Idents.FirstOrDefault(x => x.HeadString == _number || x.HeadName == _number)?.Name;
        }
        public void LoadFile(string filename)
        {
        }
        public bool PrintXls()
        {
            return true;
        }
        public bool SaveSupplementRation(Hashtable hashtable, List<XmItem> xmlist)
        {
            return false;
        }
        public bool SaveSupplementListing(Hashtable hashtable, List<XmItem> xmlist)
        {
            return false;
        }
        public bool SaveSupplementClXls(List<HLItem> hlItems)
        {
            return false;
        }
        /// <summary>
        /// 表头格式输入
        /// </summary>
        private void SetTableHeard(List<Field> fields, ISheet sheet)
        {
        }
        /// <summary>
        /// 表头格式输入
        /// </summary>
        private void SetLitingTableHeard(List<Field> fields, ISheet sheet)
        {
        }
        /// <summary>
        /// 数据输入
        /// </summary>
        private void SetData(ISheet sheet, List<Field> fields, int rowIndex, string xh, Element element, Dictionary<string, decimal?> fyInfo = null)
        {
        }
        private void SetListingData(ISheet sheet, List<Field> fields, int rowIndex, string xh, Element element, Dictionary<string, decimal?> fyInfo = null, int addspendCount = 0)
        {
        }

        private void SetListingData2(ISheet sheet, List<Field> fields, int rowIndex, Element element, Dictionary<string, decimal?> fyInfo = null)
        {
        }

        private void SetListingData3(ISheet sheet, List<Field> fields, int rowIndex, Element element, Dictionary<string, decimal?> fyInfo = null)
        {
        }
        /// <summary>
        /// 表格样式设置
        /// </summary>
        private ICellStyle SetCellStyle(short size, HorizontalAlignment alignment, short Color, bool isBorder)
        {
            return null;
        }
    }
}
