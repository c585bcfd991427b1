/*
 * Reads and writes the CLLB category table through the inherited SQLite helpers, and implements
 * ICLLB. Each category row holds SortId, CLLBMC, CLBH and ParentId, and CLB rows point to a
 * category by storing its CLBH in their CLLB column. That link is why the deletes clear matching
 * CLB rows before removing the category row. Single inserts and renames bind their values, while
 * the list insert builds literal statements and runs them in one ExecuteSqlTran call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using RaldaZa.QD2013.Data.Core.Material.Interface;
using RaldaZa.QD2013.Data.Core.Material.Model;

namespace RaldaZa.QD2013.Data.Core.Material
{
    public class CLLB :BaseSqliteDbDal,ICLLB
    {
        public CLLB(String path,String pwd)
        {
            SetConnString(path, pwd);
        }
        public  int GetMaxId()
        {
            return GetMaxField("ID");
        }
        public  int GetMaxSortId()
        {
             return GetMaxField("SortId");
        }
        public  bool UpdateSort(int id, int sort)
        {
            // Both values are ints written into the text. Returns true when the ID matched a row.
            int result = ExecuteNonQuery("Update CLLB Set SortId = " + sort + " Where ID = " + id, null);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public  bool UpdateName(int id, String name)
        {
            SQLiteParameter[] parameters = new SQLiteParameter[] { new SQLiteParameter(":CLLBMC", name) };
            // The name is bound as a parameter and the ID is written in as a number.
            int result = ExecuteNonQuery("Update CLLB Set CLLBMC = :CLLBMC  Where ID = " + id, parameters);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Takes any where clause despite its name. Rows are ordered by SortId only, unlike
        /// GetList, which also sorts by CLBH descending. strWhere must not be null.
        /// </summary>
        public  DataTable GetListById(String strWhere)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM CLLB ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }

            strSql.Append(" order by SortId ASC");
            return ExecuteDataTable(strSql.ToString());

        }

        public bool Update(Model.CLLB model)
        {
            SQLiteParameter[] parameters = new SQLiteParameter[] { new SQLiteParameter(":CLLBMC", model.CLLBMC) };
            // Writes SortId and CLLBMC for the row with model.ID. ParentId and CLBH are left as
            // they are.
            int result = ExecuteNonQuery("Update CLLB Set SortId = " + model.SortId + " , CLLBMC = :CLLBMC Where ID = " + model.ID, parameters);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// FieldName is written into the select as a CLLB column. An empty table gives 0.
        /// </summary>
        public int GetMaxField(String FieldName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Clear();
            sb.Append("select max(");
            sb.Append(FieldName);
            sb.Append(") from CLLB");
            object obj = ExecuteScalar(sb.ToString(), null);
            if (obj == null || obj == DBNull.Value)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Insert(Model.CLLB model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into CLLB(");
            strSql.Append("SortId,CLLBMC,CLBH,ParentId");
            strSql.Append(") values (");
            strSql.Append(":SortId,:CLLBMC,:CLBH,:ParentId");
            strSql.Append(" )");
            SQLiteParameter[] parameters = new SQLiteParameter[]{
					new SQLiteParameter(":SortId", model.SortId),
					new SQLiteParameter(":CLLBMC", model.CLLBMC),
					new SQLiteParameter(":CLBH", model.CLBH),
					new SQLiteParameter(":ParentId", model.ParentId)};

            // All four values are bound. Returns true when a row was inserted.
            int rows = ExecuteNonQuery(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public string InsertAndSelectLastId(Model.CLLB model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into CLLB(");
            strSql.Append("SortId,CLLBMC,CLBH,ParentId");
            strSql.Append(") values (");
            strSql.Append(":SortId,:CLLBMC,:CLBH,:ParentId");
            strSql.Append(" )");
            SQLiteParameter[] parameters = new SQLiteParameter[]{
					new SQLiteParameter(":SortId", model.SortId),
					new SQLiteParameter(":CLLBMC", model.CLLBMC),
					new SQLiteParameter(":CLBH", model.CLBH),
					new SQLiteParameter(":ParentId", model.ParentId)};

            return ExecuteNonQueryAndSelectLastId(strSql.ToString(), parameters);            
        }
        /// <summary>
        /// Literal form of Insert, used for batching. SortId and ParentId go in as numbers, and
        /// CLLBMC and CLBH go between single quotes. CLLBMC has its quotes doubled and null turned
        /// into an empty string.
        /// </summary>
        public String GenergalInsertSql(Model.CLLB model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into CLLB(");
            strSql.Append("SortId,CLLBMC,CLBH,ParentId");
            strSql.Append(") values (");
            strSql.Append("" + model.SortId + ",'" + (model.CLLBMC ?? "").Replace("'", "''") + "','" + model.CLBH + "'," + model.ParentId);
            strSql.Append(" )");
            return strSql.ToString();
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Insert(List<Model.CLLB> list)
        {
            // An empty list counts as success and returns true without touching the database.
            // Otherwise, true requires a positive ExecuteSqlTran result.
            if (list.Count <= 0) return true;
            List<String> lstSql = new List<String>(list.Count);
            foreach (Model.CLLB model in list)
            {            
                String strSql = GenergalInsertSql(model);
                lstSql.Add(strSql);       
            }

            int result= ExecuteSqlTran(lstSql);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public  bool Delete(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("Delete from CLB ");
            // CLB rows whose CLLB equals this category's CLBH are removed first, while the
            // category still exists for the subquery; once the category row is gone, the subquery
            // would find nothing. The two counts are added, so true means either statement removed
            // something.
            strSql.Append(" Where CLLB in (select CLBH from CLLB where ID=" + ID + ")");
            int rows = ExecuteNonQuery(strSql.ToString(), null);
            strSql.Clear();
            strSql.Append("Delete from CLLB ");
            strSql.Append(" Where ID=" + ID);
            rows += ExecuteNonQuery(strSql.ToString(), null);      
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public  bool Delete(String IDlist)
        {
            StringBuilder sb = new StringBuilder();
            // Same order as Delete(int): the CLB rows first, found through the still-present
            // categories, then the categories listed in IDlist.
            sb.Append("Delete from CLB where CLLB in (select CLBH from CLLB where ID in (" + IDlist + "))");
            int rows=ExecuteNonQuery(sb.ToString(), null);
            sb.Clear();
            sb.Append("Delete from CLLB where ID in (" + IDlist + ")");
            rows += ExecuteNonQuery(sb.ToString(), null);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool DeleteEncumbrance()
        {

            // Removes every CLB and CLLB row whose ID is greater than its own ParentId. A row with
            // ID 12 and ParentId 5 goes, and one with ID 5 and ParentId 5 stays.
            int rows = ExecuteNonQuery("Delete from CLB Where ID > CLB.ParentId", null);
            rows += ExecuteNonQuery("Delete from CLLB Where CLLB.ID > CLLB.ParentId", null);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public  Model.CLLB GetModel(int ID)
        {

            Model.CLLB model = new Model.CLLB();
            // Takes the first row of an ID filter and returns null when none exists.
            DataTable dt = GetList(" ID=" + ID + "");
            if (dt.Rows.Count > 0)
            {
                refreshModel(dt.Rows[0],model);
                return model;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.CLLB DataRowToModel(DataRow row)
        {
            // A null row gives an empty model rather than null.
            Model.CLLB model = new Model.CLLB();
            if (row != null)
            {
                refreshModel(row,model);
            }
            return model;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public  DataTable GetList(string strWhere)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM CLLB ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }

            // Ordered by SortId, with CLBH descending within equal SortIds.
            strSql.Append(" order by SortId,CLBH desc");
            return ExecuteDataTable(strSql.ToString());

        }
    }
}
