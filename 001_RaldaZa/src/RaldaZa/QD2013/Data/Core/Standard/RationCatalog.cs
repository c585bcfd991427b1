/*
 * Reads and writes the RationCatalog table, a tree in which each row points to its parent through
 * PARENTID, records its depth in LEVELID, and uses NULL or -1 for no parent. Single rows are
 * inserted from formatted SQL text. Lists and nested trees become GenergalInsertSql statements
 * sent together to ExecuteSqlTran, with IDs handed out from the current maximum. Lookups copy the
 * first matching row and map it with DataRowToModel, while GetList and GetTable return the tree
 * columns for a caller-supplied condition. Ration.InsertNew uses GetModel to find the WORKID of
 * the catalog it fills.
 */
using RaldaZa.QD2013.Data;
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// 定额类别
    /// </summary>
    public class RationCatalog : BaseSqliteDbDal, IRationCatalog
    {

        public RationCatalog(string path,string pwd)
        {
            // Path and password go to the inherited DbFilePath and DataPwd used by OpenDb.
            DbFilePath = path;
            DataPwd = pwd;
        }

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private DataRow GetFirstRow(string strSql)
        {
            // Copies the first row of the result into a new DataTable so it can be read by column
            // name; null when the query returns nothing, and any further rows are ignored.
            return OpenDb().RunReader(strSql, reader =>
            {
                DataTable table = new DataTable();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    table.Columns.Add(reader.GetName(i), typeof(object));
                }

                if (reader.Read())
                {
                    DataRow rw = table.NewRow();
                    for (int j = 0; j < reader.FieldCount; ++j)
                    {
                        rw[j] = reader.GetValue(j);
                    }
                    table.Rows.Add(rw);
                    return rw;
                }

                return null;
            });
        }

        #region IRationCatalog 成员

        public int GetMaxId()
        {
            // Next ID as max(ID)+1, or 1 for an empty table.
            const string sqlStr = "select max(ID) from RationCatalog";
            var obj =  OpenDb().ExecuteScalar(sqlStr);
            if (obj == null || obj == DBNull.Value)
            {
                return 1;
            }
            return int.Parse(obj.ToString()) + 1;
        }

        /// <summary>
        /// 行的顺序
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public int GetMaxSort(int parentId = -1)
        {
            // Despite its name, returns the next ID among a parent's children: max(id)+1 over rows
            // with that PARENTID, or over rows with PARENTID NULL when parentId is -1. Children
            // with IDs 7 and 9 give 10; no children give 1.
            string strSql;
            if (parentId == -1)
            {
                strSql = "SELECT max(id) From RationCatalog Where PARENTID Is Null";
            }
            else
            {
                strSql = string.Format("SELECT max(id) From RationCatalog Where parentid={0}", parentId);
            }

            var obj = OpenDb().ExecuteScalar(strSql);

            return obj == null || obj == DBNull.Value ? 1 : int.Parse(obj.ToString()) + 1;
        }

        public int Insert(Model.RationCatalog model)
        {
            try
            {
                // Formats the values straight into the text. Strings have their quotes doubled and
                // nullable ints become NULL, while a null string becomes an empty quoted literal
                // rather than NULL, unlike GenergalInsertSql. Returns the affected row count, or
                // -1 when any exception is thrown.
                string strSql =
                    string.Format(
                        "insert into RationCatalog(ID,workid,Name,PREID,PARENTID,LEVELID,BH,KBDLBMC,TITLEID,TJGZFLBMC,KBBHXS,GCALCRULE,PRERATION) Values({0},'{1}','{2}',{3},{4},{5},'{6}','{7}','{8}','{9}',{10},'{11}','{12}')",
                        model.ID, EscapeSql(model.WORKID), EscapeSql(model.NAME), (object)model.PREID ?? "NULL", (object)model.PARENTID ?? "NULL", (object)model.LEVELID ?? "NULL", EscapeSql(model.BH), EscapeSql(model.KBDLBMC),
                        EscapeSql(model.TITLEID), EscapeSql(model.TJGZFLBMC), model.KBBHXS, EscapeSql(model.GCALCRULE), EscapeSql(model.PREPREATION));
                int rows = OpenDb().ExecuteNonQuery(strSql);
                return rows;

            }
            catch
            {
                return -1;
            }
        }

        public string InsertAndSelectLastId(Model.RationCatalog model)
        {

            // The insert and SELECT last_insert_rowid() run as one command text, so the scalar
            // read back is the rowid SQLite gave the new row; it is returned as text, or null when
            // the scalar is missing or empty.
            string sql2 = string.Format("INSERT INTO RationCatalog(ID,workid,Name,PREID,PARENTID,LEVELID,BH,KBDLBMC,TITLEID,TJGZFLBMC,KBBHXS,GCALCRULE,PRERATION) Values({0},'{1}','{2}',{3},{4},{5},'{6}','{7}','{8}','{9}',{10},'{11}','{12}');SELECT last_insert_rowid();", model.ID, EscapeSql(model.WORKID), EscapeSql(model.NAME), (object)model.PREID ?? "NULL", (object)model.PARENTID ?? "NULL", (object)model.LEVELID ?? "NULL", EscapeSql(model.BH), EscapeSql(model.KBDLBMC), EscapeSql(model.TITLEID), EscapeSql(model.TJGZFLBMC), model.KBBHXS, EscapeSql(model.GCALCRULE), EscapeSql(model.PREPREATION));

            int result = -1;
            object obj = OpenDb().ExecuteScalar(sql2) ;
            if (obj!=null && !string.IsNullOrEmpty(obj.ToString()))
            { result =  Convert.ToInt32(obj ); }

            if (result > -1)
            {
                return result.ToString();
            }
            return null;
        }

        public bool Insert(List<Model.RationCatalog> list)
        {
            var strSqlList = new List<string>();
            // Overwrites each item's ID with consecutive values starting at GetMaxField("ID") and
            // sends every insert in one ExecuteSqlTran call, returning its result.
            int id = GetMaxField("ID");
            foreach (Model.RationCatalog item in list)
            {
                item.ID = id;
                var strSql = GenergalInsertSql(item);
                strSqlList.Add(strSql);
                id++;
            }

            return OpenDb().ExecuteSqlTran(strSqlList) == false ? false : true;
        }

        /// <summary>
        /// 调用修改标题方法
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Update(Model.RationCatalog model)
        {

            // Placeholders are positional, so the AddInParameter calls must keep this SET order,
            // PRERATION before GCALCRULE and ID last; the model's PREPREATION fills the PRERATION
            // column.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update RationCatalog set ");
            strSql.Append("workid=?,");
            strSql.Append("Name=?,");
            strSql.Append("PREID=?,");
            strSql.Append("PARENTID=?,");
            strSql.Append("LEVELID=?,");
            strSql.Append("BH=?,");
            strSql.Append("KBDLBMC=?,");
            strSql.Append("TITLEID=?,");
            strSql.Append("TJGZFLBMC=?,");
            strSql.Append("KBBHXS=?,");
            strSql.Append("PRERATION=?,");
            strSql.Append("GCALCRULE=? ");
            strSql.Append(" where ID=?");

            DbDataCommand dbDataCommand = OpenDb().CreateCommand(strSql.ToString());
            dbDataCommand.AddInParameter("workid", DbType.Int32, model.WORKID);
            dbDataCommand.AddInParameter("Name", DbType.String, model.NAME);
            dbDataCommand.AddInParameter("PREID", DbType.Int32, model.PREID);
            dbDataCommand.AddInParameter("PARENTID", DbType.Int32, model.PARENTID);
            dbDataCommand.AddInParameter("LEVELID", DbType.Int32, model.LEVELID);
            dbDataCommand.AddInParameter("BH", DbType.String, model.BH);
            dbDataCommand.AddInParameter("KBDLBMC", DbType.String, model.KBDLBMC);
            dbDataCommand.AddInParameter("TITLEID", DbType.String, model.TITLEID);
            dbDataCommand.AddInParameter("TJGZFLBMC", DbType.String, model.TJGZFLBMC);
            dbDataCommand.AddInParameter("KBBHXS", DbType.Int32, model.KBBHXS);
            dbDataCommand.AddInParameter("PRERATION", DbType.String, model.PREPREATION);
            dbDataCommand.AddInParameter("GCALCRULE", DbType.String, model.GCALCRULE);
            dbDataCommand.AddInParameter("ID", DbType.Int32, model.ID);
            int rows = dbDataCommand.ExecuteNonQuery();
            // True when a row with the ID existed.
            if (rows > 0)
            {
                return true;
            }
            return false;
        }

        public bool UpdateRationCatalogName(int id, string name)
        {
            // Only the quotes in the name are doubled; the ID is formatted as an int.
            string strSql = string.Format("update RationCatalog set Name='{0}' where ID={1}", EscapeSql(name), id);
           
            return OpenDb().ExecuteNonQuery(strSql)>0;
        }

        /// <summary>
        /// Inserts a list of catalog trees under parentId in one ExecuteSqlTran call. IDs are
        /// assigned depth-first, parent before children, so each child can take its parent's new ID
        /// as PARENTID. Example with maxId 20 and list [A with children B and C, D]: A=20, B=21 and
        /// C=22 with parent 20, and D=23.
        /// </summary>
        public bool InsertPlus(List<Model.RationCatalog> list, int parentId = -1)
        {
            var strSqlList = new List<string>();
            var maxSort = GetMaxIdx(parentId.ToString());
            var maxId = GetMaxField("ID");

            // Declared as null first so the lambda can call itself through the variable.
            Action<List<Model.RationCatalog>, int, int?> genSqlAction = null;
            genSqlAction = (models, parentid, parentLevel) =>
                {
                    foreach (Model.RationCatalog item in models)
                    {
                        item.ID = maxId;
                        // Top-level items get parentId itself, so with the default -1 they are
                        // stored with PARENTID -1 rather than NULL.
                        item.PARENTID = parentid;
                        // LEVELID is set to the parent level plus one only when the parent's level
                        // is known; otherwise the item keeps the LEVELID it came with, and its
                        // children count from that.
                        if (parentLevel != null) item.LEVELID = parentLevel + 1;
                        var strSql = GenergalInsertSql(item);
                        strSqlList.Add(strSql);
                        maxId++;
                        if (item.Childs.Count > 0)
                        {
                            genSqlAction(item.Childs, item.ID, item.LEVELID);
                        }
                    }
                };

            // The parent row supplies the starting level; when parentId has no row, the top level
            // comes from the items themselves.
            var parentModel = GetModel(parentId);
            genSqlAction(list, parentId, parentModel == null ? (int?)null : parentModel.LEVELID);
            return OpenDb().ExecuteSqlTran(strSqlList) == false ? false : true;
        }

        public Model.RationCatalog GetModelByCatalog(string condition)
        {
            // Reads the first row matching a condition inserted after WHERE as given, straight
            // from the reader by column name, with the same field mapping as DataRowToModel; no
            // match or any exception returns null.
            try
            {
                string strSql = string.Format(" select * from RationCatalog WHERE {0}", condition);

                var catalog = OpenDb().RunReader(strSql, (reader) =>
                {
                    if (reader.Read())
                    {
                        var row = reader;

                        if (row != null)
                        {
                            var curCatalog = new Model.RationCatalog();
                            if (row["ID"] != null && row["ID"].ToString() != "")
                            {
                                curCatalog.ID = int.Parse(row["ID"].ToString());
                            }
                            curCatalog.WORKID = row["workid"].ToString();
                            curCatalog.NAME = row["Name"].ToString();
                            if (row["PREID"] != null && row["PREID"].ToString() != "")
                            {
                                curCatalog.PREID = int.Parse(row["PREID"].ToString());
                            }
                            if (row["PARENTID"] != null && row["PARENTID"].ToString() != "")
                            {
                                curCatalog.PARENTID = int.Parse(row["PARENTID"].ToString());
                            }
                            if (row["LEVELID"] != null && row["LEVELID"].ToString() != "")
                            {
                                curCatalog.LEVELID = int.Parse(row["LEVELID"].ToString());
                            }
                            curCatalog.BH = row["BH"].ToString();
                            curCatalog.KBDLBMC = row["KBDLBMC"].ToString();
                            curCatalog.TITLEID = row["TITLEID"].ToString();
                            curCatalog.TJGZFLBMC = row["TJGZFLBMC"].ToString();
                            if (row["KBBHXS"] != null && row["KBBHXS"].ToString() != "")
                            {
                                curCatalog.KBBHXS = int.Parse(row["KBBHXS"].ToString());
                            }

                            curCatalog.PREPREATION = row["PRERATION"].ToString();
                            curCatalog.GCALCRULE = row["GCALCRULE"].ToString();
                            return curCatalog;
                        }
                    }

                    return null;
                });

                return catalog;
            }
            catch
            {
                return null;
            }
        }

        public bool UpdateRationCatalogSort(int id,int sort)
        {
            // Writes the Sort column; true when a row with the ID exists.
            string strSql = string.Format("update RationCatalog set Sort={0} where ID={1}", sort, id);

            return OpenDb().ExecuteNonQuery(strSql) > 0;
        }

        public bool Delete(int ID)
        {
            string strSql = "delete from RationCatalog where ID=" + ID;

            return OpenDb().ExecuteNonQuery(strSql) > 0;
        }

        public bool DeleteList(string IDlist)
        {
            // IDlist is a comma-separated list for the IN clause; a blank or whitespace-only
            // string returns false before the query runs.
            string strSql = "delete from RationCatalog where ID in (" + IDlist + ")";
            if (IDlist.Trim().Length == 0)
            {
                return false;
            }

            return OpenDb().ExecuteNonQuery(strSql) > 0;
        }

        public bool DeleteEncumbrance()
        {
            // Deletes catalog rows that no Ration row references through DEID, but keeps rows
            // whose PARENTID is NULL or -1 and rows with the excluded BH literal. A NULL BH makes
            // the BH comparison unknown, so such rows are kept too. True when at least one row was
            // removed.
            string strSql = string.Format("DELETE from RationCatalog WHERE ID NOT IN (select rc.id from RationCatalog rc , Ration r WHERE rc.id = r.DEID) AND PARENTID IS NOT NULL AND PARENTID!= -1 AND BH!= '批量替换'");

            return OpenDb().ExecuteNonQuery(strSql) > 0;
        }

        public Model.RationCatalog GetModel(int ID)
        {
            // Maps the row with this ID, or returns null; Ration.InsertNew relies on this to find
            // a catalog's WORKID.
            string strSql = "select  *  from  RationCatalog  where  ID= " + ID;

            var row = GetFirstRow(strSql);
            if (row != null)
            {
                return DataRowToModel(row);
            }

            return null;
        }

        public Model.RationCatalog GetModel(string debh)
        {
            // Looks up by exact BH; when several rows share a BH, only the first one returned is
            // used.
            var strSql = string.Format("select  *  from  RationCatalog  where  BH='{0}'", EscapeSql(debh));

            var row = GetFirstRow(strSql);
            if (row != null)
            {
                return DataRowToModel(row);
            }

            return null;
        }

        public Model.RationCatalog DataRowToModel(DataRow row)
        {
            // Null cells read as empty text, so nullable ints stay null when their column is empty
            // and text fields become empty strings; the PRERATION column maps to PREPREATION, and
            // a null row gives an empty model.
            Model.RationCatalog model = new Model.RationCatalog();
            if (row != null)
            {
                if (row["ID"] != null && row["ID"].ToString() != "")
                {
                    model.ID = int.Parse(row["ID"].ToString());
                }
                model.WORKID = row["workid"].ToString();
                model.NAME = row["Name"].ToString();
                if (row["PREID"] != null && row["PREID"].ToString() != "")
                {
                    model.PREID = int.Parse(row["PREID"].ToString());
                }
                if (row["PARENTID"] != null && row["PARENTID"].ToString() != "")
                {
                    model.PARENTID = int.Parse(row["PARENTID"].ToString());
                }
                if (row["LEVELID"] != null && row["LEVELID"].ToString() != "")
                {
                    model.LEVELID = int.Parse(row["LEVELID"].ToString());
                }
                model.BH = row["BH"].ToString();
                model.KBDLBMC = row["KBDLBMC"].ToString();
                model.TITLEID = row["TITLEID"].ToString();
                model.TJGZFLBMC = row["TJGZFLBMC"].ToString();
                if (row["KBBHXS"] != null && row["KBBHXS"].ToString() != "")
                {
                    model.KBBHXS = int.Parse(row["KBBHXS"].ToString());
                }

                model.PREPREATION = row["PRERATION"].ToString();
                model.GCALCRULE = row["GCALCRULE"].ToString();
            }
            return model;
        }

        /// <summary>
        /// 获得树形列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetList(string strWhere)
        {
            // strWhere follows WHERE directly, so callers must pass a non-empty condition; rows
            // come back ordered by idx with only the tree columns and workid.
            var strSql = string.Format("select id,parentid,levelid,Name,BH,PREID,workid from RationCatalog where {0} order by idx", strWhere);

            DataSet dataSet = OpenDb().RunReader(strSql, (reader) =>
            {

                DataSet ds = new DataSet();
                DataTable table = new DataTable();
                int iCols = reader.FieldCount;

                for (int i = 0; i < iCols; i++)
                {
                    table.Columns.Add(reader.GetName(i), typeof(object));
                }

                long row = 0;

                while (reader.Read())
                {
                    table.Rows.Add(row);

                    DataRow rw = table.Rows[(int)row];
                    ++row;

                    for (int j = 0; j < reader.FieldCount; ++j)
                    {
                        rw[j] = reader.GetValue(j);
                    }
                }

                ds.Tables.Add(table);
                return ds;
            });

            return dataSet;
        }

        public DataTable GetTable(string strWhere)
        {
            // Same query as GetList, returning the table itself instead of its DataSet.
            var strSql = string.Format("select id,parentid,levelid,Name,BH,PREID,workid from RationCatalog where {0} order by idx", strWhere);

            DataTable dataTable = OpenDb().RunReader(strSql, (reader) =>
            {

                DataSet ds = new DataSet();
                DataTable table = new DataTable();
                int iCols = reader.FieldCount;

                for (int i = 0; i < iCols; i++)
                {
                    table.Columns.Add(reader.GetName(i), typeof(object));
                }

                long row = 0;

                while (reader.Read())
                {
                    table.Rows.Add(row);

                    DataRow rw = table.Rows[(int)row];
                    ++row;

                    for (int j = 0; j < reader.FieldCount; ++j)
                    {
                        rw[j] = reader.GetValue(j);
                    }
                }

                ds.Tables.Add(table);
                return ds.Tables[0];
            });

            return dataTable;

        }

        public int GetMaxField(string FieldName, string strWhere)
        {
            // Reads max(ID) over the whole table through StringHandle and returns it plus one, or
            // 1 when the scalar is null.
            const string strSql = "select max(ID) from RationCatalog where  1=1";

            object obj = OpenDb().ExecuteScalar(OpenDb().StringHandle(strSql));
            if (obj == null)
            {
                return 1;
            }
            return int.Parse(obj.ToString()) + 1;
        }

        public int GetMaxIdx(string parentID)
        {

            // Next ID among one parent's children: max(id)+1 over rows whose parentid equals
            // parentID as quoted text, or over rows with parentid NULL when parentID is null or
            // empty, and 1 when there are none. InsertPlus passes -1 as text, which matches rows
            // stored with PARENTID -1.
            string strWhere;
            if (string.IsNullOrEmpty(parentID))
            {
                strWhere = "parentid is null";
            }
            else
            {
                strWhere = string.Format(" parentid = '{0}'", EscapeSql(parentID));
            }

            var strSql = string.Format("select max(id) from RationCatalog where  {0}", strWhere);

            object obj = OpenDb().ExecuteScalar(OpenDb().StringHandle(strSql));
            if (obj == null || obj == DBNull.Value)
            {
                return 1;
            }

            return int.Parse(obj.ToString()) + 1;
        }

        public string GenergalInsertSql(Model.RationCatalog model)
        {
            // Builds a literal insert for batch use. Null nullable ints and empty optional text
            // become NULL, while WORKID and NAME are always quoted, so a null in either is stored
            // as an empty string. The values list GCALCRULE before PRERATION to match the column
            // list, and ID is written as already assigned.
            string parentid = model.PARENTID==null ? "NULL" : (model.PARENTID.ToString());
            string leveid = model.LEVELID==null ? "NULL" :(model.LEVELID.ToString());
            string bh = string.IsNullOrEmpty(model.BH) ? "NULL" : ("'" + EscapeSql(model.BH) + "'");
            string kbdlbmc = string.IsNullOrEmpty(model.KBDLBMC) ? "NULL" : ("'" + EscapeSql(model.KBDLBMC) + "'");
            string titleid = string.IsNullOrEmpty(model.TITLEID) ? "NULL" : ("'" + EscapeSql(model.TITLEID) + "'");
            string tjgzflbmc = string.IsNullOrEmpty(model.TJGZFLBMC) ? "NULL" : ("'" + EscapeSql(model.TJGZFLBMC) + "'");
            string preid = model.PREID == null ? "NULL" : (model.PREID.ToString());
            string kbbhxs = model.KBBHXS==null ? "NULL" :model.KBBHXS.ToString() ;
            string prepreation = string.IsNullOrEmpty(model.PREPREATION) ? "NULL" : ("'" + EscapeSql(model.PREPREATION) + "'");
            string gcalcrule = string.IsNullOrEmpty(model.GCALCRULE) ? "NULL" : ("'" + EscapeSql(model.GCALCRULE) + "'");

            string sql = "INSERT INTO RationCatalog(ID,workid,Name,PREID,PARENTID,LEVELID,BH,KBDLBMC,TITLEID,TJGZFLBMC,KBBHXS,GCALCRULE,PRERATION) Values(" +
                         model.ID + ",'" + EscapeSql(model.WORKID) + "','" + EscapeSql(model.NAME) + "'," + preid + "," + parentid + "," + leveid + "," + bh + "," + kbdlbmc + "," + titleid + "," +
                         tjgzflbmc + "," + kbbhxs + "," + gcalcrule + "," + prepreation + ")";

            return sql;
        }
        #endregion
    }
}
