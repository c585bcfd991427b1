/*
 * Reads and writes rows of the RationContent6 table, plus the repair_feiyZC table, in an SQLite
 * database through the dal helper that BaseSqliteDbDal supplies. Single-row inserts and updates
 * build SQL from a model through InsertSql. Batch inserts build one statement from the first list
 * item and run it over the whole list. The Get methods turn DataRows into RationContentModel or
 * RationContentModelNew through DataRowToModel, DataRowToModelNew or DataZcRowToModel. Free-text
 * filters are concatenated into the SQL: GetList expects a fragment starting with " and", while
 * the other list and reader methods take a bare condition. The constructor also reads one content
 * row as JSON to fill _dbInfo, which the material lookup helpers use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.Data.Common.Db;
using System.Data.SQLite;
using RaldaZa.QD2013.Data.Common.Base;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Common;
using RaldaZa.File.Encrypt;
using System.IO;
namespace RaldaZa.QD2013.Data.Core.Standard
{
    public class RationContent : BaseSqliteDbDal, IRationContent
    {
        /// <summary>
        /// Path and password read by GetDbInfo during construction; it stays null when that lookup
        /// finds no row or no matching entry.
        /// </summary>
        private DBInfo _dbInfo;
        public RationContent(string path, string pwd)
            : base(path, pwd)
        {
            // Runs a query against this object's own database while the constructor is still
            // running. If the lookup row is missing, a message box appears before the object is
            // returned.
            _dbInfo = GetDbInfo();
        }

        #region RationContent成员


        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            // Takes max(ID) over the whole table with no filter; the result comes from
            // GetMaxField, so an empty result maps to 0.
            return GetMaxField("ID", "");//ID是自增长，无须排序
        }
        /// <summary>
        /// 得到最大IDSort
        /// </summary>
        public int GetMaxIdx(string deID)
        {
            // A deID that is not an integer parses to 0, so "abc" produces the filter DEID=0. Only
            // the parsed integer reaches the SQL text.
            int id;
            int.TryParse(deID, out id);
            return GetMaxField("itemIndex", "DEID=" + id);
        }

        /// <summary>
        /// 构造更新SQLITE数据库
        /// </summary>
        /// <param name="model"></param>
        public virtual int Insert(BaseModel baseModel)
        {
            // Builds an INSERT from the listed field names and binds the model's own GetParameters
            // values. It returns ExecuteNonQuery's result; the list includes itemIndex.
            RationContentModel model = baseModel as RationContentModel;
            string sql = RaldaZa.QD2013.Data.Common.InsertSql.Instance.CreateInsertStringBaseOnAssignedmodel(model, new string[] {
            "ID ",      "DEID ","DEBH ","Code ",  "CLBH ",  "Name ",  "Content ", "Unit ","Model ","Amount ","Percent ",
			 "RationPrice ",  "Price ",   "MarketPrice ",  "AllMarket ",  "DayClass ",  "Original ",  "HighAmountPrice",    "ROPrice ",
             "BarCode",  "clfl ","remark ", "NoUnitPrice", "MaterialPrice",  "GLFPrice ",  "JQJJFPrice ","GLFPerc ",  "GLFAmount",
             "JQJJFAmount ",   "IntactNumber ",  "highAmount ", "RationType",  "IsSJ" ,    "DYDY" ,      "GZDY" ,      "FLAG", "FL","itemIndex"
            });
            return dal.ExecuteNonQuery(sql, model.GetParameters());
        }


        /// <summary>
        /// 构造更新SQLITE数据库
        /// </summary>
        /// <param name="model"></param>
        public virtual int InsertNew(BaseModel baseModel)
        {
            // Same flow as Insert, but for RationContentModelNew, whose field list adds Sort,
            // CalBase, FeeDesc and ObjectID and places the fee columns earlier.
            RationContentModelNew model = baseModel as RationContentModelNew;
            string sql = RaldaZa.QD2013.Data.Common.InsertSql.Instance.CreateInsertStringBaseOnAssignedmodel(model, new string[] {
            "ID ",      "DEID ","DEBH ","Code ",  "CLBH ",  "Name ",  "Content ","GLFPrice ","GLFPerc ","GLFAmount","JQJJFPrice ",
			 "JQJJFAmount ",  "Sort",   "CalBase ",  "FeeDesc ",  "ObjectID ",  "Unit ",  "Model ","Amount ","Percent ",
			 "RationPrice ",  "Price ",   "MarketPrice ",  "AllMarket ",  "DayClass ",  "Original ",  "HighAmountPrice",    "ROPrice ",
             "BarCode",  "clfl ","remark ", "NoUnitPrice", "MaterialPrice",    "IntactNumber ",  "highAmount ", "RationType",  "IsSJ" ,    "DYDY" ,      "GZDY" ,      "FLAG", "FL","itemIndex"
            });
            return dal.ExecuteNonQuery(sql, model.GetParameters());
        }
        //批量插入数据
        public virtual int Insert(List<BaseModel> list)
        {
            // A null or empty list logs a message and returns -1 without touching the database.
            if (list == null || list.Count == 0)
            {
                Logger.Write("无构件！");
                return -1;
            }
            RationContentModel firstModel = list[0] as RationContentModel;
            // The statement and its column set come from list[0] alone and are then executed for
            // every item by Tmp_ExecuteBatch. Only these 21 columns are written.
            string sql = RaldaZa.QD2013.Data.Common.InsertSql.Instance.CreateInsertTmpForAccessToSqlite<RationContentModel>(firstModel, new string[] { "DEID ", "DEBH ", "Code ", "ID", "CLBH ", "Name ", "Content ", "Unit ", "Model ", "Amount ", "Percent ",
			 "RationPrice ",  "Price ",   "MarketPrice ",  "AllMarket ",   "Original ",    "ROPrice ",
            "remark ",  "RationType",  "IsSJ" ,     "itemIndex"});
            dal.Tmp_ExecuteBatch(sql, list);
            // Returns 1 once the batch call comes back, so -1 for an empty list is the only other
            // value a caller can see.
            return 1;
        }
        /// <summary>
        /// 批量插入人材机
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public virtual int InsertZc(List<BaseModel> list)
        {
            if (list == null || list.Count == 0)
            {
                Logger.Write("无构件！");
                return -1;
            }
            RationContentModel firstModel = list[0] as RationContentModel;
            // Writes only six identifying columns. It passes an empty string and the name
            // RCMaterialLxlen as the helper's two extra arguments; the same empty-list rule and
            // return of 1 apply.
            string sql = RaldaZa.QD2013.Data.Common.InsertSql.Instance.CreateInsertTmpForAccessToSqlite<RationContentModel>(firstModel, new string[] { "DEID ", "DEBH ", "Code ", "ID", "CLBH ", "Name ", },"","RCMaterialLxlen");
            dal.Tmp_ExecuteBatch(sql, list);
            return 1;
        }

        /// <summary>
        /// 构造更新SQLITE数据库
        /// </summary>
        /// <param name="model"></param>
        public virtual bool Update(BaseModel baseModel)
        {
            RationContentModel model = baseModel as RationContentModel;
            // Unlike Insert's list, this one leaves out itemIndex. The row is matched through the
            // condition "ID =@ID " using the model's own parameters.
            string[] fieldNames = new string[] {
            "ID ",      "DEID ","DEBH ","Code ",  "CLBH ",  "Name ",  "Content ", "Unit ","Model ","Amount ","Percent ",
			 "RationPrice ",  "Price ",   "MarketPrice ",  "AllMarket ",  "DayClass ",  "Original ",  "HighAmountPrice",    "ROPrice ",
             "BarCode",  "clfl ","remark ", "NoUnitPrice", "MaterialPrice", "GLFPrice ",  "GLFPerc ",  "JQJJFPrice ",   "GLFAmount",
             "JQJJFAmount ",   "IntactNumber ",  "highAmount ",  "RationType",  "IsSJ" ,    "DYDY" ,      "GZDY" ,      "FLAG", "FL"};
            return InsertSql.Instance.Update<RaldaZa.QD2013.Data.Core.Standard.Model.RationContentModel>(model, fieldNames, "ID =@ID ", model.GetParameters());
        }

        /// <summary>
        /// Updates one column of one row. The column name is quoted by QuoteName, and both the
        /// value and the id are bound as parameters after ToValue. Example: Update("Name",
        /// "'A''B'", "7") sets "Name" to A'B where id equals the text 7.
        /// </summary>
        public bool Update(string fieldName, string fieldValue, string id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update RationContent6 set ");
            strSql.Append(QuoteName(fieldName) + "=@value");

            strSql.Append(" where id=@id");
            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@value", ToValue(fieldValue)),
                    new SQLiteParameter("@id", ToValue(id)),
                    };
            return dal.ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        private static string QuoteName(string name)
        {
            // Trims the name, doubles any inner double quote and wraps the result in double
            // quotes. So a"b becomes "a""b", and null becomes "", an empty identifier.
            return "\"" + (name ?? "").Trim().Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Turns SQL-literal-style text into a parameter value. Null, or the word null in any case,
        /// gives DBNull. A value wrapped in single quotes loses them and has doubled quotes
        /// collapsed, so 'O''Hara' becomes O'Hara. Anything else comes back trimmed as a string, so
        /// 12 stays the text "12".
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
            // The integer is written straight into the IN list. True means ExecuteSql reported a
            // count above zero.
            string sql = "delete from RationContent6 where ID in(" + ID + ") ;  ";
            return dal.ExecuteSql(sql) > 0;
        }

        /// <summary>
        /// 清除引用
        /// </summary>
        public bool DeleteEncumbrance()
        {
            // Removes RationType '2' rows whose sjRCBH has no matching RCBH in RerationContent6.
            const string sql = "delete from RationContent6 where RationType='2' and sjRCBH not in (select RCBH from RerationContent6)";
            return dal.ExecuteSql(sql) > 0;
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public virtual bool Delete(string IDlist)
        {
            // A null or empty list returns false without running SQL; otherwise each item becomes
            // its own bound parameter through BuildInList.
            if (string.IsNullOrEmpty(IDlist)) return false;
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            string sql = string.Format(" delete from RationContent6 where ID in ({0}) ; ", BuildInList(IDlist, parameters));
            return dal.ExecuteSql(sql, parameters.ToArray()) > 0;
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteByDEBHRange(string  DEBHRange)
        {
            if (string.IsNullOrEmpty(DEBHRange)) return false;
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // Same placeholder scheme as Delete(string), but matched against DEBH values.
            string sql = string.Format(" delete from RationContent6 where DEBH in ({0}) ; ", BuildInList(DEBHRange, parameters));
            return dal.ExecuteSql(sql, parameters.ToArray()) > 0;
        }



        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteByDEID(int deid)
        {
            // deid is an int, so the formatted SQL can only hold a number.
            string sql = string.Format(" delete from RationContent6 where DEID ={0} ; ", deid);
            return dal.ExecuteSql(sql) > 0;
        }


        /// <summary>
        /// 得到数据实体
        /// </summary>
        public virtual BaseModel GetModel(int ID)
        {
            // Selects exactly the columns DataRowToModel reads. The row is found by binding ID to
            // param, and the first row is converted if there is one; otherwise null is returned.
            string strSql = "select [ID],[DEID],[DEBH],[Code],[CLBH],[Name],[Content],[Unit],[Model],[Amount],[Percent],[RationPrice],[Price],[MarketPrice],[AllMarket], " +
                            " [DayClass],[Original],[HighAmountPrice],[ROPrice],[BarCode],[clfl],remark, " +
                            " NoUnitPrice,MaterialPrice,GLFPrice,GLFPerc,GLFAmount,JQJJFPrice,JQJJFAmount,IntactNumber,highAmount,RationType,IsSJ, " +
                            " DYDY,GZDY,FLAG,FL,itemIndex from RationContent6 where ID=@param";
            SQLiteParameter param = new SQLiteParameter();
            param.ParameterName = "param";
            param.Value = ID;
            DataSet ds = dal.Query(strSql, param);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 得到数据实体
        /// </summary>
        public virtual BaseModel GetModelNew(int ID)
        {
            // Column set for DataRowToModelNew, which adds Sort, CalBase, FeeDesc and ObjectID;
            // returns null when no row has that ID.
            string strSql = "select [ID],[DEID],[DEBH],[Code],[CLBH],[Name],[Content],GLFPrice,GLFPerc,GLFAmount,JQJJFPrice,JQJJFAmount,[Sort],[CalBase]," +
                            "FeeDesc,ObjectID,[Unit],[Model],[Amount],[Percent],[RationPrice],[Price],[MarketPrice],[AllMarket], " +
                            " [DayClass],[Original],[HighAmountPrice],[ROPrice],[BarCode],[clfl],remark, " +
                            " NoUnitPrice,MaterialPrice,IntactNumber,highAmount,RationType,IsSJ, " +
                            " DYDY,GZDY,FLAG,FL,itemIndex from RationContent6 where ID=@param";
            SQLiteParameter param = new SQLiteParameter();
            param.ParameterName = "param";
            param.Value = ID;
            DataSet ds = dal.Query(strSql, param);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModelNew(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 得到数据实体
        /// </summary>
        public virtual BaseModel GetModel(string clbh,string deid)
        {
            // A null or empty code returns null at once, without a query.
            if (string.IsNullOrEmpty(clbh)) return null;
            // The clbh value is compared with the Code column, deid is bound as a string, and
            // limit 0,1 keeps only the first match. Because select * is used, every column
            // DataRowToModel reads must exist in the table.
            string strSql = "select * from RationContent6 where Code=@Code and DEID=@DEID limit 0,1";
            SQLiteParameter SQLiteParam = new SQLiteParameter();
            SQLiteParam.ParameterName = "Code";
            SQLiteParam.Value = clbh;
            SQLiteParameter SQLiteParam1 = new SQLiteParameter();
            SQLiteParam1.ParameterName = "DEID";
            SQLiteParam1.Value = deid;
            DataSet ds = dal.Query(strSql,SQLiteParam,SQLiteParam1);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BaseModel DataRowToModel(DataRow row)
        {
            // DataRow indexers return DBNull for empty cells, and DBNull converts to "". The != ""
            // checks therefore keep empty numeric cells away from decimal.Parse, while empty text
            // cells become "". decimal.Parse uses the current culture, and any column absent from
            // the row throws except BarCode, which is checked first.
            RationContentModel model = new RaldaZa.QD2013.Data.Core.Standard.Model.RationContentModel();
            if (row != null)
            {
                if (row["ID"] != null && row["ID"].ToString() != "")
                {
                    model.ID = row["ID"].ToString();
                }
                if (row["DEID"] != null && row["DEID"].ToString() != "")
                {
                    model.DEID = int.Parse(row["DEID"].ToString());
                }
                if (row["DEBH"] != null)
                {
                    model.DEBH = row["DEBH"].ToString();
                }
                if (row["Code"] != null)
                {
                    model.Code = row["Code"].ToString();
                }
                if (row["CLBH"] != null)
                {
                    model.CLBH = row["CLBH"].ToString();
                }
                if (row["Name"] != null)
                {
                    model.Name = row["Name"].ToString();
                }
                if (row["Content"] != null)
                {
                    model.Content = row["Content"].ToString();
                }
                else
                {
                    model.Content = "";
                }
                if (row["Unit"] != null)
                {
                    model.Unit = row["Unit"].ToString();
                }
                if (row["Model"] != null)
                {
                    model.Model = row["Model"].ToString();
                }
                if (row["Amount"] != null && row["Amount"].ToString() != "")
                {
                    model.Amount = decimal.Parse(row["Amount"].ToString());
                }
                if (row["Percent"] != null && row["Percent"].ToString() != "")
                {
                    model.Percent = decimal.Parse(row["Percent"].ToString());
                }
                if (row["RationPrice"] != null && row["RationPrice"].ToString() != "")
                {
                    model.RationPrice = decimal.Parse(row["RationPrice"].ToString());
                }
                if (row["Price"] != null && row["Price"].ToString() != "")
                {
                    model.Price = decimal.Parse(row["Price"].ToString());
                }
                if (row["MarketPrice"] != null && row["MarketPrice"].ToString() != "")
                {
                    model.MarketPrice = decimal.Parse(row["MarketPrice"].ToString());
                }
                if (row["AllMarket"] != null && row["AllMarket"].ToString() != "")
                {
                    model.AllMarket = decimal.Parse(row["AllMarket"].ToString());
                }
                if (row["HighAmountPrice"] != null && row["HighAmountPrice"].ToString() != "")
                {
                    model.highAmountPrice = decimal.Parse(row["HighAmountPrice"].ToString());
                }
                if (row["DayClass"] != null)
                {
                    model.DayClass = row["DayClass"].ToString();
                }
                if (row["ROPrice"] != null && row["ROPrice"].ToString() != "")
                {
                    model.ROPrice = decimal.Parse(row["ROPrice"].ToString());
                }
                if (row["Original"] != null)
                {
                    model.Original = row["Original"].ToString();
                }
                if (HasColumn(row, "BarCode"))
                {
                    if (row["BarCode"] != null)
                    {
                        model.BarCode = row["BarCode"].ToString();
                    }
                }
                if (row["clfl"] != null)
                {
                    model.clfl = row["clfl"].ToString();
                }
                if (row["remark"] != null)
                {
                    model.remark = row["remark"].ToString();
                }
                if (row["RationType"] != null)
                {
                    model.RationType = row["RationType"].ToString();
                }
                // DataTable column lookup falls back to a case-insensitive match, so IsSj and IsSJ
                // reach the same column. Enum.TryParse stores default(IsSjClass) when parsing
                // fails, and a numeric string parses to its number even if that names no member.
                IsSjClass sj = IsSjClass.No;
                if (row["IsSj"] != null)
                {
                    Enum.TryParse<IsSjClass>(row["IsSJ"].ToString(), false, out sj);
                }
                model.IsSj = sj;
                bool _DYDY = false;
                // Only "1", or "true" in any letter case, sets the flag; "0", "yes" and an empty
                // cell all leave it false. GZDY below follows the same rule.
                if (row["DYDY"] != null && row["DYDY"].ToString() != "")
                {
                    if ((row["DYDY"].ToString() == "1") || (row["DYDY"].ToString().ToLower() == "true"))
                    {
                        _DYDY = true;
                    }
                }
                model.DYDY = _DYDY;
                bool _GZDY = false;
                if (row["GZDY"] != null && row["GZDY"].ToString() != "")
                {
                    if ((row["GZDY"].ToString() == "1") || (row["GZDY"].ToString().ToLower() == "true"))
                    {
                        _GZDY = true;
                    }
                }
                model.GZDY = _GZDY;
                // Reads the itemIndex column case-insensitively and converts it through the ToInt
                // extension; unlike the other fields, there is no presence check here.
                model.ItemIndex = row["ItemIndex"].ToString().ToInt();
                return model;
            }
            // A null row yields null rather than an empty model.
            return null;
        }
        /// <summary>
        /// 是否存在该字段
        /// </summary>
        /// <param name="row"></param>
        /// <param name="colName"></param>
        /// <returns></returns>
        private bool HasColumn(DataRow row, string colName)
        {
            // Used for BarCode so that rows from queries without that column still convert instead
            // of throwing.
            return row.Table.Columns.Contains(colName);
        }
        /// <summary>
        /// Maps the wider column set selected by GetModelNew into a RationContentModelNew. The GLF
        /// and JQJJF fee fields, Sort, CalBase, FeeDesc and ObjectID are read without an
        /// empty-string check and converted through ToDecimal and ToInt. The remaining fields
        /// follow the same rules as DataRowToModel.
        /// </summary>
        public virtual BaseModel DataRowToModelNew(DataRow row)
        {
            RationContentModelNew model = new RaldaZa.QD2013.Data.Core.Standard.Model.RationContentModelNew();
            if (row != null)
            {
                if (row["ID"] != null && row["ID"].ToString() != "")
                {
                    model.ID = row["ID"].ToString();
                }
                if (row["DEID"] != null && row["DEID"].ToString() != "")
                {
                    model.DEID = int.Parse(row["DEID"].ToString());
                }
                if (row["DEBH"] != null)
                {
                    model.DEBH = row["DEBH"].ToString();
                }
                if (row["Code"] != null)
                {
                    model.Code = row["Code"].ToString();
                }
                if (row["CLBH"] != null)
                {
                    model.CLBH = row["CLBH"].ToString();
                }
                if (row["Name"] != null)
                {
                    model.Name = row["Name"].ToString();
                }
                if (row["Content"] != null)
                {
                    model.Content = row["Content"].ToString();
                }
                else
                {
                    model.Content = "";
                }
                if (row["GLFPrice"] != null)
                {
                    model.GLFPrice = row["GLFPrice"].ToString().ToDecimal();
                }
                if (row["GLFPerc"] != null)
                {
                    model.GLFPerc = row["GLFPerc"].ToString().ToDecimal();
                }
                if (row["GLFAmount"] != null)
                {
                    model.GLFAmount = row["GLFAmount"].ToString().ToDecimal();
                }
                if (row["JQJJFPrice"] != null)
                {
                    model.JQJJFPrice = row["JQJJFPrice"].ToString().ToDecimal();
                }
                if (row["JQJJFAmount"] != null)
                {
                    model.JQJJFAmount = row["JQJJFAmount"].ToString().ToDecimal();
                }
                if (row["Sort"] != null)
                {
                    model.Sort = row["Sort"].ToString();
                }
                if (row["CalBase"] != null)
                {
                    model.CalBase = row["CalBase"].ToString();
                }
                if (row["FeeDesc"] != null)
                {
                    model.FeeDesc = row["FeeDesc"].ToString();
                }
                if (row["ObjectID"] != null)
                {
                    model.ObjectID = row["ObjectID"].ToString().ToInt();
                }
                if (row["Unit"] != null)
                {
                    model.Unit = row["Unit"].ToString();
                }
                if (row["Model"] != null)
                {
                    model.Model = row["Model"].ToString();
                }
                if (row["Amount"] != null && row["Amount"].ToString() != "")
                {
                    model.Amount = decimal.Parse(row["Amount"].ToString());
                }
                if (row["Percent"] != null && row["Percent"].ToString() != "")
                {
                    model.Percent = decimal.Parse(row["Percent"].ToString());
                }
                if (row["RationPrice"] != null && row["RationPrice"].ToString() != "")
                {
                    model.RationPrice = decimal.Parse(row["RationPrice"].ToString());
                }
                if (row["Price"] != null && row["Price"].ToString() != "")
                {
                    model.Price = decimal.Parse(row["Price"].ToString());
                }
                if (row["MarketPrice"] != null && row["MarketPrice"].ToString() != "")
                {
                    model.MarketPrice = decimal.Parse(row["MarketPrice"].ToString());
                }
                if (row["AllMarket"] != null && row["AllMarket"].ToString() != "")
                {
                    model.AllMarket = decimal.Parse(row["AllMarket"].ToString());
                }
                if (row["HighAmountPrice"] != null && row["HighAmountPrice"].ToString() != "")
                {
                    model.highAmountPrice = decimal.Parse(row["HighAmountPrice"].ToString());
                }
                if (row["DayClass"] != null)
                {
                    model.DayClass = row["DayClass"].ToString();
                }
                if (row["ROPrice"] != null && row["ROPrice"].ToString() != "")
                {
                    model.ROPrice = decimal.Parse(row["ROPrice"].ToString());
                }
                if (row["Original"] != null)
                {
                    model.Original = row["Original"].ToString();
                }
                if (HasColumn(row, "BarCode"))
                {
                    if (row["BarCode"] != null)
                    {
                        model.BarCode = row["BarCode"].ToString();
                    }
                }
                if (row["clfl"] != null)
                {
                    model.clfl = row["clfl"].ToString();
                }
                if (row["remark"] != null)
                {
                    model.remark = row["remark"].ToString();
                }
                if (row["RationType"] != null)
                {
                    model.RationType = row["RationType"].ToString();
                }
                IsSjClass sj = IsSjClass.No;
                if (row["IsSj"] != null)
                {
                    Enum.TryParse<IsSjClass>(row["IsSJ"].ToString(), false, out sj);
                }
                model.IsSj = sj;
                bool _DYDY = false;
                if (row["DYDY"] != null && row["DYDY"].ToString() != "")
                {
                    if ((row["DYDY"].ToString() == "1") || (row["DYDY"].ToString().ToLower() == "true"))
                    {
                        _DYDY = true;
                    }
                }
                model.DYDY = _DYDY;
                bool _GZDY = false;
                if (row["GZDY"] != null && row["GZDY"].ToString() != "")
                {
                    if ((row["GZDY"].ToString() == "1") || (row["GZDY"].ToString().ToLower() == "true"))
                    {
                        _GZDY = true;
                    }
                }
                model.GZDY = _GZDY;
                model.ItemIndex = row["ItemIndex"].ToString().ToInt();
                return model;
            }
            return null;
        }

        /// <summary>
        /// Converts a repair_feiyZC row, whose column names differ, into a RationContentModel.
        /// auto_id becomes ID, waiwng_key_id becomes DEID, bianma becomes Code, WaiWNG_RCJ_KYE_ID
        /// becomes CLBH, danW becomes Unit and Foot becomes ItemIndex. There is no null-row check,
        /// and waiwng_key_id must hold an integer or int.Parse throws.
        /// </summary>
        public virtual BaseModel DataZcRowToModel(DataRow row)
        {
            RationContentModel model = new RaldaZa.QD2013.Data.Core.Standard.Model.RationContentModel();

            model.ID = row["auto_id"].ToString();
            model.DEID = int.Parse(row["waiwng_key_id"].ToString());
            model.DEBH = row["DEBH"].ToString();
            model.Code = row["bianma"].ToString();
            model.Name = row["name"].ToString();
            model.CLBH = row["WaiWNG_RCJ_KYE_ID"].ToString();
            model.Unit = row["danW"].ToString();
            // An empty shul sets Amount explicitly to 0.
            if (row["shul"] != null && row["shul"].ToString() != "")
            {
                model.Amount = decimal.Parse(row["shul"].ToString());
            }
            else
            {
                model.Amount = 0;
            }
            // danj_01 fills both RationPrice and Price, and danj_02 fills MarketPrice; geiJC and
            // GEJCJe feed HighAmount and highAmountPrice.
            if (row["danj_01"] != null && row["danj_01"].ToString() != "")
            {
                model.RationPrice = decimal.Parse(row["danj_01"].ToString());
            }
            if (row["danj_01"] != null && row["danj_01"].ToString() != "")
            {
                model.Price = decimal.Parse(row["danj_01"].ToString());
            }
            if (row["danj_02"] != null && row["danj_02"].ToString() != "")
            {
                model.MarketPrice = decimal.Parse(row["danj_02"].ToString());
            }
            if (row["fuHeJ"] != null && row["fuHeJ"].ToString() != "")
            {
                model.AllMarket = decimal.Parse(row["fuHeJ"].ToString());
            }
            if (row["geiJC"] != null && row["geiJC"].ToString() != "")
            {
                model.HighAmount = decimal.Parse(row["geiJC"].ToString());
            }
            if (row["GEJCJe"] != null && row["GEJCJe"].ToString() != "")
            {
                model.highAmountPrice = decimal.Parse(row["GEJCJe"].ToString());
            }
            if (row["APlusB"] != null)
            {
                model.Original = row["APlusB"].ToString();
            }
            if (row["SumAPlusB"] != null && row["SumAPlusB"].ToString() != "")
            {
                model.ROPrice = decimal.Parse(row["SumAPlusB"].ToString());
            }
            if (row["remark"] != null)
            {
                model.remark = row["remark"].ToString();
            }
            if (row["Foot"] != null)
            {
                model.ItemIndex = row["Foot"].ToString().ToInt();
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // HighAmountPrice is selected as an alias of RationPrice, so models built from this
            // list carry RationPrice as their highAmountPrice.
            strSql.Append("select ID,DEID,DEBH,Code,CLBH,Name,Content,Unit,Model,Amount,Percent,RationPrice,Price,MarketPrice,AllMarket,RationPrice as HighAmountPrice,DayClass,Original,ROPrice,BarCode,clfl,remark,NoUnitPrice,MaterialPrice,GLFPrice,GLFPerc,GLFAmount,JQJJFPrice,JQJJFAmount,IntactNumber,highAmount,RationType,IsSJ,DYDY,GZDY,FLAG,FL,itemIndex ");
            strSql.Append(" FROM RationContent6 ");
            // strWhere must not be null. It is appended after "where 1=1", so it has to start with
            // a connector: " and DEID=5" gives "where 1=1 and DEID=5", while a bare "DEID=5" gives
            // "where 1=1DEID=5".
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where 1=1" + strWhere);
            }
            return dal.Query(strSql.ToString());
        }
        /// <summary>
        /// 得到数据库路径
        /// </summary>
        /// <returns></returns>
        private DBInfo GetDbInfo()
        {
            // Reads one fixed row by ID and treats its Content as a comma-separated run of JSON
            // objects.
            DataTable table = GetList(" and ID="+2284).Tables[0];
            if (table.Rows.Count == 0) { System.Windows.Forms.MessageBox.Show("DLL没有找到账户信息（路径、密码），请检查!!!"); return null; }
            string temp = table.Rows[0]["Content"].ToString();
            // Wrapping the run in {"list":[...]} turns it into one JSON array that JsonHelper can
            // parse. For example, {"a":1},{"b":2} becomes {"list":[{"a":1},{"b":2}]}.
            temp = "{\"list\":[" + temp + "]}";
            ExpC e = JsonHelper.GetDynamicObject(temp);
            e.Load();
            List<ExpC> sonlist = (List<ExpC>)e["list"];
            // Takes the first entry whose code equals the fixed value. It returns null if none
            // matches; otherwise it builds a DBInfo from that entry's path and pwd.
            var t = sonlist.Where(o => o["code"].Value == "20350318").FirstOrDefault();
            if (t == null) return null;
            return new DBInfo
            {
                path = t["path"].Value.ToString(),
                pwd = t["pwd"].Value.ToString(),
            };

        }


        /// <summary>
        /// 获得材料单位
        /// </summary>
        /// <returns></returns>
        private string GetMaterialDB()
        {
            // Returns "" when there is no DBInfo or its file does not exist, the same value as an
            // empty result.
            if (_dbInfo == null) return "";
            if (!System.IO.File.Exists(_dbInfo.path))
            {
                return "";
            }
            // Opens a separate SQLite connection to the file named in _dbInfo, using its password,
            // instead of this object's own database.
            var conn = SQLiteExtend.GetConnection(_dbInfo.path, _dbInfo.pwd);

            var list = conn.GetList<MaterialLeiXin>("select DiJiLx+Mc as Name,* from MaterialLeiXin");
            // Returns the DanWei of the first row, because the loop returns on its first pass; an
            // empty table falls through to "".
            foreach (var item in list)
            {
                return item.DanWei;
            }
            return "";
        }



        /// <summary>
        /// Applies the same two checks as GetMaterialDB but returns the path itself.
        /// </summary>
        private string GetMaterialDBPath()
        {
            if (_dbInfo == null) return "";
            if (!System.IO.File.Exists(_dbInfo.path))
            {
                return "";
            }
            return _dbInfo.path;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual IDataReader GetFullRationContent(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from RationContent6 ");
            if (strWhere.Trim() != "")
            {
                // Unlike GetList, the filter follows a plain "where", so it must be a complete
                // condition with no leading "and". The open reader is handed to the caller to
                // dispose.
                strSql.Append(" where " + strWhere);
            }
            return dal.ExecuteReader(strSql.ToString());
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual IDataReader GetReader(string strWhere)
        {
            // Same bare-condition filter, reading only ID, DEID, DEBH and Code.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,DEID,DEBH,Code");
            strSql.Append(" FROM RationContent6 ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return dal.ExecuteReader(strSql.ToString());
        }

        public DataSet GetListWithoutClb(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Leaves out ID and the fee, index and price-detail columns. The filter is a bare
            // condition, as in GetFullRationContent.
            strSql.Append("select DEID,DEBH, Code, CLBH, Name, Content, Unit, Model, Amount, Percent, RationPrice, Price, MarketPrice, AllMarket,remark,RationType,IsSJ,DYDY, ");
            strSql.Append(" GZDY, FLAG, FL  FROM RationContent6 ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return dal.Query(strSql.ToString());
        }

        /// <summary>
        /// 更新单价
        /// </summary>
        /// <returns></returns>
        public bool UpdatePrice()
        {
            // Sets Price to RationPrice on every row whose DEBH differs from that of the row with
            // the fixed CLBH and code. If no such row exists, the subquery yields NULL, DEBH<>NULL
            // is never true, and nothing changes.
            string sql = "update RationContent6 set Price=RationPrice  where DEBH<>(select DEBH from RationContent6  where  CLBH='00002' and code='00000176' ) ";
            return dal.ExecuteSql(sql) > 0;
        }

        public int GetMaxField( string FieldName, string strWhere)
        {

            // Takes a bare condition. FieldName is placed into the SQL as written, not quoted.
            if (strWhere.Trim() != "")
            {
                strWhere = " where " + strWhere;
            }
            string strSql = "select max(" + FieldName + ")" + " as FieldName  from RationContent6 " + strWhere;
            object obj = dal.GetSingle(strSql);
            // A null result gives 0; any other value must parse as an int.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return int.Parse(obj.ToString());
            }
        }
        #endregion
        /// <summary>
        /// 得到最大id
        /// </summary>
        /// <returns></returns>
        public int GetMaxIdx()
        {
            // Orders auto_id by length first so that text IDs sort numerically: "10" comes before
            // "9" because it is longer. The first value is parsed, and an empty table gives 0.
            DataTable dt = dal.Query("select auto_id from repair_feiyZC order by length(auto_id) desc,auto_id desc limit 0,1").Tables[0];
            if (dt.Rows.Count > 0)
            {
                return int.Parse(dt.Rows[0][0].ToString());
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Builds the same kind of INSERT text as InsertNew but returns it instead of executing it;
        /// the model is read as a RationContentModelNew.
        /// </summary>
        public virtual string GenergalInsertSql(BaseModel baseModel)
        {
            RationContentModelNew model = baseModel as RationContentModelNew;
            string sql = RaldaZa.QD2013.Data.Common.InsertSql.Instance.CreateInsertStringBaseOnAssignedmodel(model, new string[] {
            "ID ",      "DEID ","DEBH ","Code ",  "CLBH ",  "Name ","GLFPrice ",  "GLFPerc ",  "GLFAmount ",  "JQJJFPrice ",  "JQJJFAmount ",   "Sort ",  "CalBase ",  "FeeDesc ",  "ObjectID ",
            "Content ", "Unit ","Model ","Amount ","Percent ",
			 "RationPrice ",  "Price ",   "MarketPrice ",  "AllMarket ",  "DayClass ",  "Original ",  "HighAmountPrice",    "ROPrice ",
             "BarCode",  "clfl ","remark ", "NoUnitPrice", "MaterialPrice",  "IntactNumber ",  "highAmount ", "RationType",  "IsSJ" ,    "DYDY" ,      "GZDY" ,      "FLAG", "FL","itemIndex"
            });
            return sql;

        }

        /// <summary>
        /// 获得主材数据列表
        /// </summary>
        public virtual DataSet GetZcList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Reads every column of repair_feiyZC; the filter is a bare condition after "where".
            strSql.Append("select * FROM repair_feiyZC ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return dal.Query(strSql.ToString());
        }

        /// <summary>
        /// 批量删除主材数据
        /// </summary>
        public virtual bool DeleteZc(string idlist)
        {
            // Uses the same placeholder scheme as BuildInList, but with @id names matched against
            // auto_id. A null or empty list returns false.
            if (string.IsNullOrEmpty(idlist)) return false;
            List<string> names = new List<string>();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            foreach (string id in idlist.Split(','))
            {
                string name = "@id" + parameters.Count;
                names.Add(name);
                parameters.Add(new SQLiteParameter(name, id.Trim().Trim('\'')));
            }
            string sql = string.Format(" delete from repair_feiyZC where auto_id in ({0}) ; ", string.Join(",", names));
            return dal.ExecuteSql(sql, parameters.ToArray()) > 0;
        }

        /// <summary>
        /// 更新一条主材数据
        /// </summary>
        public virtual bool UpdateZc(BaseModel baseModel)
        {
            RationContentModel model = baseModel as RationContentModel;
            // Anything other than a RationContentModel returns false without running SQL.
            if (model == null) return false;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update repair_feiyZC set ");
            // Reverses DataZcRowToModel's mapping for Code, Name, CLBH, Unit, Amount, RationPrice,
            // MarketPrice, AllMarket and remark; other columns are not written. The row is matched
            // by model.ID as auto_id.
            strSql.Append("bianma=@bianma,name=@name,WaiWNG_RCJ_KYE_ID=@clbh,danW=@danW,shul=@shul,danj_01=@danj_01,danj_02=@danj_02,fuHeJ=@fuHeJ,remark=@remark ");
            strSql.Append(" where auto_id=@auto_id ");
            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@bianma",model.Code),
                    new SQLiteParameter("@name",model.Name),
                    new SQLiteParameter("@clbh",model.CLBH),
                    new SQLiteParameter("@danW",model.Unit),
                    new SQLiteParameter("@shul",model.Amount),
                    new SQLiteParameter("@danj_01",model.RationPrice),
                    new SQLiteParameter("@danj_02",model.MarketPrice),
                    new SQLiteParameter("@fuHeJ",model.AllMarket),
                    new SQLiteParameter("@remark",model.remark),
                    new SQLiteParameter("@auto_id",model.ID),
                    };
            return dal.ExecuteSql(strSql.ToString(), parameters) > 0;
        }
    }
}
