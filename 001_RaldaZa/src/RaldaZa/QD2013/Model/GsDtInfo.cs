/*
 * Data holders for estimate summaries, contracts and a declaration report, plus a thin SQLite
 * wrapper. SQLiteHelper opens its connection on demand before each query. It returns a reader that
 * closes the connection when the reader closes, so each reader must be disposed to free the
 * connection. DeclareBgz keeps a typed DataTable with title, unit, chairman, project and date
 * columns, and each CreateBg call appends one row.
 */
using System;
using System.Data;
using System.Data.Common;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 估算汇总所依的数据信息：所服务的汇总、数据库（SQLITEHELPER）与取数期别（DboInfo）
    /// </summary>
    public class GsDtInfo
    {
        public GsDtInfo()
        {
            // DboInfo is set only here, so callers can use it without a null check.
            DboInfo = new GsDboInfo();
        }

        /// <summary>
        /// 最近一次算完的估算汇总
        /// </summary>
        public DalrenorGsHzInfo DalrenorGsHzInfo { get; private set; }

        public void SetDalrenorGsHzInfo(DalrenorGsHzInfo hzInfo)
        {
            this.DalrenorGsHzInfo = hzInfo;
        }

        /// <summary>
        /// 汇总数据库（SQLiteHelper）；没有时为 null
        /// </summary>
        public object SQLITEHELPER { get; set; }

        public GsDboInfo DboInfo { get; private set; }
    }

    /// <summary>
    /// 取数的期别
    /// </summary>
    public class GsDboInfo
    {
        /// <summary>
        /// 最新的日、月或旬（如 "2024-05上旬"）；未取数时为 ""
        /// </summary>
        public string 最新日月旬 { get; set; } = "";
    }

    /// <summary>
    /// 合同信息：合同模块启用时估算汇总的数据信息
    /// </summary>
    public class HetongInfo : GsDtInfo
    {
        /// <summary>
        /// 合同编号、名称
        /// </summary>
        public string Htbh { get; set; }

        public string Htmc { get; set; }
    }

    /// <summary>
    /// 费用项计算时所用的表头：合同信息（FjHeader）与估算汇总（Gshzheader）
    /// </summary>
    public class GsFyResource
    {
        public HetongInfo FjHeader { get; set; }

        public DalrenorGsHzInfo Gshzheader { get; set; }
    }

    /// <summary>
    /// 汇总数据库：dbHelper 为其连接
    /// </summary>
    public class SQLiteHelper
    {
        /// <summary>
        /// Wraps a connection the caller already made. ExecReader casts it to SQLiteConnection, so
        /// a connection of any other type fails there with an InvalidCastException.
        /// </summary>
        public SQLiteHelper(DbConnection connection)
        {
            dbHelper = connection;
        }

        public DbConnection dbHelper { get; private set; }

        /// <summary>
        /// 按连接串打开一个 SQLite 库（装材库等）
        /// </summary>
        public SQLiteHelper(string connectionString)
        {
            dbHelper = new System.Data.SQLite.SQLiteConnection(connectionString);
        }

        /// <summary>
        /// 执行查询并返回读取器；连接在读取器关闭时一并关闭
        /// </summary>
        public System.Data.SQLite.SQLiteDataReader ExecReader(CommandType commandType, string sql)
        {
            // Each reader closes the connection, so the next call finds it closed and reopens it
            // here.
            if (dbHelper.State != ConnectionState.Open)
                dbHelper.Open();
            System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(sql, (System.Data.SQLite.SQLiteConnection)dbHelper);
            command.CommandType = commandType;
            return command.ExecuteReader(CommandBehavior.CloseConnection);
        }
    }

    /// <summary>
    /// 申报表（估算汇总的一种报表项）：CreateBg 按标题、单位、董事长与工程生成表中的一页（Table 的一行）
    /// </summary>
    public class DeclareBgz
    {
        public DeclareBgz()
        {
            // The column order here must match the order of the values passed in CreateBg.
            Table = new DataTable("申报表");
            Table.Columns.Add("标题", typeof(string));
            Table.Columns.Add("单位", typeof(string));
            Table.Columns.Add("董事长", typeof(string));
            Table.Columns.Add("工程", typeof(string));
            Table.Columns.Add("日期", typeof(DateTime));
        }

        /// <summary>
        /// 汇总数据库的连接
        /// </summary>
        public DbConnection Context { get; set; }

        public string Title { get; set; }

        public string Dw { get; set; }

        public string 董事长 { get; set; }

        public DataTable Table { get; private set; }

        public void CreateBg(Document doc)
        {
            // Values go in column order. A null document records an empty project name, and the
            // date is today's with no time part.
            Table.Rows.Add(Title, Dw, 董事长, doc == null ? "" : doc.Name, DateTime.Today);
        }
    }
}
