using System;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace RaldaZa.QD2013.计价依据
{
    /// <summary>
    /// 共享数据表：从 Excel 工作簿读出一张表
    /// </summary>
    public class AjlData
    {
        /// <summary>
        /// 工作簿 fileName 中名为 sheetName 的表，每行一行（列按该表最宽的行）；
        /// 文件或表不存在、读不了时得 null，原因在 excError 中。
        /// </summary>
        public DataTable ShareXhTable(string fileName, string sheetName, out Exception excError)
        {
            excError = null;
            try
            {
                IWorkbook workbook;
                using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    if (Path.GetExtension(fileName).ToUpper() == ".XLS")
                        workbook = new HSSFWorkbook(file);
                    else
                        workbook = new XSSFWorkbook(file);
                }
                ISheet sheet = workbook.GetSheet(sheetName);
                if (sheet == null)
                    return null;
                DataTable table = new DataTable(sheetName);
                for (int i = sheet.FirstRowNum; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (row == null)
                        continue;
                    while (table.Columns.Count < row.LastCellNum)
                        table.Columns.Add();
                    DataRow dataRow = table.NewRow();
                    for (int j = 0; j < row.LastCellNum; j++)
                    {
                        ICell cell = row.GetCell(j);
                        dataRow[j] = cell == null ? string.Empty : cell.ToString();
                    }
                    table.Rows.Add(dataRow);
                }
                return table;
            }
            catch (Exception ex)
            {
                excError = ex;
                return null;
            }
        }

        /// <summary>
        /// 地区目录: the provinces and their cities and counties of the JSON file fileName (an array of
        /// {"Text": ..., "Nodes": [...]}) as the rows of treeView, which is given back; a file that is
        /// missing or cannot be read leaves the tree empty, the reason in excError.
        /// </summary>
        public System.Windows.Forms.TreeView LoadQdPlaceTable(string fileName, System.Windows.Forms.TreeView treeView, out Exception excError)
        {
            excError = null;
            treeView.Nodes.Clear();
            try
            {
                Newtonsoft.Json.Linq.JArray places = Newtonsoft.Json.Linq.JArray.Parse(File.ReadAllText(fileName));
                AddPlaces(treeView.Nodes, places);
            }
            catch (Exception ex)
            {
                excError = ex;
            }
            return treeView;
        }

        private static void AddPlaces(System.Windows.Forms.TreeNodeCollection nodes, Newtonsoft.Json.Linq.JArray places)
        {
            foreach (Newtonsoft.Json.Linq.JToken place in places)
            {
                System.Windows.Forms.TreeNode node = nodes.Add((string)place["Text"] ?? "");
                Newtonsoft.Json.Linq.JArray children = place["Nodes"] as Newtonsoft.Json.Linq.JArray;
                if (children != null)
                    AddPlaces(node.Nodes, children);
            }
        }
    }
}
