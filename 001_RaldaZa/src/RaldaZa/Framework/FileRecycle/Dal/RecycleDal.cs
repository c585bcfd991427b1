/*
 * Stores and queries records of recycled files in the SQLite table RecycleFile, and maps rows to
 * the RecycleFile entity. Each instance opens one DbHelp connection, and its constructor makes
 * sure a version table exists and is brought up to date before any other call. Insert, Exists,
 * Update and the ID-based Delete and GetModel build their parameters from a descriptor table
 * supplied by WorkbenchServiceUtil2, reading values from the model by reflection; the other
 * methods put values into the SQL text. Methods that return IDataReader hand an open reader to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RaldaZa.Framework.FileRecycle.Common;
using RaldaZa.Framework.Core.DB;

namespace RaldaZa.Framework.FileRecycle.Dal
{
  /// <summary>
  ///     数据访问类:RecycleFile
  /// </summary>
  internal class RecycleDal
  {
    /// <summary>
    /// The single DbHelp used for every query of this instance, created once in the constructor.
    /// </summary>
    private readonly DbHelp _sqliteHelper;

    #region  BasicMethod

    public RecycleDal(string path, string pwd)
    {
      _sqliteHelper =
        new DbHelp(DbProviderType.SqlLite, DbHelpUtil2.GetSqliteConnectionString(path, pwd));
      // Runs on every construction, so opening the store may create or alter ADBVer.
      UpdateVer();
    }
    private void UpdateVer()
    {
      const string tableName = "ADBVer";
      if (!_sqliteHelper.TabExists(tableName))
      {
        // First creation inserts one row with Column1 = 0, so GetVer and the later update have a
        // row to work on.
        var sql = $"CREATE TABLE `{tableName}` (`Column1`  TEXT);";
        _sqliteHelper.ExecNonQuery(sql);
        _sqliteHelper.ExecNonQuery($"insert into `{tableName}` (Column1) values (0)");
      }
      // Ver is added in a separate step so that tables created without it gain the column; a new
      // column holds NULL, which GetVer reads as 0.
      if (!_sqliteHelper.ColExists(tableName, "Ver"))
      {
        var sql = $"alter table `{tableName}` add Ver text";
        _sqliteHelper.ExecNonQuery(sql);
      }

      var RowHead = ChxPartAssembly.GetTypeStTE<ChxTypeComevert>().GetRow();
      // When Compare returns true for the stored version and RowHead, Ver in every row of ADBVer
      // is overwritten with RowHead.
      if (ChxPartAssembly.Compare(GetVer(), RowHead))
      {
        _sqliteHelper.ExecNonQuery($"update {tableName} set Ver='{RowHead}'");
        return;
      }
    }
    /// <summary>
    /// Reads Ver from the first ADBVer row. NULL, blank text or no row at all gives 0; text that
    /// isn't an integer makes Convert.ToInt32 throw.
    /// </summary>
    public int GetVer()
    {
      const string tableName = "ADBVer";
      var dr = _sqliteHelper.Read($"select Ver from {tableName}");
      if (dr.Read() && dr.FieldCount != 0)
      {
        if (string.IsNullOrWhiteSpace(dr[0].ToString()))
        {
          return 0;
        }
        return Convert.ToInt32(dr[0].ToString());
      }
      else
      {
        return 0;
      }
    }
    /// <summary>
    ///     获取历史最大修改Id
    /// </summary>
    /// <param name="FieldName"></param>
    /// <returns></returns>
    public int GetMaxField(string FieldName)
    {
      // FieldName is inserted into the SQL text unquoted, so it must be a column name. An empty
      // table makes max return NULL, which reads as blank and gives 0.
      var dr = _sqliteHelper.Read($"select max({FieldName}) from RecycleFile");
      if (dr.Read() && dr.FieldCount != 0)
      {
        if (string.IsNullOrWhiteSpace(dr[0].ToString()))
        {
          return 0;
        }
        return Convert.ToInt32(dr[0].ToString());
      }
      else
      {
        return 0;
      }
    }
    /// <summary>
    ///     根据CRC获取文件名
    /// </summary>
    public string GetNameByCrc(string crc)
    {
      var cmdParms = new[] { _sqliteHelper.GetParameter("@Crc", typeof(string), 255, crc, ParameterDirection.Input) };
      // The newest row by DT wins when several files share a Crc; a blank Name is reported as
      // null, the same as no match.
      var dr = _sqliteHelper.Read("select Name from RecycleFile where Crc=@Crc ORDER BY DT DESC limit 1", cmdParms);
      if (dr.Read() && dr.FieldCount != 0)
      {
        var result = dr[0].ToString();
        if (string.IsNullOrWhiteSpace(result))
        {
          return null;
        }
        return result;
      }
      else
      {
        return null;
      }
    }
    /// <summary>
    ///     根据CRC2获取文件名
    /// </summary>
    public string GetNameByCrc2(string crc)
    {
      var cmdParms = new[] { _sqliteHelper.GetParameter("@Crc2", typeof(string), 255, crc, ParameterDirection.Input) };
      // There is no ORDER BY here, so with duplicate Crc2 values the database decides which row
      // comes first.
      var dr = _sqliteHelper.Read("select Name from RecycleFile where Crc2=@Crc2", cmdParms);
      if (dr.Read() && dr.FieldCount != 0)
      {
        var result = dr[0].ToString();
        if (string.IsNullOrWhiteSpace(result))
        {
          return null;
        }
        return result;
      }
      else
      {
        return null;
      }
    }
    /// <summary>
    ///     得到最大ID
    /// </summary>
    public int GetMaxId()
    {
      var sql = "select max(ID) from RecycleFile";
      var dr = _sqliteHelper.Read(sql);
      // An empty table yields NULL and the method returns 1, unlike GetMaxField, which returns 0;
      // with IDs 3 and 7 it returns 7.
      if (dr.Read() && dr.FieldCount != 0 && !dr.IsDBNull(0))
      {
        return dr.GetInt32(0);
      }
      return 1;
    }

    /// <summary>
    ///     增加一条数据
    /// </summary>
    public bool Insert(RecycleFile model)
    {
      var strSql = new StringBuilder();
      strSql.Append("insert into RecycleFile(");
      strSql.Append(
        "OriginalName,Name,DT,Crc,Crc2)");
      strSql.Append(" values (");
      strSql.Append("@OriginalName,@Name,@DT,@Crc,@Crc2)");
      // Each descriptor row supplies one parameter. Its NAME text is used both as the parameter
      // name and as the model property read by reflection, its TYPE text is resolved with
      // Type.GetType, and the size is fixed at 255. A null descriptor table throws
      // IndexOutOfRangeException.
      var cmdParms =
        (from DataRow item in WorkbenchServiceUtil2.GetDataParameterData("@RecycleFile")?.Rows ?? throw new IndexOutOfRangeException()
         where item != null
         let type = Type.GetType(item["TYPE"].ToString())
         let o = model.GetType().GetProperty(item["NAME"].ToString()).GetValue(model, null)
         select _sqliteHelper.GetParameter(item["NAME"].ToString(), type, 255, o, ParameterDirection.Input)).ToArray();

      var rowsAffected = _sqliteHelper.ExecNonQuery(strSql.ToString(), cmdParms);
      return rowsAffected > 0;
    }
    /// <summary>
    ///     是否存在该记录
    /// </summary>
    public bool Exists(RecycleFile model)
    {
      var strSql = new StringBuilder();
      strSql.Append("select count(1) from RecycleFile");
      strSql.Append(" where");
      // Matches only a row that is equal in all five columns, DT included.
      strSql.Append(
        " OriginalName = @OriginalName and Name = @Name and DT = @DT and Crc = @Crc and Crc2 = @Crc2");
      var cmdParms =
        (from DataRow item in WorkbenchServiceUtil2.GetDataParameterData("@RecycleFile")?.Rows ?? throw new IndexOutOfRangeException()
         where item != null
         let type = Type.GetType(item["TYPE"].ToString())
         let o = model.GetType().GetProperty(item["NAME"].ToString()).GetValue(model, null)
         select _sqliteHelper.GetParameter(item["NAME"].ToString(), type, 255, o, ParameterDirection.Input)).ToArray();

      var dds = _sqliteHelper.ExecuteDataSet(strSql.ToString(), cmdParms);
      var result = dds.Tables[0].Rows[0][0];
      // A result that doesn't parse leaves obj at 0, which reads as "does not exist".
      int.TryParse(result?.ToString(), out var obj);
      return obj > 0;
    }

    /// <summary>
    ///     高效率分离
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="enumerable"></param>
    /// <returns></returns>
    public static HashSet<T> ToHashSet<T>(IEnumerable<T> enumerable)
    {
      return new HashSet<T>(enumerable);
    }

    /// <summary>
    ///     获取原始文件名重复数大于2的所有文件名集合
    /// </summary>
    /// <returns></returns>
    public HashSet<string> GetRepNameCountMore2()
    {
      // Groups by OriginalName and keeps names whose count is above 1: two rows named "a.txt" put
      // it in the set, one row does not.
      var sql = "select count(*) as number,OriginalName from RecycleFile group by OriginalName";
      var dr = _sqliteHelper.Read(sql);
      var repeats = new List<string>();
      while (dr.Read())
      {
        if (Convert.ToInt32(dr["number"]) > 1)
        {
          repeats.Add(dr["OriginalName"].ToString());
        }
      }
      dr.Close();
      return ToHashSet(repeats);
    }

    /// <summary>
    ///     获得插入的sql
    /// </summary>
    public string GenergalInsertSql(RecycleFile model)
    {
      var strSql = new StringBuilder();
      strSql.Append("insert into RecycleFile(");
      strSql.Append(
        "OriginalName,Name,DT,Crc,Crc2)");
      strSql.Append(" values (");
      strSql.Append("@OriginalName,@Name,@DT,@Crc,@Crc2)");
      // Each value becomes a quoted literal with every ' doubled, so O'Brien turns into
      // 'O''Brien', and a null string becomes ''. @Crc2 must be replaced before @Crc, because
      // replacing @Crc first would also match the start of @Crc2 and leave a stray 2 after the
      // literal.
      return strSql.ToString()
        .Replace("@OriginalName", $"'{model.OriginalName?.Replace("'", "''")}'")
        .Replace("@Name", $"'{model.Name?.Replace("'", "''")}'")
        .Replace("@DT", $"'{WorkbenchServiceUtil2.ParseDbValue(model.DT, DateTime.MinValue).ToString("yyyy-MM-dd HH:mm:ss.ffffff")}'")
        .Replace("@Crc2", $"'{model.Crc2?.Replace("'", "''")}'")
        .Replace("@Crc", $"'{model.Crc?.Replace("'", "''")}'");
    }

    /// <summary>
    ///     更新一条数据
    /// </summary>
    public bool Update(RecycleFile model)
    {
      var strSql = new StringBuilder();
      strSql.Append("update RecycleFile set ");
      strSql.Append("OriginalName=@OriginalName,");
      strSql.Append("Name=@Name,");
      strSql.Append("DT=@DT,");
      strSql.Append("Crc=@Crc,");
      strSql.Append("Crc2=@Crc2");
      // Parameters are built from the same descriptor table as Insert, and the row to change is
      // selected by @ID.
      strSql.Append(" where ID=@ID");
      var cmdParms =
        (from DataRow item in WorkbenchServiceUtil2.GetDataParameterData("@RecycleFile")?.Rows ?? throw new IndexOutOfRangeException()
         where item != null
         let type = Type.GetType(item["TYPE"].ToString())
         let o = model.GetType().GetProperty(item["NAME"].ToString()).GetValue(model, null)
         select _sqliteHelper.GetParameter(item["NAME"].ToString(), type, 255, o, ParameterDirection.Input)).ToArray();

      var rowsAffected = _sqliteHelper.ExecNonQuery(strSql.ToString(), cmdParms);
      return rowsAffected > 0;
    }

    /// <summary>
    ///     删除该账套下的所有数据
    /// </summary>
    public bool DeleteAll()
    {
      var strSql = new StringBuilder();
      strSql.Append("delete from RecycleFile");
      int rowsAffected;
      // The delete runs inside ExecuteTransaction and its row count is discarded, so the method
      // returns true even for an empty table.
      _sqliteHelper.ExecuteTransaction(() => { rowsAffected = _sqliteHelper.ExecNonQuery(strSql.ToString()); });
      return true;
    }
    /// <summary>
    ///     删除一条数据
    /// </summary>
    public bool Delete(int ID)
    {
      var strSql = new StringBuilder();
      strSql.Append("delete from RecycleFile where ID=@ID");
      // Every descriptor row gets ID as its value, whatever its name or type.
      var cmdParms =
        (from DataRow item in WorkbenchServiceUtil2.GetDataParameterData("@RecycleFile")?.Rows ?? throw new IndexOutOfRangeException()
         where item != null
         select _sqliteHelper.GetParameter(
           item["NAME"].ToString(),
           Type.GetType(item["TYPE"].ToString()),
           255,
           ID,
           ParameterDirection.Input)).ToArray();

      var rowsAffected = _sqliteHelper.ExecNonQuery(strSql.ToString(), cmdParms);
      return rowsAffected > 0;
    }

    /// <summary>
    ///     批量删除数据
    /// </summary>
    public bool Delete(string IDlist)
    {
      var strSql = new StringBuilder();
      // Keeps only tokens that parse as int, so "1, 2,x,3" becomes "1,2,3" and the statement
      // deletes where ID in (1,2,3).
      var ids = string.Join(",", (IDlist ?? string.Empty).Split(',').Select(s => s.Trim()).Where(s => int.TryParse(s, out _)));
      strSql.Append("delete from RecycleFile where ID in (" + ids + ")  ");
      var rowsAffected = _sqliteHelper.ExecNonQuery(strSql.ToString());
      return rowsAffected > 0;
    }

    /// <summary>
    ///     得到一个对象实体
    /// </summary>
    public RecycleFile GetModel(int ID)
    {
      var strSql = new StringBuilder();
      strSql.Append(
        "select * from RecycleFile ");
      strSql.Append(" where ID=@ID");
      var cmdParms =
        (from DataRow item in WorkbenchServiceUtil2.GetDataParameterData("@RecycleFile")?.Rows ?? throw new IndexOutOfRangeException()
         where item != null
         select _sqliteHelper.GetParameter(
           item["NAME"].ToString(),
           Type.GetType(item["TYPE"].ToString()),
           255,
           ID,
           ParameterDirection.Input)).ToArray();

      var dr = _sqliteHelper.Read(strSql.ToString(), cmdParms);
      // No row gives null; otherwise the current row is mapped and the reader is closed.
      if (!dr.Read()) return null;
      var model = DataRowToModel(dr);
      dr.Close();
      return model;
    }

    /// <summary>
    ///     得到一个对象实体
    /// </summary>
    public RecycleFile DataRowToModel(DataRow row)
    {
      var model = new RecycleFile();
      // Convert.ToInt32 accepts any integral value, such as a long. The other columns are cast, so
      // their stored types must match exactly; for example, DT must come back as a DateTime.
      model.ID = Convert.ToInt32(WorkbenchServiceUtil2.ParseDbValue(row["ID"], 0));
      model.OriginalName = (string)WorkbenchServiceUtil2.ParseDbValue(row["OriginalName"], default(string));
      model.Name = (string)WorkbenchServiceUtil2.ParseDbValue(row["Name"], default(string));
      model.DT = (DateTime)WorkbenchServiceUtil2.ParseDbValue(row["DT"], default(DateTime));
      model.Crc = (string)WorkbenchServiceUtil2.ParseDbValue(row["Crc"], default(string));
      model.Crc2 = (string)WorkbenchServiceUtil2.ParseDbValue(row["Crc2"], default(string));
      return model;
    }
    /// <summary>
    ///     得到一个对象实体
    /// </summary>
    public RecycleFile DataRowToModel(IDataReader dataReader)
    {
      var model = new RecycleFile();
      // Same mapping as the DataRow overload, read from the reader's current row, which the caller
      // must already have advanced with Read.
      model.ID = Convert.ToInt32(WorkbenchServiceUtil2.ParseDbValue(dataReader["ID"], 0));
      model.OriginalName = (string)WorkbenchServiceUtil2.ParseDbValue(dataReader["OriginalName"], default(string));
      model.Name = (string)WorkbenchServiceUtil2.ParseDbValue(dataReader["Name"], default(string));
      model.DT = (DateTime)WorkbenchServiceUtil2.ParseDbValue(dataReader["DT"], default(DateTime));
      model.Crc = (string)WorkbenchServiceUtil2.ParseDbValue(dataReader["Crc"], default(string));
      model.Crc2 = (string)WorkbenchServiceUtil2.ParseDbValue(dataReader["Crc2"], default(string));
      return model;
    }

    /// <summary>
    ///     获得数据列表
    /// </summary>
    public IDataReader GetList(string strWhere, string order = "", bool isAsc = true)
    {
      var strSql = new StringBuilder();
      strSql.Append("select * ");
      strSql.Append(" FROM RecycleFile ");
      if (!string.IsNullOrWhiteSpace(strWhere))
      {
        // strWhere is appended as raw SQL after ReplaceSQLChar strips fixed fragments, e.g.
        // "Crc='A' AND 1=1" becomes "Crc='A'".
        strSql.Append(" where " + strWhere.ReplaceSQLChar());
      }
      if (!string.IsNullOrWhiteSpace(order))
      {
        // order is inserted as written, so it must be a valid column list.
        strSql.Append($" order by {order} {(isAsc ? "asc" : "desc")}");
      }
      // Returns an open reader, which the caller must close.
      return _sqliteHelper.ExecuteReader(strSql.ToString());
    }
    /// <summary>
    ///     获得数据库原名数据列表（去重）
    /// </summary>
    public IDataReader GetOriNamesListDistinct(string strWhere)
    {
      var strSql = new StringBuilder();
      strSql.Append("select Distinct OriginalName ");
      strSql.Append(" FROM RecycleFile ");
      if (!string.IsNullOrWhiteSpace(strWhere))
      {
        strSql.Append(" where " + strWhere.ReplaceSQLChar());
      }
      // As in GetList, the where text is raw SQL and the open reader is the caller's to close.
      return _sqliteHelper.ExecuteReader(strSql.ToString());
    }
    #endregion  BasicMethod
  }
}
