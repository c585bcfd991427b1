/*
 * Reads and writes rows of a SQLite listing table whose name comes from the protected tableName
 * field, so derived classes reuse every query against another table with the same columns. New IDs
 * and sort numbers are derived from the current maximum of the column. Single-row writes pass
 * values as SQLite parameters, while batch inserts build literal SQL strings through
 * GenergalInsertSql and run them together through ExecuteSqlTran. Queries are composed by Select,
 * which appends an optional condition after "where 1=1", and DataRowToModel turns rows into
 * models.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 工程信息内容 数据访问层类
    /// </summary>
    public partial class Listing : BaseSqliteDbDal, RaldaZa.QD2013.Data.Core.Listing.Interface.IListing
    {
        /// <summary>
        /// 清单表名（自编清单等派生类沿用本类的列，只换表名）
        /// </summary>
        protected string tableName = "Listing";

        /// <summary>
        /// Column order here must match the order of the values in Insert's statement and in
        /// GenergalInsertSql, since both list values positionally against this string.
        /// </summary>
        private const string Columns = "ID,idx,BH,MC,DW,JSGZ,PYM,CatalogID,ZYID,Dq,Notes,BZ";

        public Listing(string path, string pwd)
            : base(path, pwd)
        { }

        #region 最大值

        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            return GetMaxField("ID");
        }

        /// <summary>
        /// 得到最大排序号
        /// </summary>
        public int GetMaxIdx()
        {
            return GetMaxField("idx");
        }

        /// <summary>
        /// 返回字段的最大值，表为空时为 0
        /// </summary>
        public virtual int GetMaxField(string FieldName)
        {
            // FieldName goes into the SQL text as is, so it must be a real column. For example,
            // with IDs 3 and 7 in the table, GetMaxField("ID") returns 7 and the next Insert gets
            // 8.
            object obj = GetSingle("select max(" + FieldName + ") from " + tableName);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        #endregion

        #region 增加

        /// <summary>
        /// 增加一条数据，返回新行的ID
        /// </summary>
        public virtual int Insert(Model.Listing model)
        {
            // A non-positive ID means the row is new; with a current maximum of 7 it becomes 8. A
            // positive ID is inserted as given.
            if (model.ID <= 0)
            {
                model.ID = GetMaxId() + 1;
            }
            ExecuteSql("insert into " + tableName + "(" + Columns + ") values (@ID,@idx,@BH,@MC,@DW,@JSGZ,@PYM,@CatalogID,@ZYID,@Dq,@Notes,@BZ)",
                ModelParameters(model));
            // Returns the ID the row was written with, not a count of affected rows, so the caller
            // learns the number chosen above.
            return model.ID;
        }

        /// <summary>
        /// 批量插入（一个事务）
        /// </summary>
        public virtual bool Insert(List<Model.Listing> list)
        {
            // The maximum is read once and counted up locally: with a maximum of 10, three new
            // models get 11, 12 and 13. Models with a positive ID keep it and are not checked
            // against these new numbers.
            int maxId = GetMaxId();
            foreach (var model in list.Where(m => m.ID <= 0))
            {
                model.ID = ++maxId;
            }
            // Success means ExecuteSqlTran's result equals the number of models, with one
            // statement per model built by GenergalInsertSql.
            return ExecuteSqlTran(list.Select(GenergalInsertSql).ToList()) == list.Count;
        }

        /// <summary>
        /// 增加一条数据：ID 取最大ID+1，排序号排到最后
        /// </summary>
        public virtual int InsertPlus(Model.Listing model)
        {
            // Unlike Insert, any ID the caller set is replaced and the sort number always goes to
            // the end. Insert then keeps this ID because it is positive.
            model.ID = GetMaxId() + 1;
            model.Idx = GetMaxIdx() + 1;
            return Insert(model);
        }

        /// <summary>
        /// 批量追加到末尾
        /// </summary>
        public virtual bool InsertPlus(List<Model.Listing> list)
        {
            int maxId = GetMaxId();
            int maxIdx = GetMaxIdx();
            // Every model is renumbered. With a maximum ID of 10 and a maximum idx of 4, the first
            // model gets ID 11 and idx 5, and the second gets 12 and 6.
            foreach (var model in list)
            {
                model.ID = ++maxId;
                model.Idx = ++maxIdx;
            }
            return ExecuteSqlTran(list.Select(GenergalInsertSqlPlus).ToList()) == list.Count;
        }

        /// <summary>
        /// 定点插入一条：排序号不小于它的清单后移一位
        /// </summary>
        public virtual int InsertAt(Model.Listing model)
        {
            // When a position is given, rows at or after it move down first. With idx 1, 2, 3 and
            // a new row at 2, the old 2 and 3 become 3 and 4 and the new row takes 2. Without Idx
            // nothing shifts and the row is written with a null idx.
            if (model.Idx.HasValue)
            {
                ExecuteSql("update " + tableName + " set idx=idx+1 where idx>=@idx", new SQLiteParameter("@idx", model.Idx.Value));
            }
            // The ID is always replaced with max+1. The shift above leaves IDs unchanged.
            model.ID = GetMaxId() + 1;
            return Insert(model);
        }

        /// <summary>
        /// 批量插入 定点插入
        /// </summary>
        public virtual bool InsertAt(List<Model.Listing> list)
        {
            // Each model shifts and inserts on its own, outside one transaction, so later models
            // see the shifts made by earlier ones. The result is true whatever the single inserts
            // return.
            foreach (var model in list)
            {
                InsertAt(model);
            }
            return true;
        }

        #endregion

        #region 修改

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(Model.Listing model)
        {
            // Every column but ID is overwritten from the model, null values included. The row is
            // found by ID, and false means no row had it.
            return ExecuteSql("update " + tableName + " set idx=@idx,BH=@BH,MC=@MC,DW=@DW,JSGZ=@JSGZ,PYM=@PYM,CatalogID=@CatalogID,ZYID=@ZYID,Dq=@Dq,Notes=@Notes,BZ=@BZ where ID=@ID",
                ModelParameters(model)) > 0;
        }

        /// <summary>
        /// 更新一个字段
        /// </summary>
        public virtual bool Update(string fieldName, string fieldValue, string id)
        {
            // fieldName goes into the SQL text, so it must be a column name. A null value is
            // stored as an empty string rather than null.
            return ExecuteSql("update " + tableName + " set " + fieldName + "=@fieldValue where ID=@id",
                new SQLiteParameter("@fieldValue", fieldValue ?? ""), new SQLiteParameter("@id", id)) > 0;
        }

        /// <summary>
        /// 按条件更新一个字段
        /// </summary>
        public virtual bool UpdateByWhere(string fieldName, string fieldValue, string where)
        {
            // where is raw SQL appended after the where keyword and must not be empty, or the
            // statement is incomplete.
            return ExecuteSql("update " + tableName + " set " + fieldName + "=@fieldValue where " + where,
                new SQLiteParameter("@fieldValue", fieldValue ?? "")) > 0;
        }

        #endregion

        #region 删除

        public virtual bool Delete(int ID)
        {
            return ExecuteSql("delete from " + tableName + " where ID=@ID", new SQLiteParameter("@ID", ID)) > 0;
        }

        /// <summary>
        /// 批量删除（ID 以逗号分隔）
        /// </summary>
        public virtual bool DeleteList(string IDlist)
        {
            // Each ID gets its own parameter, so "3, '5'" becomes ID in (@id0,@id1) with values 3
            // and 5 once spaces and single quotes are trimmed. Empty entries are kept, so an empty
            // IDlist yields one parameter holding an empty string.
            var parameters = new List<SQLiteParameter>();
            var names = new List<string>();
            foreach (var id in IDlist.Split(','))
            {
                names.Add("@id" + names.Count);
                parameters.Add(new SQLiteParameter(names.Last(), id.Trim().Trim('\'')));
            }
            return ExecuteSql("delete from " + tableName + " where ID in (" + string.Join(",", names) + ")", parameters.ToArray()) > 0;
        }

        /// <summary>
        /// 按条件删除
        /// </summary>
        public virtual bool Delete(string where)
        {
            // where is raw SQL and must be a full condition.
            return ExecuteSql("delete from " + tableName + " where " + where) > 0;
        }

        /// <summary>
        /// 删除编码以 bh 开头的清单
        /// </summary>
        public virtual bool DeleteLikeBh(string bh)
        {
            // bh gets a trailing %, so "0101" matches every code starting with 0101. A % or _
            // inside bh also acts as a LIKE wildcard.
            return ExecuteSql("delete from " + tableName + " where BH like @BH", new SQLiteParameter("@BH", bh + "%")) > 0;
        }

        #endregion

        #region 单个实体

        public virtual Model.Listing GetModel(int ID)
        {
            return FirstModel(ExecuteDataTable("select " + Columns + " from " + tableName + " where ID=@ID", new SQLiteParameter("@ID", ID)));
        }

        /// <summary>
        /// 按清单编码取一条
        /// </summary>
        public virtual Model.Listing GetModel(string bh)
        {
            return FirstModel(ExecuteDataTable("select " + Columns + " from " + tableName + " where BH=@BH", new SQLiteParameter("@BH", bh)));
        }

        private Model.Listing FirstModel(DataTable dt)
        {
            // Only the first row is used; no row gives null.
            return dt.Rows.Count > 0 ? DataRowToModel(dt.Rows[0]) : null;
        }

        public virtual Model.Listing DataRowToModel(DataRow row)
        {
            Model.Listing model = new Model.Listing();
            // A null row yields a model with default values rather than null.
            if (row != null)
            {
                // A database null turns into an empty string through ToString, so an empty value
                // leaves the nullable field unset. Any other non-numeric text makes int.Parse
                // throw.
                if (row["ID"].ToString() != "")
                {
                    model.ID = int.Parse(row["ID"].ToString());
                }
                if (row["idx"].ToString() != "")
                {
                    model.Idx = int.Parse(row["idx"].ToString());
                }
                model.BH = row["BH"].ToString();
                model.MC = row["MC"].ToString();
                model.DW = row["DW"].ToString();
                model.JSGZ = row["JSGZ"].ToString();
                model.PYM = row["PYM"].ToString();
                if (row["CatalogID"].ToString() != "")
                {
                    model.CatalogID = int.Parse(row["CatalogID"].ToString());
                }
                if (row["ZYID"].ToString() != "")
                {
                    model.ZYID = int.Parse(row["ZYID"].ToString());
                }
                model.DQ = row["Dq"].ToString();
                model.Notes = row["Notes"].ToString();
                model.BZ = row["BZ"].ToString();
            }
            return model;
        }

        #endregion

        #region 列表

        public virtual DataSet GetList(string strWhere)
        {
            // strWhere may be empty, which Select turns into no condition.
            return SecondQueryDataSet(Select(strWhere));
        }

        /// <summary>
        /// 按条件取数据，按排序号排列
        /// </summary>
        public virtual DataSet GetAllList(string strWhere)
        {
            // The order clause follows the condition, so strWhere must not carry its own order by.
            return SecondQueryDataSet(Select(strWhere) + " order by idx");
        }

        /// <summary>
        /// 全部数据，按排序号排列
        /// </summary>
        public virtual DataSet GetAllList()
        {
            return GetAllList("");
        }

        /// <summary>
        /// 只取ID
        /// </summary>
        public virtual DataSet GetListIdList(string strWhere)
        {
            // strWhere must not be null, since Trim is called on it.
            return SecondQueryDataSet("select ID from " + tableName + " where 1=1" + (strWhere.Trim() != "" ? " and " + strWhere : ""));
        }

        /// <summary>
        /// 排序号不大于给定值的清单
        /// </summary>
        public virtual DataSet GetConditionList(string strWhere)
        {
            // The argument is a sort number, not a condition: "5" returns rows with idx up to 5,
            // and blank returns all rows.
            if (strWhere.Trim() == "")
            {
                return GetList("");
            }
            return ExecSqlReturnDataSet(Select("idx<=@idx"), new SQLiteParameter("@idx", strWhere.Trim()));
        }

        /// <summary>
        /// 按条件取数据；没有条件时返回 null
        /// </summary>
        public virtual DataSet SelectListWhere(string strWhere)
        {
            // Blank input gives null, not an empty DataSet, so callers must check for null.
            return strWhere.Trim() != "" ? GetList(strWhere) : null;
        }

        public List<Model.Listing> GetModelList(string strWhere)
        {
            return DataTableToList(GetList(strWhere).Tables[0]);
        }

        public List<Model.Listing> DataTableToList(DataTable dt)
        {
            var list = new List<Model.Listing>();
            // No row is skipped, since DataRowToModel never returns null.
            foreach (DataRow row in dt.Rows)
            {
                list.Add(DataRowToModel(row));
            }
            return list;
        }

        /// <summary>
        /// 编码、名称或拼音码包含 param 的清单
        /// </summary>
        public DataTable GetListByCondition(string param)
        {
            // param is wrapped in % on both sides and bound once for all three columns, so "abc"
            // matches any code, name or pinyin code containing it.
            return ExecuteDataTable(Select("(BH like @p or MC like @p or PYM like @p)") + " order by idx", new SQLiteParameter("@p", "%" + param + "%"));
        }

        /// <summary>
        /// 清单及其所属目录名称
        /// </summary>
        public DataTable GetListByLeftJoinCondition()
        {
            // The left join keeps listings whose CatalogID has no catalog row; their CatalogName
            // is null. The catalog table name stays fixed even when tableName changes.
            return ExecuteDataTable("select l.ID,l.idx,l.BH,l.MC,l.DW,l.JSGZ,l.PYM,l.CatalogID,l.ZYID,l.Dq,l.Notes,l.BZ,c.Name as CatalogName from "
                + tableName + " l left join Catalog c on l.CatalogID=c.ID order by l.idx");
        }

        public DataTable GetListByBH(string bh)
        {
            return ExecuteDataTable(Select("BH=@BH"), new SQLiteParameter("@BH", bh));
        }

        /// <summary>
        /// 编码在列表（逗号分隔）中的清单
        /// </summary>
        public DataTable GetAllListByBHList(string bhList)
        {
            return InList("BH", bhList);
        }

        public DataTable GetListByCatalogId(string ClassId)
        {
            return ExecuteDataTable(Select("CatalogID=@CatalogID") + " order by idx", new SQLiteParameter("@CatalogID", ClassId));
        }

        /// <summary>
        /// 属于多个目录（逗号分隔）的清单
        /// </summary>
        public DataTable GetListByCatalogIdList(string ClassId)
        {
            return InList("CatalogID", ClassId);
        }

        /// <summary>
        /// 按编码和地区取清单
        /// </summary>
        public DataTable GetListByCodeAndDq(string code, string dq)
        {
            return ExecuteDataTable(Select("BH=@BH and Dq=@Dq"), new SQLiteParameter("@BH", code), new SQLiteParameter("@Dq", dq));
        }

        /// <summary>
        /// 编码落在范围表（如 "010101001-3,010102001"）中的清单
        /// </summary>
        public DataTable GetListByQDBHRange(string str)
        {
            var codes = new List<string>();
            // Full-width commas count as separators, and empty entries are dropped.
            foreach (var item in str.Replace("，", ",").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var range = item.Trim().Split('-');
                long last;
                // An entry counts as a range only with one dash, an end no longer than the start
                // and a numeric end; anything else is taken as one code.
                if (range.Length == 2 && range[0].Length >= range[1].Length && long.TryParse(range[1], out last))
                {
                    // The end replaces the last digits of the start. For "010101009-12" the prefix
                    // is "0101010", n runs from 9 to 12 and each number is padded to two digits,
                    // giving 010101009 to 010101012. An end below the start adds nothing, and
                    // non-numeric tail digits in the start make long.Parse throw.
                    var prefix = range[0].Substring(0, range[0].Length - range[1].Length);
                    for (long n = long.Parse(range[0].Substring(prefix.Length)); n <= last; n++)
                    {
                        codes.Add(prefix + n.ToString().PadLeft(range[1].Length, '0'));
                    }
                }
                else
                {
                    codes.Add(item.Trim());
                }
            }
            return InList("BH", string.Join(",", codes));
        }

        /// <summary>
        /// 名称与单位（"名称|单位"）都相同的清单
        /// </summary>
        public DataTable GetListByMCAndDW(string name)
        {
            // Without a | the unit is matched against an empty string.
            var parts = name.Split('|');
            return ExecuteDataTable(Select("MC=@MC and DW=@DW"), new SQLiteParameter("@MC", parts[0]), new SQLiteParameter("@DW", parts.Length > 1 ? parts[1] : ""));
        }

        /// <summary>
        /// 名称、单位或编码等于给定值的清单
        /// </summary>
        public DataTable GetListByMcOrDwOrBH(string mc)
        {
            return ExecuteDataTable(Select("(MC=@v or DW=@v or BH=@v)"), new SQLiteParameter("@v", mc));
        }

        #endregion

        #region SQL

        public virtual string GenergalInsertSql(Model.Listing model)
        {
            // Builds literal SQL because ExecuteSqlTran takes plain statements. Values go through
            // SqlValue, so text is quoted and nulls become the null keyword.
            return "insert into " + tableName + "(" + Columns + ") values (" + model.ID + "," + SqlValue(model.Idx) + "," + SqlValue(model.BH) + ","
                + SqlValue(model.MC) + "," + SqlValue(model.DW) + "," + SqlValue(model.JSGZ) + "," + SqlValue(model.PYM) + ","
                + SqlValue(model.CatalogID) + "," + SqlValue(model.ZYID) + "," + SqlValue(model.DQ) + "," + SqlValue(model.Notes) + "," + SqlValue(model.BZ) + ")";
        }

        /// <summary>
        /// Separate virtual hook used by InsertPlus, which a derived class can override apart from
        /// GenergalInsertSql.
        /// </summary>
        public virtual string GenergalInsertSqlPlus(Model.Listing model)
        {
            return GenergalInsertSql(model);
        }

        private string Select(string where)
        {
            // The 1=1 lets an optional condition be appended with and. where is raw SQL and must
            // not be null.
            return "select " + Columns + " from " + tableName + " where 1=1" + (where.Trim() != "" ? " and " + where : "");
        }

        private DataTable InList(string column, string values)
        {
            var parameters = new List<SQLiteParameter>();
            // Values are split on commas with empty entries dropped, and each is trimmed of spaces
            // and single quotes before binding as @v0, @v1 and so on.
            foreach (var value in values.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                parameters.Add(new SQLiteParameter("@v" + parameters.Count, value.Trim().Trim('\'')));
            }
            // With no values the query still runs with 1=0, returning an empty table that keeps
            // the columns instead of an invalid "in ()".
            if (parameters.Count == 0)
            {
                return ExecuteDataTable(Select("1=0"));
            }
            return ExecuteDataTable(Select(column + " in (" + string.Join(",", parameters.Select(p => p.ParameterName)) + ")") + " order by idx", parameters.ToArray());
        }

        private static SQLiteParameter[] ModelParameters(Model.Listing model)
        {
            return new[]
            {
                new SQLiteParameter("@ID", model.ID),
                new SQLiteParameter("@idx", model.Idx),
                new SQLiteParameter("@BH", model.BH),
                new SQLiteParameter("@MC", model.MC),
                new SQLiteParameter("@DW", model.DW),
                new SQLiteParameter("@JSGZ", model.JSGZ),
                new SQLiteParameter("@PYM", model.PYM),
                new SQLiteParameter("@CatalogID", model.CatalogID),
                new SQLiteParameter("@ZYID", model.ZYID),
                new SQLiteParameter("@Dq", model.DQ),
                new SQLiteParameter("@Notes", model.Notes),
                new SQLiteParameter("@BZ", model.BZ),
            };
        }

        private static string SqlValue(int? value)
        {
            return value.HasValue ? value.Value.ToString() : "null";
        }

        private static string SqlValue(string value)
        {
            // Single quotes are doubled so text with an apostrophe stays one literal: it's becomes
            // 'it''s'.
            return value == null ? "null" : "'" + value.Replace("'", "''") + "'";
        }

        #endregion
    }
}
