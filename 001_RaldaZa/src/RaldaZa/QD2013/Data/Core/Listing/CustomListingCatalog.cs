/*
 * Stores and reads rows of the SQLite CustomListingCatalog table, a tree linked by ParentID and
 * ordered by Sort, and maps them to Model.CustomListingCatalog. Single-row writes bind
 * SQLiteParameter values. Batch and tree inserts build literal INSERT text with GenergalInsertSql
 * and send it through the inherited ExecuteSqlTran or ExecuteSqlTranInsert. GetMaxField supplies
 * the next free ID or Sort, optionally within one parent, and InsertPlus relies on it to number a
 * whole tree before writing. Filters and order columns passed to GetList, GetTable and GetMaxField
 * are placed into the SQL text as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SchemaExtenstions;
using System.Data.Common;
using System.Data.SQLite;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// Keeps no fields; all database work goes through BaseSqliteDbDal helpers.
    /// </summary>
    public class CustomListingCatalog : BaseSqliteDbDal, Interface.ICustomListingCatalog
    {
        #region Constructor

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="pwd">密码</param>
        public CustomListingCatalog(string path, string pwd)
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
            // An empty filter means the whole table, so the result is max(ID)+1, or 1 when the
            // table is empty.
            return GetMaxField("ID", "");
        }

        /// <summary>
        /// 获取最大排序值
        /// </summary>
        public int GetMaxSort(int parentId = -1)
        {
            // Gives the next Sort among the direct children of parentId only. With children at
            // Sort 1, 2 and 5 under parent 3, GetMaxSort(3) returns 6; a parent with no children
            // gives 1.
            return GetMaxField("Sort", string.Format("ParentID={0}", parentId));
        }
        #endregion


        #region ICustomListingCatalog

       
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(Model.CustomListingCatalog model)
        {
            // ID is left out so SQLite assigns it; Base and Leix are not part of this insert.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into CustomListingCatalog(");
            strSql.Append("ParentID,LBBH,LBMC,LBDW,LBGS,LBQZ,LBLSFGS,LBLBPX,TYZT,Sort,State)");
            strSql.Append(" values (");
            strSql.Append("@ParentID,@LBBH,@LBMC,@LBDW,@LBGS,@LBQZ,@LBLSFGS,@LBLBPX,@TYZT,@Sort,@State);");
            strSql.Append("SELECT last_insert_rowid()");
            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@ParentID", model.ParentID),
                    new SQLiteParameter("@LBBH",     model.LBBH),
                    new SQLiteParameter("@LBMC",     model.LBMC),
                    new SQLiteParameter("@LBDW",     model.LBDW),
                    new SQLiteParameter("@LBGS",     model.LBGS),
                    new SQLiteParameter("@LBQZ",     model.LBQZ),
                    new SQLiteParameter("@LBLSFGS",  model.LBLSFGS),
                    new SQLiteParameter("@LBLBPX",   model.LBLBPX),
                    new SQLiteParameter("@TYZT",     model.TYZT),
                    new SQLiteParameter("@Sort",     model.Sort),
                    new SQLiteParameter("@State",    model.State)                   
                };
            object result = ExecuteScalar(CommandType.Text, strSql.ToString(), parameters);
            // The appended SELECT last_insert_rowid() makes the scalar the new rowid; a null
            // scalar becomes 0.
            return result == null ? 0 : int.Parse(result.ToString());
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public string InsertAndSelectLastId(Model.CustomListingCatalog model)
        {
            List<string> al = new List<string>();

            StringBuilder strSql = new StringBuilder();
            // GenergalInsertSql writes the model's current ID as is, together with its other
            // stored columns.
            strSql.Append(GenergalInsertSql(model));

            al.Add(strSql.ToString());
            string rowId = "";
            // Runs in the same transaction right after the insert and reads back the ID column of
            // the row just inserted. ExecuteSqlTranInsert hands that value back through the string
            // rowId.
            al.Add(@"SELECT ID FROM CustomListingCatalog WHERE _ROWID_ = last_insert_rowid()");
            ExecuteSqlTranInsert(al, out rowId);

            return rowId;
        }

        /// <summary>
        /// 增加一批数据（必须是从上到下）
        /// </summary>
        public bool Insert(List<Model.CustomListingCatalog> list)
        {
            // Models are inserted in list order with the IDs, ParentIDs and Sorts they already
            // carry; the bool from ExecuteSqlTran is the result.
            bool flag = false;
            List<string> al = new List<string>();
            foreach (Model.CustomListingCatalog model in list)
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
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.CustomListingCatalog model)
        {
            // Every stored column except ID, Base and Leix is replaced from the model.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update CustomListingCatalog set ");
            strSql.Append("ParentID=@ParentID,");
            strSql.Append("LBBH=@LBBH,");
            strSql.Append("LBMC=@LBMC,");
            strSql.Append("LBDW=@LBDW,");
            strSql.Append("LBGS=@LBGS,");
            strSql.Append("LBQZ=@LBQZ,");
            strSql.Append("LBLSFGS=@LBLSFGS,");
            strSql.Append("LBLBPX=@LBLBPX,");
            strSql.Append("TYZT=@TYZT,");
            strSql.Append("Sort=@Sort,");
            strSql.Append("State=@State");
            strSql.Append(" where ID=@ID");
            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@ParentID", model.ParentID),
                    new SQLiteParameter("@LBBH",     model.LBBH),
                    new SQLiteParameter("@LBMC",     model.LBMC),
                    new SQLiteParameter("@LBDW",     model.LBDW),
                    new SQLiteParameter("@LBGS",     model.LBGS),
                    new SQLiteParameter("@LBQZ",     model.LBQZ),
                    new SQLiteParameter("@LBLSFGS",  model.LBLSFGS),
                    new SQLiteParameter("@LBLBPX",   model.LBLBPX),
                    new SQLiteParameter("@TYZT",     model.TYZT),
                    new SQLiteParameter("@Sort",     model.Sort),
                    new SQLiteParameter("@State",    model.State),
                    new SQLiteParameter("@ID",       model.ID)
                };

            // Returns true only when exactly one row had this ID.
            return ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters) == 1;
        }

        /// <summary>
        /// 修改造价文件目录排序
        /// </summary>
        public bool UpdateCustomListingCatalogIdx(int id, int idx)
        {
            // id and idx are ints, so concatenating them places only digits and a possible minus
            // sign into the text. Only Sort changes, and the empty parameter array binds nothing.
            string strSql = "update CustomListingCatalog set  Sort=" + idx + " where ID=" + id + "";

            SQLiteParameter[] parameters = {
                    
                };

            return ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters) == 1;
        }

        /// <summary>
        /// 修改项目名称
        /// </summary>
        public bool UpdateCustomListingCatalogName(int id, string name)
        {
            // The name is bound as @LBMC, with null stored as an empty string; the integer id is
            // placed into the text directly.
            string strSql = "update CustomListingCatalog set  LBMC=@LBMC where ID=" + id + "";
            return ExecuteNonQuery(CommandType.Text, strSql.ToString(), new SQLiteParameter("@LBMC", name ?? "")) == 1;
        }

        /// <summary>
        /// 增加一批数据（多条 Set Sort=Sort+1，Set ID=ID+1）
        /// </summary>
        public bool InsertPlus(List<Model.CustomListingCatalog> list, int parentId = -1)
        {
            bool flag = false;
            // Sort continues from the highest Sort under parentId, while ID continues from the
            // highest ID in the whole table; both hold max+1 and are pre-incremented. With parent
            // 4 holding Sorts up to 3 and table IDs up to 20, the first new row gets Sort 5 and ID
            // 22.
            int maxSort = GetMaxField("Sort", "ParentID=" + parentId + "");
            int maxId = GetMaxField("ID", "");
            List<string> al = new List<string>();
            // Assigned after its declaration so that the lambda can call itself for each TreeItems
            // level.
            Action<List<Model.CustomListingCatalog>, int> genSqlAction = null;
            genSqlAction = (models, id) =>
            {
                // Each model is numbered before its TreeItems: it takes the next ID and Sort and
                // the ParentID of its level, its INSERT is queued, then its children recurse with
                // its new ID as their parent. Nested rows keep drawing from the same Sort counter,
                // so their Sorts continue the top level's sequence rather than restarting under
                // their own parent.
                Action<Model.CustomListingCatalog, Model.CustomListingCatalog> al1 = (cur, parent) =>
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
            // All numbering changes the given models in memory before the single ExecuteSqlTran
            // call writes every statement.
            genSqlAction(list, parentId);
            if(ExecuteSqlTran(al))
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 修改造价目录的排序
        /// </summary>
        public bool UpdateListingCatalogSort(int id, int sort)
        {
            // Both values are ints written straight into the text; the result is true when exactly
            // one row had this ID.
            string strSql = "update CustomListingCatalog set Sort=" + sort + " WHERE ID=" + id + "";
            return ExecuteNonQuery(CommandType.Text, strSql.ToString()) == 1;
        }

        /// <summary>
        /// 根据id删除数据
        /// </summary>
        public bool DeleteByID(int ID)
        {
            // Removes only this row; its children keep their ParentID.
            string strSql = "delete from CustomListingCatalog where ID=@ID";
            SQLiteParameter[] parameters = {
                                           new SQLiteParameter("@ID", ID)
                                       };
            return ExecuteNonQuery(CommandType.Text, strSql, parameters) == 1;
        }

        /// <summary>
        /// 删除数据（根据ID的列表）
        /// </summary>
        public bool DeleteByIDList(string IDlist)
        {
            // ToIdList reduces the argument to integers only before it goes into the IN list.
            string strSql = "delete from CustomListingCatalog where ID in (" + ToIdList(IDlist) + ")";
            return ExecuteNonQuery(CommandType.Text, strSql) > 0;
        }

        /// <summary>
        /// 删除一批数据
        /// </summary>
        public bool DeleteByParentID(int parentID)
        {
            // Deletes the direct children of parentID only; grandchildren are not touched. The
            // result is true when at least one row was removed.
            string strSql = "delete from CustomListingCatalog where ParentID=@ParentID";
            SQLiteParameter[] parameters = {
                                           new SQLiteParameter("@ParentID", parentID)
                                       };
            return ExecuteNonQuery(CommandType.Text, strSql, parameters) >= 1;
        }

        /// <summary>
        /// 删除一批数据（根据ParentID的列表）
        /// </summary>
        public bool DeleteByParentID(string parentIDlist)
        {
            // Removes the direct children of each listed parent; ToIdList first drops entries that
            // are not integers.
            string strSql = "delete from CustomListingCatalog where ParentID in (" + ToIdList(parentIDlist) + ")";
            return ExecuteNonQuery(CommandType.Text, strSql) > 0;
        }

        /// <summary>
        /// 解除附件占用
        /// </summary>
        public bool DeleteEncumbrance()
        {
            // Removes every row whose LBBH contains "&&"; the result is true if any row was
            // deleted.
            string strSql = "delete from CustomListingCatalog where LBBH like '%&&%'";
            return ExecuteNonQuery(CommandType.Text, strSql) > 0;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.CustomListingCatalog GetModel(int ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,ParentID,LBBH,LBMC,LBDW,LBGS,LBQZ,LBLSFGS,LBLBPX,TYZT,Sort,State,Base,Leix from CustomListingCatalog where ID=@ID");
            SQLiteParameter[] parameters = {
						    new SQLiteParameter("@ID", ID)
			};
            Model.CustomListingCatalog model = null;
            // Only the first matching row is read; no match returns null.
            using (DataReaderWrap dr = ExecuteReader(CommandType.Text, strSql.ToString(), parameters))
            {
                if (dr.Read())
                {
                    model = new Model.CustomListingCatalog();
                    // ID, ParentID and Sort default to -1, and Base to 0, where IsDBNull() reports
                    // true.
                    model.ID = dr["ID"].IsDBNull() ? -1 : (int)dr["ID"];
                    model.ParentID = dr["ParentID"].IsDBNull() ? -1 : (int)dr["ParentID"];
                    model.LBBH = dr["LBBH"].ToString();
                    model.LBMC = dr["LBMC"].ToString();
                    model.LBDW = dr["LBDW"].ToString();
                    model.LBGS = dr["LBGS"].ToString();
                    model.LBQZ = dr["LBQZ"].ToString();
                    model.LBLSFGS = dr["LBLSFGS"].ToString();
                    model.LBLBPX = dr["LBLBPX"].ToString();
                    model.TYZT = dr["TYZT"].ToString();
                    model.Sort = dr["Sort"].IsDBNull() ? -1 : (int)dr["Sort"];
                    model.State = dr["State"].ToString();
                    model.Base = dr["Base"].IsDBNull() ? 0 : (int)dr["Base"];
                    model.Leix = dr["Leix"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// 根据debh来查找
        /// </summary>
        public Model.CustomListingCatalog GetModel(string debh)
        {
            StringBuilder strSql = new StringBuilder();
            // Looks up the row by LBBH, bound as a parameter. If several rows share the code, only
            // the first one returned is mapped.
            strSql.Append("select ID,ParentID,LBBH,LBMC,LBDW,LBGS,LBQZ,LBLSFGS,LBLBPX,TYZT,Sort,State,Base,Leix from CustomListingCatalog where LBBH=@LBBH");
            SQLiteParameter[] parameters = {
						    new SQLiteParameter("@LBBH", debh)
			};
            Model.CustomListingCatalog model = null;
            using (DataReaderWrap dr = ExecuteReader(CommandType.Text, strSql.ToString(), parameters))
            {
                if (dr.Read())
                {
                    model = new Model.CustomListingCatalog();
                    model.ID = dr["ID"].IsDBNull() ? -1 : (int)dr["ID"];
                    model.ParentID = dr["ParentID"].IsDBNull() ? -1 : (int)dr["ParentID"];
                    model.LBBH = dr["LBBH"].ToString();
                    model.LBMC = dr["LBMC"].ToString();
                    model.LBDW = dr["LBDW"].ToString();
                    model.LBGS = dr["LBGS"].ToString();
                    model.LBQZ = dr["LBQZ"].ToString();
                    model.LBLSFGS = dr["LBLSFGS"].ToString();
                    model.LBLBPX = dr["LBLBPX"].ToString();
                    model.TYZT = dr["TYZT"].ToString();
                    model.Sort = dr["Sort"].IsDBNull() ? -1 : (int)dr["Sort"];
                    model.State = dr["State"].ToString();
                    model.Base = dr["Base"].IsDBNull() ? 0 : (int)dr["Base"];
                    model.Leix = dr["Leix"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.CustomListingCatalog DataRowToModel(DataRow row)
        {
            // The model is created before the null check, so a null row returns an empty model
            // rather than null.
            Model.CustomListingCatalog model = new Model.CustomListingCatalog();
            if (row != null)
            {
                // Nullable integer columns become -1 (Base becomes 0) and nullable text columns
                // become empty strings. Sort and Base are parsed from their text form, so a
                // non-integer value there makes int.Parse throw.
                model.ID = row["ID"] == DBNull.Value ? -1 : Convert.ToInt32(row["ID"]);
                model.ParentID = row["ParentID"] == DBNull.Value ? -1 : Convert.ToInt32(row["ParentID"]);
                model.LBBH=row["LBBH"] == DBNull.Value ? "" : row["LBBH"].ToString();
                model.LBMC=row["LBMC"] == DBNull.Value ? "" : row["LBMC"].ToString();
                model.LBDW=row["LBDW"] == DBNull.Value ? "" : row["LBDW"].ToString();
                model.LBGS=row["LBGS"] == DBNull.Value ? "" : row["LBGS"].ToString();
                model.LBQZ=row["LBQZ"] == DBNull.Value ? "" : row["LBQZ"].ToString();
                model.LBLSFGS=row["LBLSFGS"] == DBNull.Value ? "" : row["LBLSFGS"].ToString();
                model.LBLBPX=row["LBLBPX"] == DBNull.Value ? "" : row["LBLBPX"].ToString();
                model.TYZT= row["TYZT"] == DBNull.Value ? "" : row["TYZT"].ToString();
                model.Sort = row["Sort"] == DBNull.Value ? -1 : int.Parse(row["Sort"].ToString());
                model.State = row["State"] == DBNull.Value ? "" : row["State"].ToString();
                model.Base = row["Base"] == DBNull.Value ? 0 : int.Parse(row["Base"].ToString());
                model.Leix = row["Leix"] == DBNull.Value ? "" : row["Leix"].ToString();
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,ParentID,LBBH,LBMC,LBDW,LBGS,LBQZ,LBLSFGS,LBLBPX,TYZT,Sort,State,Base,Leix ");
            strSql.Append(" FROM CustomListingCatalog ");
            // strWhere is inserted as raw SQL and must not be null. This overload adds no ORDER
            // BY, so rows come back in whatever order SQLite returns.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            
            return GetData(CommandType.Text, strSql.ToString());
        }
        
        /// <summary>
        /// 获得排好序的数据列表
        /// </summary>
        public DataTable GetList(string strWhere, string orderOther)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,ParentID,LBBH,LBMC,LBDW,LBGS,LBQZ,LBLSFGS,LBLBPX,TYZT,Sort,State,Base,Leix ");
            strSql.Append(" FROM CustomListingCatalog ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            // orderOther is inserted as given and followed by asc, e.g. "Sort" gives order by Sort
            // asc.
            strSql.Append("  order by " + orderOther + " asc");

            return GetData(CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetTable(string strWhere)
        {
            // Builds the same query as the one-argument GetList, with no ordering.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,ParentID,LBBH,LBMC,LBDW,LBGS,LBQZ,LBLSFGS,LBLBPX,TYZT,Sort,State,Base,Leix ");
            strSql.Append(" FROM CustomListingCatalog ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            return GetData(CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 获取指定字段最大值
        /// </summary>
        public int GetMaxField(string FieldName, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // ifnull turns the no-rows case into 0, so the result is at least 1. An optional
            // filter such as ParentID=4 limits which rows count.
            strSql.Append("select ifnull(max(" + FieldName + "),0)+1 from CustomListingCatalog");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            // The scalar is parsed from its text form.
            return int.Parse(ExecuteScalar(CommandType.Text, strSql.ToString()).ToString());
        }

        /// <summary>
        /// 获取指定父节点下的排序最大值
        /// </summary>
        public int GetMaxIdx(string parentID)
        {
            // Gives the next Sort under one parent, with parentID bound as a parameter; a parent
            // with no children gives 1.
            string strSql = "select ifnull(max(sort),0)+1 from CustomListingCatalog where parentid=@ParentID";
            return Convert.ToInt32(ExecuteScalar(CommandType.Text, strSql, new SQLiteParameter("@ParentID", parentID)));
        }

        /// <summary>
        /// 生成insert语句
        /// </summary>
        public string GenergalInsertSql(Model.CustomListingCatalog model)
        {
            // Writes the model's own ID, ParentID and Sort as bare numbers and quotes each text
            // value after passing it through SqlText; Base and Leix are not included.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into CustomListingCatalog(");
            strSql.Append("ID,ParentID,LBBH,LBMC,LBDW,LBGS,LBQZ,LBLSFGS,LBLBPX,TYZT,Sort,State)");
            strSql.Append(" values (");
            strSql.Append(@"" + model.ID + ",");
            strSql.Append(@"" + model.ParentID + ",");
            strSql.Append(@"'" + SqlText(model.LBBH) + "',");
            strSql.Append(@"'" + SqlText(model.LBMC) + "',");
            strSql.Append(@"'" + SqlText(model.LBDW) + "',");
            strSql.Append(@"'" + SqlText(model.LBGS) + "',");
            strSql.Append(@"'" + SqlText(model.LBQZ) + "',");
            strSql.Append(@"'" + SqlText(model.LBLSFGS) + "',");
            strSql.Append(@"'" + SqlText(model.LBLBPX) + "',");
            strSql.Append(@"'" + SqlText(model.TYZT) + "',");
            strSql.Append(@"" + model.Sort + ",");
            strSql.Append(@"'" + SqlText(model.State) + "');");
            return strSql.ToString();
        }

        /// <summary>
        /// 转义sql文本中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubling each single quote keeps the text inside its literal; null becomes ''.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 将ID列表整理为只含整数的列表
        /// </summary>
        private static string ToIdList(string idList)
        {
            // Splits on commas, strips spaces and single quotes, and keeps only valid ints, so "4,
            // '9',z" becomes "4,9".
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
