/*
 * Extends CLZC for the same zj_CLZC table. It replaces insert-statement generation, the
 * parameterised update and insert, single-row lookup, row mapping and batch delete. Update and
 * InsertAt(BaseModel) run through ExecuteNonQueryAndCommonLib instead of ExecuteNonQuery. GetModel
 * returns null when nothing matches, and DataRowToModel produces Model.CustomCLZC. The list
 * inserts only call the base methods, but because those call the virtual GenergalInsertSql, they
 * use this class's seven-column statement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using RaldaZa.QD2013.Data.Core.Material.Model;
using System.Data.SQLite;

namespace RaldaZa.QD2013.Data.Core.Material
{
    #region 辅材子表
    /// <summary>
    /// 自定义辅材子表
    /// </summary>
    public class CustomCLZC : CLZC
    {
        #region 构造
        public CustomCLZC(string path, string pwd)
            : base(path, pwd)
        {

        }
        #endregion

        #region Method



        public override bool Insert(List<BaseModel> list)
        {
            // CLZC.Insert calls the virtual GenergalInsertSql, so the override below builds each
            // statement.
            return base.Insert(list);
        }

        public override bool InsertAt(List<BaseModel> list)
        {
            // This also relies on the overridden GenergalInsertSql through the base batch path.
            return base.InsertAt(list);
        }

        /// <summary>
        /// 获取最大Id
        /// </summary>
        /// <returns></returns>
        public override int GetMaxId()
        {
            // Returns the base result for the cl_id column.
            return base.GetMaxId();
        }

        /// <summary>
        /// 生成insert语句
        /// </summary>
        /// <param name="baseModel"></param>
        /// <returns></returns>
        public override string GenergalInsertSql(BaseModel baseModel)
        {
            // This writes seven columns and puts model.sort into index. CLBH is the only quoted
            // value: null becomes '' and single quotes are doubled.
            Model.CLZC model = (Model.CLZC)baseModel;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into zj_CLZC(");
            strSql.Append("CL_id,MGDM,CLBH,dlb,xlb,parent_id,index");
            strSql.Append(") values (");
            strSql.Append(model.CL_id + "," + model.MGDM + ",'" + (model.CLBH ?? "").Replace("'", "''") + "'," + model.dlb + "," + model.xlb + "," + model.parent_id + "," + model.sort + ");");
            return strSql.ToString();
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override bool Update(BaseModel baseModel)
        {
            Model.CLZC model = (Model.CLZC)baseModel;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zj_CLZC set ");
            // parent_id is assigned from @parent_id while the row is matched on @parent_id2. Both
            // receive model.parent_id, so the assignment writes back the value that was matched.
            strSql.Append("MGDM=@MGDM,CLBH=@CLBH,dlb=@dlb,xlb=@xlb,parent_id=@parent_id,index=@index ");
            strSql.Append(" where CL_id=@CL_id and parent_id=@parent_id2");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@MGDM", DbType.Int32,4),
					new SQLiteParameter("@CLBH", DbType.String,50),
					new SQLiteParameter("@dlb", DbType.Int32,4),
					new SQLiteParameter("@xlb", DbType.Int32,4),
					new SQLiteParameter("@CL_id", DbType.Int32,4),
			new SQLiteParameter("@parent_id", DbType.Int32,4),
            new SQLiteParameter("@parent_id2", DbType.Int32,4),
			new SQLiteParameter("@index", DbType.Int32,4)};
            parameters[0].Value = model.MGDM;
            parameters[1].Value = model.CLBH;
            parameters[2].Value = model.dlb;
            parameters[3].Value = model.xlb;
            parameters[4].Value = model.CL_id;
            parameters[5].Value = model.parent_id;
            parameters[6].Value = model.parent_id;
            parameters[7].Value = model.sort;
            // This runs through ExecuteNonQueryAndCommonLib rather than the ExecuteNonQuery used
            // by CLZC.Update. It returns true when at least one row matched.
            int rows = base.ExecuteNonQueryAndCommonLib(strSql, parameters);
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
        public override BaseModel GetModel(int id, int parentID)
        {
            // Unlike CLZC.GetModel, an empty result returns null here instead of throwing.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from zj_CLZC ");
            strSql.Append(" where cl_id=" + id + " and parent_id=" + parentID + "");
            var dt = base.ExecuteQuery(strSql).Tables[0];
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return DataRowToModel(dt.Rows[0]);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public BaseModel GetModel(int id)
        {
            // This filters on cl_id alone. If several parents link the same child, it takes the
            // first row returned, and the query sets no ORDER BY.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from zj_CLZC ");
            strSql.Append(" where cl_id=" + id + "");
            var dt = base.ExecuteQuery(strSql).Tables[0];
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            return DataRowToModel(dt.Rows[0]);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public override BaseModel DataRowToModel(DataRow row)
        {
            // This uses the same column rules as CLZC.DataRowToModel, including index read into
            // sort, but it returns a Model.CustomCLZC.
            Model.CustomCLZC model = new Model.CustomCLZC();
            if (row != null)
            {
                if (row["CL_id"] != null && row["CL_id"].ToString() != "")
                {
                    model.CL_id = int.Parse(row["CL_id"].ToString());
                }
                if (row["MGDM"] != null && row["MGDM"].ToString() != "")
                {
                    model.MGDM = int.Parse(row["MGDM"].ToString());
                }
                if (row["CLBH"] != null)
                {
                    model.CLBH = row["CLBH"].ToString();
                }
                if (row["dlb"] != null && row["dlb"].ToString() != "")
                {
                    model.dlb = int.Parse(row["dlb"].ToString());
                }
                if (row["xlb"] != null && row["xlb"].ToString() != "")
                {
                    model.xlb = int.Parse(row["xlb"].ToString());
                }
                if (row["parent_id"] != null && row["parent_id"].ToString() != "")
                {
                    model.parent_id = int.Parse(row["parent_id"].ToString());
                }
                if (row["index"] != null && row["index"].ToString() != "")
                {
                    model.sort = int.Parse(row["index"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public override DataTable GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM zj_CLZC ");
            // strWhere is appended without change, whitespace returns all rows, and null throws at
            // Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return base.ExecuteQuery(strSql).Tables[0];
        }


        public override bool InsertAt(BaseModel baseModel)
        {
            // This is a parameterised seven-column insert run through ExecuteNonQueryAndCommonLib.
            // It returns true when a row was written, and model.sort goes to index.
            Model.CLZC model = (Model.CLZC)baseModel;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into zj_CLZC(");
            strSql.Append("CL_id,MGDM,CLBH,dlb,xlb,parent_id,index");
            strSql.Append(") values (");
            strSql.Append("@CL_id,@MGDM,@CLBH,@dlb,@xlb,@parent_id,@index");
            strSql.Append(") ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@CL_id", DbType.Int32,4),
					new SQLiteParameter("@MGDM", DbType.Int32,4),
					new SQLiteParameter("@CLBH", DbType.String,50),
					new SQLiteParameter("@dlb", DbType.Int32,4),
					new SQLiteParameter("@xlb", DbType.Int32,4),
					new SQLiteParameter("@parent_id", DbType.Int32,4),
			new SQLiteParameter("@index", DbType.Int32,4)	};

            parameters[0].Value = model.CL_id;
            parameters[1].Value = model.MGDM;
            parameters[2].Value = model.CLBH;
            parameters[3].Value = model.dlb;
            parameters[4].Value = model.xlb;
            parameters[5].Value = model.parent_id;
            parameters[6].Value = model.sort;
            int rows = base.ExecuteNonQueryAndCommonLib(strSql, parameters);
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
        /// 生成update语句
        /// </summary>
        /// <param name="baseModel"></param>
        /// <returns></returns>
        private string GenergalUpdateSql(BaseModel baseModel, int i = 1)
        {
            Model.CLZC model = (Model.CLZC)baseModel;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update zj_CLZC set ");
            // CLBH is quote-doubled, with null becoming ''. The numeric fields are concatenated,
            // and model.sort is written to index.
            strSql.Append("MGDM=" + model.MGDM + ",CLBH='" + (model.CLBH ?? "").Replace("'", "''") + "',dlb=" + model.dlb + ",xlb=" + model.xlb + ",index=" + model.sort + " ");
            // The row is matched on the CL_id and parent_id pair, so parent_id itself is not
            // changed.
            strSql.Append(" where CL_id=" + model.CL_id + " and parent_id=" + model.parent_id + "");
            return strSql.ToString();
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public override bool DeleteList(string clIdList, int parentId)
        {
            // A null or empty list returns false before any SQL is built.
            if (string.IsNullOrEmpty(clIdList))
            {
                return false;
            }
            List<string> sqlStringList = new List<string>();
            foreach (var item in clIdList.Split(','))
            {
                int clId;
                // Items that do not parse as int are skipped, so "5,,a" deletes only CL_id 5 under
                // parentId.
                if (!int.TryParse(item, out clId))
                    continue;
                sqlStringList.Add("delete from zj_CLZC where CL_id=" + clId + "  and parent_id=" + parentId + "");
            }
            // SQLite column names are case-insensitive, so CL_id here targets the same column as
            // cl_id in the base class. The batch runs through base.Insert.
            return base.Insert(sqlStringList);
        }
        #endregion Method
    }
    #endregion
}
