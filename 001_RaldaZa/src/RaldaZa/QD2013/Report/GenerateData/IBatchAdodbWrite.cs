/*
 * Contract for writing to a report database by field values and table names. A row is built either
 * through SetFieldValue then Post, or through SetTableName, AddValue and ExecNonQuery. The
 * contract also covers table upkeep, id lookup and raw SQL.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    using System.Collections.Generic;

    public interface IBatchAdodbWrite
    {
        void Add();
        void Plush();
        void Post(string tablename);
        void Cancel();
        void ClearFields();
        /// <summary>
        /// These five overloads match those of ISqlSegmentBuilder, so an implementation derived
        /// from SqlSegmentBuilder can satisfy both interfaces with one set of methods.
        /// </summary>
        void SetFieldValue(string name, string value);
        void SetFieldValue(string name, double value);
        void SetFieldValue(string name, float value);
        void SetFieldValue(string name, int value);
        void SetFieldValue(string name, bool value);
        void ClearTable(string tableName);
        int GetMaxId(string tbName, string idFieldName);
        HashSet<string> GetTableColomuns(string tableName);
        void DoPost(string sql);
        void AddFields(string tableName, IEnumerable<NField> fields);
        bool IsExistTable(string tablename);
        /// <summary>
        /// 报表数据库文件路径
        /// </summary>
        string DbFile { get; }
        /// <summary>
        /// Takes its own file path rather than using DbFile, so a call can target another database
        /// file.
        /// </summary>
        bool ExecuteNonQuery(string filePath, IEnumerable<string> sqlList);
        object ExecuteScalar(string filePath, string sql);
        /// <summary>
        /// Starts a row for tableName; AddValue collects its fields and ExecNonQuery writes it.
        /// </summary>
        void SetTableName(string tableName);
        void AddValue(string name, object value);
        bool ExecNonQuery();
    }
}
