using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using QB.Core.Helpers;
using Xunit;

namespace RaldaZa.Tests
{
    public class S5_OtherProgramsTests
    {
        private static string TempPath(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "s5-h8-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        [Fact]
        public void SupplementExcel_ReadsTheTemplateFromTheDatabaseAndMapsTheHeaderUnderTheMarker()
        {
            string db = TempPath("QbData.db");
            SQLiteConnection.CreateFile(db);
            using (var connection = new SQLiteConnection("Data Source=" + db))
            {
                connection.Open();
                var create = new SQLiteCommand("CREATE TABLE T_SupplementDataTemplate (NAME TEXT, ZYL TEXT)", connection);
                create.ExecuteNonQuery();
                foreach (string name in new[] { "主要项目", "主要材料" })
                {
                    var insert = new SQLiteCommand("INSERT INTO T_SupplementDataTemplate (NAME, ZYL) VALUES (@name, @zyl)", connection);
                    insert.Parameters.AddWithValue("@name", name);
                    insert.Parameters.AddWithValue("@zyl", "{\"Fields\":[{\"Name\":\"MC\",\"Match\":\"名称\"},{\"Name\":\"DW\",\"Match\":\"单位\"}],"
                        + "\"Idents\":[{\"Name\":\"" + name + "\",\"Key\":\"" + name + "表\",\"Match\":\"" + name + "\"}]}");
                    insert.ExecuteNonQuery();
                }
            }
            DbHelper.DatabasePath = db;

            string book = TempPath("zy.xlsx");
            var workbook = new XSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("表1");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("说明");
            sheet.CreateRow(1).CreateCell(1).SetCellValue("主要项目 表");
            IRow header = sheet.CreateRow(2);
            header.CreateCell(0).SetCellValue("序号");
            header.CreateCell(1).SetCellValue("名称");
            header.CreateCell(3).SetCellValue("单位");
            sheet.CreateRow(3).CreateCell(0).SetCellValue("主要项目表");
            sheet.CreateRow(4).CreateCell(1).SetCellValue("土方");
            sheet.CreateRow(5).CreateCell(0).SetCellValue("主要项目表");
            using (var stream = File.Create(book))
                workbook.Write(stream);

            var helper = new ExcelHelper(book);
            SupplementDataConfig config = helper.GetDataConfig("主要项目");
            Dictionary<int, Field> fields = helper.GetDataFields(config);

            // The marker row (spaces dropped) is row 1, so row 2 is the header: 名称 at column 1,
            // 单位 at column 3; 序号 has no field.
            Assert.Equal(new[] { 1, 3 }, new List<int>(fields.Keys).ToArray());
            Assert.Equal("MC", fields[1].Name);
            Assert.Equal("DW", fields[3].Name);
            Assert.Null(helper.GetDataConfig("其他"));
            // Rows from the header on: each type row opens one item (the header row opens none).
            Assert.Equal(2, helper.GetZyItems("1").Count);
        }
    }
}
