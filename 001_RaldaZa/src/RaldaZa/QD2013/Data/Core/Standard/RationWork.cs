/*
 * Manages the RationWork table in an SQLite database through the dal helper from BaseSqliteDbDal.
 * It inserts one row from explicit parameters or many rows through a batch statement built from
 * the first list item, and it updates, deletes and reads rows back into RationWork models. Deletes
 * that take a list turn each item into a bound parameter through BuildInList. DeleteEncumbrance
 * and DeleteByDeRange tie RationWork.Code to the RGFBH column of RationContent6. InsertNew passes
 * ZCRCJ_DEIF2012 to the batch helper, and the field-level Update writes to Zc2012 keyed by auto_id
 * instead of RationWork.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Common.Db;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Common;
using RationWorkModel = RaldaZa.QD2013.Data.Core.Standard.Model.RationWork;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    public partial class RationWork : BaseSqliteDbDal, IRationWork
    {
        public RationWork(string path, string pwd)
            : base(path, pwd)
        {             
        }




        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            // Largest ID in the whole table, or 0 when GetSingle returns null.
            return GetMaxField("ID");
        }

       
        /// <summary>
        /// 构造更新SQLITE数据库
        /// </summary>
        /// <param name="model"></param>
        public int Insert(RationWorkModel model)
        {
            StringBuilder strSql = new StringBuilder();
            // Writes seven columns, in the order of the parameters below; the ID comes from the
            // model rather than being generated here.
            strSql.Append("insert into RationWork(ID,CODE,Text,Price,DanWei,DeType,geizhux) values ");
            strSql.Append("(@ID,@Code,@Text,@Price,@DanWei,@DeType,@geizhux)");
            SQLiteParameter[] parameters =
			{		
                new SQLiteParameter("@ID",model.ID),
				new SQLiteParameter("@Code",model.Code),
                new SQLiteParameter("@Text",model.Text),
                new SQLiteParameter("@Price",model.Price),
                new SQLiteParameter("@DanWei",model.DanWei),
                new SQLiteParameter("@DeType",model.DeType),
                 new SQLiteParameter("@geizhux",model.geizhux),
            };

            return dal.ExecuteNonQuery(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 批量插入人工数据
        /// </summary>
        public int Insert(List<RationWorkModel> list)
        {                       
            // list[0] both shapes the statement and must exist, so the list needs at least one
            // item. The statement then runs for every item, and 1 is returned once the batch call
            // comes back.
            string sql = RaldaZa.QD2013.Data.Common.InsertSql.Instance.CreateInsertTmpForAccessToSqlite<RationWorkModel>(list[0], new string[] { "ID", "CODE", "Text" });
            dal.Tmp_ExecuteBatch(sql, list);
            return 1;
        }
                /// <summary>
        /// 批量插入zc2012
        /// </summary>
        public int InsertNew(List<RationWorkModel> list)
        {
            // Same batch pattern with a thirteen-field set, passing an empty string and
            // ZCRCJ_DEIF2012 as the helper's extra arguments.
            string sql = RaldaZa.QD2013.Data.Common.InsertSql.Instance.CreateInsertTmpForAccessToSqlite<RationWorkModel>(list[0], new string[] { "GCLX", "Code", "RGFBH", "DJ", "DanW", "DeType", "Name", "CalBase", "BaseContent", "if_sys", "auto_id", "sys_class", "remark" }, "", "ZCRCJ_DEIF2012");
            dal.Tmp_ExecuteBatch(sql, list);
            return 1;
        }

        /// <summary>
        /// 构造更新SQLITE数据库
        /// </summary>
        /// <param name="model"></param>
        public bool Update(RationWorkModel model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update RationWork set ");
            // Only CODE and Text change; every other column keeps its value.
            strSql.Append("CODE=@CODE,Text=@Text ");
            strSql.Append(" where ID=@ID ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@CODE",model.Code),
                    new SQLiteParameter("@Text",model.Text),
                    new SQLiteParameter("@ID",model.ID),
                    };
            return dal.ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// Writes to Zc2012, matched on auto_id, not to RationWork. The column name is quoted and
        /// both values are bound after ToValue, so Update("DJ", "12.5", "3") sets "DJ" to the text
        /// 12.5 where auto_id is 3.
        /// </summary>
        public bool Update(string fieldName, string fieldValue, string id)
        {
            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@value", ToValue(fieldValue)),
                    new SQLiteParameter("@id", ToValue(id)),
                    };
            return dal.ExecuteSql("update Zc2012 set " + QuoteName(fieldName) + "=@value where auto_id=@id", parameters) > 0;
        }

        private static string QuoteName(string name)
        {
            // Doubles inner double quotes and wraps the result, so a"b becomes "a""b" and null
            // becomes an empty quoted name.
            return "\"" + (name ?? "").Trim().Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Null or the word null gives DBNull, and single-quoted text loses its quotes with doubled
        /// quotes collapsed. Anything else is returned trimmed as text.
        /// </summary>
        private static object ToValue(string value)
        {
            if (value == null) return DBNull.Value;
            string v = value.Trim();
            if (v.Length >= 2 && v.StartsWith("'") && v.EndsWith("'"))
            {
                return v.Substring(1, v.Length - 2).Replace("''", "'");
            }
            if (string.Equals(v, "null", StringComparison.OrdinalIgnoreCase)) return DBNull.Value;
            return v;
        }

        private static string BuildInList(string list, List<SQLiteParameter> parameters)
        {
            List<string> names = new List<string>();
            foreach (string item in list.Split(','))
            {
                string name = "@p" + parameters.Count;
                names.Add(name);
                parameters.Add(new SQLiteParameter(name, item.Trim().Trim('\'')));
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {

            // ID is an int, so the IN list holds a single number.
            string sql = string.Format("delete from RationWork where ID in ({0}) ", ID);
            return dal.ExecuteSql(sql) > 0;
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist)
        {
            if (string.IsNullOrEmpty(IDlist)) return false;
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            string sql = string.Format("delete from RationWork where ID in ({0}) ", BuildInList(IDlist, parameters));
            return dal.ExecuteSql(sql, parameters.ToArray()) > 0;
        }
        /// <summary>
        /// 清除引用
        /// </summary>
        public bool DeleteEncumbrance()
        {
            // Removes RationWork rows whose Code does not appear as an RGFBH value in
            // RationContent6.
            const string sql = "delete from RationWork where Code not in (select RGFBH from RationContent6)";
            return dal.ExecuteSql(sql) > 0;
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteByDeRange(string IDlist)
        {
            if (string.IsNullOrEmpty(IDlist)) return false;
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // Deletes the RationWork rows whose Code equals the RGFBH of any RationContent6 row
            // with a DEBH in the list. "A1,'A2'" binds @p0=A1 and @p1=A2. A null or empty list
            // returns false first.
            return dal.ExecuteSql(string.Format("delete from RationWork where Code in (select RGFBH from RationContent6 where DEBH in ({0}))", BuildInList(IDlist, parameters)), parameters.ToArray()) > 0;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public RationWorkModel GetModel(int ID)
        {
            SQLiteParameter param = new SQLiteParameter();
            param.ParameterName = "ID";
            param.Value = ID;
            string sql = "select * from RationWork where ID=@ID ";
            // The SQL passes through ChangeRiTuDian.Instance.ChangeSql, and its returned text is
            // what runs.
            sql = ChangeRiTuDian.Instance.ChangeSql(sql);

            DataTable ds = dal.Query(sql, param).Tables[0];
            if (ds.Rows.Count > 0)
            {
                return DataRowToModel(ds.Rows[0]);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public RationWorkModel GetModel(string gznr)
        {
            // Matches the Text column exactly. The first matching row is converted, and no match
            // gives null.
            SQLiteParameter param = new SQLiteParameter();
            param.ParameterName = "gznr";
            param.Value = gznr;
            string sql = "select * from RationWork where Text=@gznr ";
            sql = ChangeRiTuDian.Instance.ChangeSql(sql);

            DataTable ds = dal.Query(sql, param).Tables[0];
            if (ds.Rows.Count > 0)
            {
                return DataRowToModel(ds.Rows[0]);
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public RationWorkModel DataRowToModel(DataRow row)
        {
            // DBNull cells convert to "", and Price is kept as a string. Any listed column missing
            // from the row throws, because there is no presence check.
            if (row == null)
            {
                return null;
            }
            RationWorkModel model = new RationWorkModel();         
                if (row["ID"] != null && row["ID"].ToString() != "")
                {
                    model.ID = row["ID"].ToString();
                }
                if (row["Code"] != null)
                {
                    model.Code = row["Code"].ToString();
                }
                if (row["Text"] != null)
                {
                    model.Text = row["Text"].ToString();
                }
                if (row["Price"] != null && row["Price"].ToString() != "")
                {
                    model.Price = row["Price"].ToString();
                }
                if (row["DanWei"] != null)
                {
                    model.DanWei = row["DanWei"].ToString();
                }

                if (row["DeType"] != null)
                {
                    model.DeType = row["DeType"].ToString();
                }           
                if (row["geizhux"] != null)
                {
                    model.geizhux = row["geizhux"].ToString();
                }

            return model;       
            
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public RationWorkModel DataRowIdToModel(DataRow row)
        {
            // Maps the same columns with the same rules as DataRowToModel.
            if (row == null)
            {
                return null;
            }
            RationWorkModel model = new RationWorkModel();
            if (row["ID"] != null && row["ID"].ToString() != "")
            {
                model.ID = row["ID"].ToString();
            }
            if (row["Code"] != null)
            {
                model.Code = row["Code"].ToString();
            }
            if (row["Text"] != null)
            {
                model.Text = row["Text"].ToString();
            }
            if (row["Price"] != null && row["Price"].ToString() != "")
            {
                model.Price = row["Price"].ToString();
            }
            if (row["DanWei"] != null)
            {
                model.DanWei = row["DanWei"].ToString();
            }

            if (row["DeType"] != null)
            {
                model.DeType = row["DeType"].ToString();
            }
            if (row["geizhux"] != null)
            {
                model.geizhux = row["geizhux"].ToString();
            }

            return model;

        }
        public List<string>  GetWorkId(string typeName)
        {
            SQLiteParameter param = new SQLiteParameter();
            param.ParameterName = "typeName";
            param.Value = typeName;
            string sql = "select ID from RationWork where DeType=@typeName ";
            DataTable dt = dal.Query(sql, param).Tables[0];
            // Returns null, not an empty list, when no row has that DeType, so callers must check
            // for null before iterating.
            if (dt.Rows.Count == 0) return null;
            List<string> list = new List<string>();
            foreach (DataRow row in dt.Rows)
            {
                list.Add( row[0].ToString());
            }
            return list;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // The filter is a bare condition after "where"; an empty or whitespace filter returns
            // all rows.
            strSql.Append("select ID,Code,Text,Price,DanWei,DeType,geizhux");
            strSql.Append(" FROM RationWork ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return dal.Query(strSql.ToString());
        }


        public int GetMaxField(string FieldName)
        {
            // FieldName goes into the SQL as written. A null result gives 0, and any other value
            // must parse as an int.
            string strSql = "select max(" + FieldName + ")" + " as FieldName  from RationWork ";
            object obj = dal.GetSingle(strSql);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return int.Parse(obj.ToString());
            }
        }
        /// <summary>
        /// Returns INSERT text for the seven RationWork columns without executing it.
        /// </summary>
        public string GenergalInsertSql(RationWorkModel model)
        {
            string sql = RaldaZa.QD2013.Data.Common.InsertSql.Instance.CreateInsertStringBaseOnAssignedmodel(model, new string[] {
            "ID ",      "Code ", "Text ",  "Price ",  "DanWei ",  "DeType ",  "geizhux "   });
            return sql;
        }

    }

}
