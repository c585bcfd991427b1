/*
 * Provides the Catalog-table reads and writes of the ICatalog contract over SQLite. It maps rows
 * to Model.Catalog with Idx kept as text, and walks child models through TreeItems. Single
 * inserts, updates, deletes and lookups use parameterised commands. Batch inserts are assembled as
 * literal INSERT strings by GenergalInsertSql and committed together through ExecuteSqlTran.
 * InsertPlus first asks GetMaxField for the next ID and Sort, then numbers the whole tree in
 * memory before anything is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SchemaExtenstions;
using System.Data.Common;
using System.Data.SQLite;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// No fields are declared; each method works through helpers inherited from BaseSqliteDbDal.
    /// </summary>
    public class CatalogWithCondition : BaseSqliteDbDal, Interface.ICatalog
    {
        #region Constructor

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="path">数据库路径</param>
        /// <param name="pwd">数据库密码</param>
        public CatalogWithCondition(string path, string pwd)
            : base(path, pwd)
        { }

        #endregion

        #region Custom

        /// <summary>
        /// 获取最大ID值
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            // Returns max(ID)+1, or 1 on an empty table, so the value is the next ID rather than
            // the largest.
            return GetMaxField("ID");
        }

        #endregion

        #region Implementation of ICatalog

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(Model.Catalog model)
        {
            // ID is left out so SQLite assigns the rowid, which the appended SELECT
            // last_insert_rowid() returns from the same ExecuteScalar call.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Catalog(");
            strSql.Append("ParentID,Sort,Code,Name,Remark,Type,Unit,Content,Alias,Param,Factor,Attachment,Idx,Height,Align)");
            strSql.Append(" values (");
            strSql.Append("@ParentID,@Sort,@Code,@Name,@Remark,@Type,@Unit,@Content,@Alias,@Param,@Factor,@Attachment,@Idx,@Height,@Align);");
            strSql.Append("SELECT last_insert_rowid()");

            object result = ExecuteScalar(CommandType.Text, strSql.ToString(),
                new SQLiteParameter("@ParentID", model.ParentID),
                new SQLiteParameter("@Sort", model.Sort),
                new SQLiteParameter("@Code", model.Code),
                new SQLiteParameter("@Name", model.Name),
                new SQLiteParameter("@Remark", model.Remark),
                new SQLiteParameter("@Type", model.Type),
                new SQLiteParameter("@Unit", model.Unit),
                new SQLiteParameter("@Content", model.Content),
                new SQLiteParameter("@Alias", model.Alias),
                new SQLiteParameter("@Param", model.Param),
                new SQLiteParameter("@Factor", model.Factor),
                new SQLiteParameter("@Attachment", model.Attachment),
                new SQLiteParameter("@Idx", model.Idx),
                new SQLiteParameter("@Height", model.Height),
                new SQLiteParameter("@Align", model.Align)
                );
            // A null scalar becomes 0; otherwise the new rowid is parsed from its text.
            return result == null ? 0 : int.Parse(result.ToString());
        }

        /// <summary>
        /// 增加一批数据（必须是从上到下）
        /// </summary>
        public bool Insert(List<Model.Catalog> list)
        {
            // Each model's own ID, ParentID and Sort are written as literals, and the statements
            // run in list order within one ExecuteSqlTran call. Its bool result becomes the
            // method's result.
            bool flag = false;
            List<string> al = new List<string>();
            foreach (Model.Catalog model in list)
            {
                al.Add(GenergalInsertSql(model));
            }
            if (ExecuteSqlTran(al))
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 增加一批数据（多条 Set Sort=Sort+1，Set ID=ID+1），生成sql语句
        /// </summary>
        public bool InsertPlus(List<Model.Catalog> list, int parentId = -1)
        {
            bool flag = false;
            // Both counters hold max+1 and are pre-incremented, so on an empty table (GetMaxField
            // gives 1) the first new row gets ID 2 and Sort 2.
            int maxSort = GetMaxField("Sort");
            int maxId = GetMaxId();
            List<string> al = new List<string>();
            // Declared as null first so that the lambda body can refer to itself for nested
            // levels.
            Action<List<Model.Catalog>, int> genSqlAction = null;
            genSqlAction = (models, id) =>
            {
                // Visits each model before its TreeItems. The model receives the next ID and Sort
                // and the ParentID of its level, its INSERT is queued, then its children are
                // numbered under its new ID. A root R with one child K and maxId 5 gives R the ID
                // 6 with ParentID -1 by default, and K the ID 7 with ParentID 6. Sort follows the
                // same visit order across all levels.
                Action<Model.Catalog, Model.Catalog> al1 = (cur, parent) =>
                {
                    cur.ID = ++maxId;
                    cur.ParentID = id;
                    cur.Sort = ++maxSort;
                    al.Add(GenergalInsertSql(cur));
                    if (cur.TreeItems.Count > 0)
                    {
                        models = cur.TreeItems;
                        genSqlAction(models, cur.ID);
                    }
                };
                models.ForEach(m =>
                {
                    al1(m, null);
                });
            };
            // Numbering happens entirely in memory and changes the passed models. The database is
            // touched only by the single ExecuteSqlTran call that follows.
            genSqlAction(list, parentId);
            if (ExecuteSqlTran(al))
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.Catalog model)
        {
            // Overwrites every column except ID with the model's values.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Catalog set ");

            strSql.Append("ParentID=@ParentID,");
            strSql.Append("Sort=@Sort,");
            strSql.Append("Code=@Code,");
            strSql.Append("Name=@Name,");
            strSql.Append("Remark=@Remark,");
            strSql.Append("Type=@Type,");
            strSql.Append("Unit=@Unit,");
            strSql.Append("Content=@Content,");
            strSql.Append("Alias=@Alias,");
            strSql.Append("Param=@Param,");
            strSql.Append("Factor=@Factor,");
            strSql.Append("Attachment=@Attachment,");
            strSql.Append("Idx=@Idx,");
            strSql.Append("Height=@Height,");
            strSql.Append("Align=@Align");
            strSql.Append(" where ID=@ID");

            // Exactly one affected row counts as success; an unknown ID returns false.
            return ExecuteNonQuery(CommandType.Text, strSql.ToString(),
                new SQLiteParameter("@ParentID", model.ParentID),
                new SQLiteParameter("@Sort", model.Sort),
                new SQLiteParameter("@Code", model.Code),
                new SQLiteParameter("@Name", model.Name),
                new SQLiteParameter("@Remark", model.Remark),
                new SQLiteParameter("@Type", model.Type),
                new SQLiteParameter("@Unit", model.Unit),
                new SQLiteParameter("@Content", model.Content),
                new SQLiteParameter("@Alias", model.Alias),
                new SQLiteParameter("@Param", model.Param),
                new SQLiteParameter("@Factor", model.Factor),
                new SQLiteParameter("@Attachment", model.Attachment),
                new SQLiteParameter("@Idx", model.Idx),
                new SQLiteParameter("@Height", model.Height),
                new SQLiteParameter("@Align", model.Align),
                new SQLiteParameter("@ID", model.ID)
                ) == 1;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {
            // Only the row itself is deleted; children that point to it through ParentID remain.
            string strSql = "delete from Catalog where ID=@ID";

            return ExecuteNonQuery(CommandType.Text, strSql,
                new SQLiteParameter("@ID", ID)
                ) == 1;
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist)
        {
            // ToIdList reduces the argument to comma-separated integers before it goes into the IN
            // list. The result is true if any row was deleted.
            string strSql = "delete from Catalog where ID in (" + ToIdList(IDlist) + ")";

            return ExecuteNonQuery(CommandType.Text, strSql) > 0;
        }

        /// <summary>
        /// 检查是否存在某列
        /// </summary>
        /// <param name="columnName">列名</param>
        public bool ExistColumn(string columnName)
        {
            // Looks for the column name as a case-insensitive substring of the stored CREATE
            // statement. Rows[0] needs the sqlite_master entry for Catalog to exist.
            string strSql = "SELECT sql FROM sqlite_master where name='Catalog';";
            DataTable dt = GetData(CommandType.Text, strSql);
            return dt.Rows[0][0].ToString().ToLower().Contains(columnName.ToLower());
        }

        /// <summary>
        /// 给表添加列
        /// </summary>
        public bool AddColumn(string columnName, string columnType)
        {
            bool bl = true;
            // Returns false without running any SQL unless the name is word characters only and
            // the type uses only word characters, whitespace, parentheses and commas. For example,
            // ("Note", "text") builds ALTER TABLE [Catalog] ADD [Note] text NULL.
            if (!Regex.IsMatch(columnName ?? "", @"^\w+$") || !Regex.IsMatch(columnType ?? "", @"^[\w\s(),]*$"))
            {
                return false;
            }
            string strSql = "ALTER TABLE [Catalog] ADD [" + columnName + "] " + columnType + " NULL";
            ExecuteNonQuery(CommandType.Text, strSql);
            // Reaching this line always returns true; the ALTER's row count is not used.
            return bl;
        }

        /// <summary>
        /// 解除附件占用
        /// </summary>
        public bool Encumbrance()
        {
            bool flag = false;
            DataTable dt;
            string strSql = "";
            // Selects every row whose Code contains "&&" through this class's GetList.
            strSql = @"Code LIKE '%&&%'";
            dt = this.GetList(strSql);
            foreach (DataRow dr in dt.Rows)
            {
                // For each such code, one command clears Alias in both Catalog and Condition,
                // bound to the same @Code. The rows are handled one command at a time.
                string sql = @"UPDATE [Catalog] SET [Alias] = null WHERE Code=@Code;";
                sql += @"UPDATE [Condition] SET [Alias] = null WHERE Code=@Code;";
                ExecuteNonQuery(CommandType.Text, sql, new SQLiteParameter("@Code", dr["Code"]));
            }
            // The result is true whenever the loop completes, whatever the updates affected.
            flag = true;
            return flag;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.Catalog GetModel(int ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,ParentID,Sort,Code,Name,Remark,Type,Unit,Content,Alias,Param,Factor,Attachment,Idx,Height,Align from Catalog where ID=@ID");

            Model.Catalog model = null;
            // The using block disposes the reader. At most one row is read, and a missing ID
            // returns null.
            using (DataReaderWrap dr = ExecuteReader(CommandType.Text, strSql.ToString(), new SQLiteParameter("@ID", ID)))
            {
                if (dr.Read())
                {
                    model = new Model.Catalog();
                    // The three integer columns default to -1 when IsDBNull() reports true. Idx is
                    // copied as text, like the other string columns.
                    model.ID = dr["ID"].IsDBNull() ? -1 : (int)dr["ID"];
                    model.ParentID = dr["ParentID"].IsDBNull() ? -1 : (int)dr["ParentID"];
                    model.Sort = dr["Sort"].IsDBNull() ? -1 : (int)dr["Sort"];
                    model.Code = dr["Code"].ToString();
                    model.Name = dr["Name"].ToString();
                    model.Remark = dr["Remark"].ToString();
                    model.Type = dr["Type"].ToString();
                    model.Unit = dr["Unit"].ToString();
                    model.Content = dr["Content"].ToString();
                    model.Alias = dr["Alias"].ToString();
                    model.Param = dr["Param"].ToString();
                    model.Factor = dr["Factor"].ToString();
                    model.Attachment = dr["Attachment"].ToString();
                    model.Idx = dr["Idx"].ToString();
                    model.Height = dr["Height"].ToString();
                    model.Align = dr["Align"].ToString();
                }
            }
            return model;
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.Catalog DataRowToModel(DataRow row)
        {
            Model.Catalog model = null;
            // A null row returns null rather than an empty model.
            if (row != null)
            {
                model = new Model.Catalog();
                // Convert.ToInt32 also accepts a boxed Int64, which a direct (int) cast would
                // reject.
                model.ID = row["ID"] == DBNull.Value ? -1 : Convert.ToInt32(row["ID"]);
                model.ParentID = row["ParentID"] == DBNull.Value ? -1 : Convert.ToInt32(row["ParentID"]);
                model.Sort = row["Sort"] == DBNull.Value ? -1 : Convert.ToInt32(row["Sort"]);
                model.Code = row["Code"].ToString();
                model.Name = row["Name"].ToString();
                model.Remark = row["Remark"].ToString();
                model.Type = row["Type"].ToString();
                model.Unit = row["Unit"].ToString();
                model.Content = row["Content"].ToString();
                model.Alias = row["Alias"].ToString();
                model.Param = row["Param"].ToString();
                model.Factor = row["Factor"].ToString();
                model.Attachment = row["Attachment"].ToString();
                // Idx stays text; a DBNull cell becomes an empty string through ToString.
                model.Idx = row["Idx"].ToString();
                model.Height = row["Height"].ToString();
                model.Align = row["Align"].ToString();
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,ParentID,Sort,Code,Name,Remark,Type,Unit,Content,Alias,Param,Factor,Attachment,Idx,Height,Align ");
            strSql.Append(" FROM Catalog ");
            // strWhere is raw SQL text placed after WHERE and must not be null; a blank value
            // means no filter.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            // Results are always sorted by Sort in ascending order.
            strSql.Append("  order by sort asc");

            return GetData(CommandType.Text, strSql.ToString());
        }


        /// <summary>
        /// 获取指定字段最大值
        /// </summary>
        public int GetMaxField(string FieldName)
        {
            StringBuilder strSql = new StringBuilder();
            // FieldName goes into the SQL unquoted, e.g. "Sort" builds select max(Sort)+1 from
            // Catalog.
            strSql.Append("select max(" + FieldName + ")+1 from Catalog");

            object result = ExecuteScalar(CommandType.Text, strSql.ToString());
            // An empty table has no max, so it is treated as 0 and yields 1.
            return result == null || result == DBNull.Value ? 1 : Convert.ToInt32(result);
        }

        /// <summary>
        /// 生成insert语句
        /// </summary>
        public string GenergalInsertSql(Model.Catalog model)
        {
            // Writes the model's own ID and literal values. Alias and Attachment are always
            // emitted as null, and text values are quoted after passing through SqlText.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Catalog(");
            strSql.Append("ID,ParentID,Sort,Code,Name,Remark,Type,Unit,Content,Alias,Param,Factor,Attachment,Idx,Height,Align)");
            strSql.Append(" values (");
            strSql.Append(@"" + model.ID + ",");
            strSql.Append(@"" + model.ParentID + ",");
            strSql.Append(@"" + model.Sort + ",");
            strSql.Append(@"'" + SqlText(model.Code) + "',");
            strSql.Append(@"'" + SqlText(model.Name) + "',");
            strSql.Append(@"'" + SqlText(model.Remark) + "',");
            strSql.Append(@"'" + SqlText(model.Type) + "',");
            strSql.Append(@"'" + SqlText(model.Unit) + "',");
            strSql.Append(@"'" + SqlText(model.Content) + "',");
            strSql.Append(@"" + "null" + ",");
            strSql.Append(@"'" + SqlText(model.Param) + "',");
            strSql.Append(@"'" + SqlText(model.Factor) + "',");
            strSql.Append(@"" + "null" + ",");
            // Idx is already a string here and is quoted like the other text columns.
            strSql.Append(@"'" + SqlText(model.Idx) + "',");
            strSql.Append(@"'" + SqlText(model.Height) + "',");
            strSql.Append(@"'" + SqlText(model.Align) + "');");
            return strSql.ToString();
        }

        /// <summary>
        /// 生成insert语句
        /// </summary>
        public string GenergalInsertSqlPlus(Model.Catalog model)
        {
            // Emits the same statement text as GenergalInsertSql for a given model.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Catalog(");
            strSql.Append("ID,ParentID,Sort,Code,Name,Remark,Type,Unit,Content,Alias,Param,Factor,Attachment,Idx,Height,Align)");
            strSql.Append(" values (");
            strSql.Append(@"" + model.ID + ",");
            strSql.Append(@"" + model.ParentID + ",");
            strSql.Append(@"" + model.Sort + ",");
            strSql.Append(@"'" + SqlText(model.Code) + "',");
            strSql.Append(@"'" + SqlText(model.Name) + "',");
            strSql.Append(@"'" + SqlText(model.Remark) + "',");
            strSql.Append(@"'" + SqlText(model.Type) + "',");
            strSql.Append(@"'" + SqlText(model.Unit) + "',");
            strSql.Append(@"'" + SqlText(model.Content) + "',");
            strSql.Append(@"" + "null" + ",");
            strSql.Append(@"'" + SqlText(model.Param) + "',");
            strSql.Append(@"'" + SqlText(model.Factor) + "',");
            strSql.Append(@"" + "null" + ",");
            strSql.Append(@"'" + SqlText(model.Idx) + "',");
            strSql.Append(@"'" + SqlText(model.Height) + "',");
            strSql.Append(@"'" + SqlText(model.Align) + "');");
            return strSql.ToString();
        }

        /// <summary>
        /// 转义sql文本中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Each ' is doubled so the value stays inside its quoted literal (it's becomes it''s);
            // null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 将ID列表整理为只含整数的列表
        /// </summary>
        private static string ToIdList(string idList)
        {
            // Keeps the comma-separated pieces that parse as int after trimming spaces and single
            // quotes. For example, "1,'2', ,x" yields "1,2", and a null argument yields an empty
            // string.
            List<string> ids = new List<string>();
            foreach (string item in (idList ?? "").Split(','))
            {
                int id;
                if (int.TryParse(item.Trim().Trim('\''), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            return string.Join(",", ids);
        }

        #endregion
    }
}
