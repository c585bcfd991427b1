using System;
using System.Data.SQLite;
using System.IO;

namespace RaldaZa.QD2013.DataCenter
{
    /// <summary>
    /// 其他项目详细模板库: the template rows of each rate (BL), kept in SystemData/DataCommon/QtxmXx.db
    /// (table QTXMXX: BL, SFZK, XH, XMMC, GCNR, QTXMXHJZ_1_CODE).
    /// </summary>
    public static class QtxmXxDB
    {
        public static string DbFileName
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "DataCommon", "QtxmXx.db"); }
        }

        /// <summary>
        /// The template of rate bl: its rows in the database's order, and their groups in the order
        /// of their first row. No database or no row gives an empty template.
        /// </summary>
        public static QtxmXxMb GetQtxmXxMb(string bl)
        {
            var mb = new QtxmXxMb();
            if (!File.Exists(DbFileName))
                return mb;
            using (var conn = new SQLiteConnection("Data Source=" + DbFileName))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand("SELECT BL, SFZK, XH, XMMC, GCNR, QTXMXHJZ_1_CODE FROM QTXMXX WHERE BL = @bl ORDER BY ROWID", conn))
                {
                    cmd.Parameters.AddWithValue("@bl", bl);
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var row = new QtxmXxFyTable
                            {
                                Bl = reader[0] as string,
                                SFZK = reader[1] as string,
                                XH = reader[2] as string,
                                XMMC = reader[3] as string,
                                Gcmc = reader[3] as string,
                                Gcnr = reader[4] as string,
                                QTXMXHJZ_1_CODE = reader[5] as string
                            };
                            mb.CYXXLB.Add(row);
                            if (!mb.Group.Contains(row.SFZK))
                                mb.Group.Add(row.SFZK);
                        }
                    }
                }
            }
            return mb;
        }
    }
}
