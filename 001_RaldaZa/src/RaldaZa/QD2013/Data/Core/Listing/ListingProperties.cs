/*
 * Reads and writes rows of the SQLite table ListingProperties. Each row ties a property
 * (PropertiesID, name, value, unit) to a listing through ListingID and carries a per-listing order
 * in idx. The constructor fills the connection settings held by the BaseSqliteDbDal base class,
 * which also supplies GetSingle, ExecuteSql, ExecSqlReturnDataSet and SecondQueryDataSet. Inserts
 * number rows themselves by reading max(ID) through GetMaxField and counting up, then bind their
 * values with GenergalInsertParameters. Reads return DataSets or go through DataRowToModel, and
 * the deletes by list turn comma-separated ID text into bound parameters with BuildInParameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 清单项目特征相关表 SqliteDbHelper.cs 数据访问类
    /// </summary>
    public partial class ListingProperties : BaseSqliteDbDal, RaldaZa.QD2013.Data.Core.Listing.Interface.IListingProperties
    {
        #region 构造函数 无需new 直接访问使用
        /// <summary>
        /// 默认构造函数 参数为路径
        /// </summary>
        public ListingProperties(string path, string pwd)
        {
            base.pwd = pwd;
            // The literal path 'DBpath' is a marker: any other value is used as the database file
            // path, while the marker makes the path come from ConfigXmlUtil.SQLiteFilePath
            // instead.
            if (path != "DBpath")
            {//传入数据库地址
                DBpath = path;
            }
            else
            {//读取配置文件
                ConfigXmlUtil cxtool = new ConfigXmlUtil();
                base.DBpath = cxtool.SQLiteFilePath;
            }
        }
        #endregion

        #region 初始化获取数据库大小
        /// <summary>
        /// 得到最大ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            string strsql = "select max(ID) from ListingProperties";
            object obj = GetSingle(strsql);
            if (obj == null)
            {
                // A null result from GetSingle maps to 0, so an ID computed as this plus one
                // starts at 1.
                return 0;
            }
            else
            {
                return int.Parse(obj.ToString());
            }
        }

        /// <summary>
        /// 得到最大排序号
        /// param:listingId
        /// </summary>
        /// <returns></returns>
        public int GetMaxIdx(string listingID)
        {
            string strsql = "select max(idx) from ListingProperties where ListingID=@ListingID";

            SQLiteParameter[] parameters = {
                        new SQLiteParameter("@ListingID",   DbType.String,   50)
                                            };
            parameters[0].Value = listingID;

            DataSet ds = ExecSqlReturnDataSet(strsql, parameters);
            // max over no matching rows still returns one row whose cell is DBNull.Value, and the
            // check below maps that to 0; the row-count test covers a result with no rows at all.
            object obj = ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0] : null;

            if (obj == null || obj == DBNull.Value)
            {
                return 0;
            }
            else
            {
                return int.Parse(obj.ToString());
            }
        }
        #endregion

        #region 增加一条数据 int Insert(Model.ListingProperties model)
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(Model.ListingProperties model)
        {
            const string strcolumn = "(ID, Number, ListingID, PropertiesID, PropertiesName, PropertiesValue, Unit, idx, remark1, remark2, remark3, remark4, remark5)";//0 1 2 3 4 5 6 7 8 9 10 11 12 
            string strsql = "insert into ListingProperties" + strcolumn + @"
					values (@ID, @Number, @ListingID, @PropertiesID, @PropertiesName, @PropertiesValue, @Unit, @idx, @remark1, @remark2, @remark3, @remark4, @remark5)";

            // The new ID is max(ID) plus one and is written back onto the caller's model, so after
            // the call model.ID holds the inserted key; for example, max 41 gives 42.
            int teshumax = GetMaxField("ID");
            model.ID = teshumax + 1;

            SQLiteParameter[] parameters = GenergalInsertParameters(model);

            // The integer from ExecuteSql is returned as is; the update and delete methods in this
            // class treat the same kind of result as a count and compare it with zero.
            return ExecuteSql(strsql, parameters);
        }
        #endregion

        #region 批量插入 bool Insert(List<Model.ListingProperties> list)
        /// <summary>
        /// 批量插入 
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool Insert(List<Model.ListingProperties> list)
        {
            const string strcolumn = "(ID, Number, ListingID, PropertiesID, PropertiesName, PropertiesValue, Unit, idx, remark1, remark2, remark3, remark4, remark5)";//0 1 2 3 4 5 6 7 8 9 10 11 12 
            string strsql = "insert into ListingProperties" + strcolumn + @"
					values (@ID, @Number, @ListingID, @PropertiesID, @PropertiesName, @PropertiesValue, @Unit, @idx, @remark1, @remark2, @remark3, @remark4, @remark5)";

            // max(ID) is read once before the loop and then counted up in memory, so a list of
            // three after max 41 gets IDs 42, 43 and 44 in list order.
            int teshumax = GetMaxField("ID");

            foreach (var model in list)
            {
                model.ID = teshumax + 1;
                teshumax = teshumax + 1;

                SQLiteParameter[] parameters = GenergalInsertParameters(model);

                // Each row is a separate ExecuteSql call whose result is not inspected, so the
                // method returns true whenever no exception escapes, including for an empty list.
                ExecuteSql(strsql, parameters);
            }

            return true;
        }


        /// <summary>
        /// 批量插入 
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool InsertCustom(List<Model.ListingProperties> list)
        {
            var updateList = new List<Model.ListingProperties>();

            // Models are grouped by PropertiesName so each distinct name costs one lookup, however
            // many models share it.
            var groupList = list
              .GroupBy(n => n.PropertiesName, (key, values) => new { Key = key, Group = values })
              .ToList();
            var dt = new DataTable();
            foreach(var kv in groupList)
            {
                // The lookup runs against the whole table, not just this listing: a name that
                // exists under any listing sends its whole group to the update list.
                dt = GetPropertiesNameListByPropertyName(kv.Key);
                if (dt.Rows.Count > 0)
                {
                    updateList.AddRange(kv.Group);
                    // Except uses the default equality comparer of the model type and also drops
                    // duplicates from what remains in list.
                    list = list.Except(kv.Group).ToList();
                }

            }
            

            const string strcolumn = "(ID, Number, ListingID, PropertiesID, PropertiesName, PropertiesValue, Unit, idx, remark1, remark2, remark3, remark4, remark5)";//0 1 2 3 4 5 6 7 8 9 10 11 12 
            string strsql = "insert into ListingProperties" + strcolumn + @"
					values (@ID, @Number, @ListingID, @PropertiesID, @PropertiesName, @PropertiesValue, @Unit, @idx, @remark1, @remark2, @remark3, @remark4, @remark5)";

            // IDs are given only to the models not moved to updateList, counting up from max(ID)
            // as in Insert.
            int teshumax = GetMaxField("ID");

            foreach (var model in list)
            {
                model.ID = teshumax + 1;
                teshumax = teshumax + 1;

                SQLiteParameter[] parameters = GenergalInsertParameters(model);

                ExecuteSql(strsql, parameters);
            }

            // 存在 则进行修改
            Update(updateList);

            // The moved models were written by the batch Update just above, which matches rows on
            // ListingID and PropertiesID. A model whose name exists but whose pair has no row
            // writes nothing, and true is returned either way.
            return true;
        }




        #endregion

        #region 更改一行数据
        /// <summary>
        /// 更改一条数据
        /// </summary>
        public bool Update(Model.ListingProperties model)
        {
            StringBuilder strsql = new StringBuilder();

            // Only PropertiesValue and Unit change; the pair of ListingID and PropertiesID selects
            // the rows, and every row sharing that pair is updated.
            strsql.Append(" update ListingProperties set PropertiesValue = @PropertiesValue, Unit = @Unit where ListingID = @ListingID and PropertiesID = @PropertiesID ");

            var parameters = new[]{
                    new SQLiteParameter("@PropertiesValue",model.PropertiesValue),//清单特征值
                    new SQLiteParameter("@Unit",model.Unit),//单位
                    new SQLiteParameter("@ListingID",model.ListingID),//清单ID
                    new SQLiteParameter("@PropertiesID",model.PropertiesID),//特征ID+
            };
            // True when at least one row matched the pair.
            return ExecuteSql(strsql.ToString(), parameters) > 0;
        }


        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public bool Update(List<Model.ListingProperties> models)
        {
            // A fresh command is built for each model and each result is ignored, so true comes
            // back even if no row matched; an empty list does nothing.
            foreach (var model in models)
            {            
                StringBuilder strsql = new StringBuilder();

                strsql.Append(" update ListingProperties set PropertiesValue = @PropertiesValue, Unit = @Unit where ListingID = @ListingID and PropertiesID = @PropertiesID ");

                var parameters = new[]{
                        new SQLiteParameter("@PropertiesValue",model.PropertiesValue),//清单特征值
                        new SQLiteParameter("@Unit",model.Unit),//单位
                        new SQLiteParameter("@ListingID",model.ListingID),//清单ID
                        new SQLiteParameter("@PropertiesID",model.PropertiesID),//特征ID+
                };
                ExecuteSql(strsql.ToString(), parameters);
            }
            return true;
        }

        #endregion

        #region 删除数据 bool Delete/DeleteList(string listingID,string propertiesID)

        /// <summary>
        /// 根据ListingiD PropertiesID 删除
        /// </summary>
        /// <param name="listingID"></param>
        /// <param name="propertiesID"></param>
        /// <returns></returns>
        public bool Delete(string listingID, string propertiesID)
        {
            string strsql = "delete from ListingProperties where ListingID=@ListingID and PropertiesID=@PropertiesID";
            //准备参数
            SQLiteParameter[] parameters = {
                        new SQLiteParameter("@ListingID",   DbType.String,   50),
                        new SQLiteParameter("@PropertiesID",   DbType.String,   50)
                                            };
            parameters[0].Value = listingID;
            parameters[1].Value = propertiesID;
            // Returns false when no row carries both values, so repeating the same delete reports
            // false.
            return ExecuteSql(strsql, parameters) > 0;
        }

        /// <summary>
        /// 删除 列表
        /// </summary>
        /// <param name="IDlist"></param>
        /// <param name="listingID"></param>
        /// <returns></returns>
        public bool DeleteList(string IDlist, string listingID)
        {
            //准备参数
            var paramList = new List<SQLiteParameter>();
            var listingParam = new SQLiteParameter("@listingID", DbType.Int32);
            // listingID must be integer text: Convert.ToInt32 throws FormatException on other text
            // and turns null into 0.
            listingParam.Value = Convert.ToInt32(listingID);
            paramList.Add(listingParam);
            // Each ID in IDlist becomes its own parameter; for example, "'3', '5'" gives
            // 'propertiesID in (@pid0,@pid1)' with the values '3' and '5'.
            string strsql = "delete from ListingProperties where listingid=@listingID and propertiesID in (" + BuildInParameters(IDlist, "@pid", paramList) + ")";
            return ExecuteSql(strsql, paramList.ToArray()) > 0;
        }

        /// <summary>
        /// 根据清单ID批量删除
        /// </summary>
        /// <returns></returns>
        public bool DeleteListByListingId(string idList)
        {
            var paramList = new List<SQLiteParameter>();
            // All IDs are bound as text parameters named @lid0, @lid1 and so on, and every row
            // whose listingid is among them is removed.
            var strsql = "delete from ListingProperties where listingid in (" + BuildInParameters(idList, "@lid", paramList) + ")";


            return ExecuteSql(strsql, paramList.ToArray()) > 0;
        }


        /// <summary>
        /// 删除 ListingProperties
        /// </summary>
        /// <returns></returns>
        public bool DeleteEncumbrance()
        {
            string strsql = "delete from ListingProperties";
            // Removes every row; the result is false only when the table was already empty.
            return ExecuteSql(strsql) > 0;
        }
        #endregion

        #region 根据编码主键获取某一行信息 Model.ListingProperties GetModel(string listingID,string propertiesID)
        /// <summary>
        /// 获取 Model.ListingProperties 实体类
        /// </summary>
        /// <param name="listingID"></param>
        /// <returns></returns>
        public Model.ListingProperties GetModel(string listingID, string propertiesID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID, Number, ListingID, PropertiesID, PropertiesName, PropertiesValue, Unit, idx, remark1, remark2, remark3, remark4, remark5 from ListingProperties where ListingID=@ListingID and PropertiesID=@PropertiesID");

            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@ListingID", DbType.String,50),
                    new SQLiteParameter("@PropertiesID",   DbType.String,50)
			};

            parameters[0].Value = listingID;
            parameters[1].Value = propertiesID;

            RaldaZa.QD2013.Data.Core.Listing.Model.ListingProperties model = new Model.ListingProperties();
            DataSet ds = ExecSqlReturnDataSet(strSql.ToString(), parameters);
            // Only the first matching row becomes a model. Null comes back when the pair has no
            // row, and ListingPropertiesBll relies on that as its not-found signal.
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    return DataRowToModel(dr);
                }
            }
            else
            {
                return null;
            }

            return model;
        }
        #endregion

        #region Model.列表项目特征DataRowTo(DataRow row) DataRow TO Model
        /// <summary>
        /// DataRow TO Model
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public Model.ListingProperties DataRowToModel(DataRow row)
        {
            // Nothing is read for a null row, so the caller then gets a model holding only default
            // values.
            RaldaZa.QD2013.Data.Core.Listing.Model.ListingProperties model = new Model.ListingProperties();
            if (row != null)
            {
                // The DataRow indexer yields DBNull.Value, not null, for an SQL NULL, and DBNull's
                // text is empty. String fields therefore become empty strings, and a NULL ID makes
                // int.Parse throw. Every column named here must exist in the row's table, or the
                // indexer throws.
                if (row["ID"] != null)
                {
                    model.ID = int.Parse(row["ID"].ToString());
                }
                if (row["Number"] != null)
                {
                    model.Number = row["Number"].ToString();
                }
                if (row["ListingID"] != null)
                {
                    model.ListingID = row["ListingID"].ToString();
                }
                if (row["PropertiesID"] != null)
                {
                    model.PropertiesID = row["PropertiesID"].ToString();
                }
                if (row["PropertiesName"] != null)
                {
                    model.PropertiesName = row["PropertiesName"].ToString();
                }
                if (row["PropertiesValue"] != null)
                {
                    model.PropertiesValue = row["PropertiesValue"].ToString();
                }
                if (row["Unit"] != null)
                {
                    model.Unit = row["Unit"].ToString();
                }
                if (row["idx"] != null)
                {
                    // An empty idx is skipped, leaving whatever Idx the new model starts with.
                    if (row["idx"].ToString() != "")
                    {
                        model.Idx = int.Parse(row["idx"].ToString());
                    }
                }

                if (row["remark1"] != null)
                {
                    model.remark1 = row["remark1"].ToString();
                }
                if (row["remark2"] != null)
                {
                    model.remark2 = row["remark2"].ToString();
                }
                if (row["remark3"] != null)
                {
                    model.remark3 = row["remark3"].ToString();
                }
                if (row["remark4"] != null)
                {
                    model.remark4 = row["remark4"].ToString();
                }
                if (row["remark5"] != null)
                {
                    model.remark5 = row["remark5"].ToString();
                }
            }
            return model;
        }
        #endregion

        #region 获取list信息 DataSet GetList(string strWhere)
        /// <summary>
        /// 获取 DataSet
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID, Number, ListingID, PropertiesID, PropertiesName, PropertiesValue, Unit, idx, remark1, remark2, remark3, remark4, remark5 ");
            strSql.Append(" FROM ListingProperties ");
            // strWhere is appended after 'where' exactly as given and must not be null, since Trim
            // is called on it; an empty or blank value returns every row.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            return SecondQueryDataSet(strSql.ToString());
        }

        /// <summary>
        /// 根据清单ID 和条件查询
        /// </summary>
        /// <param name="listingID"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetPropertiesByListingID(string listingID, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM ListingProperties where listingID=@ListingID");

            // Extra conditions are joined with 'and' to the bound ListingID filter, so strWhere
            // must be a complete condition on its own.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" and " + strWhere);
            }
            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@ListingID", DbType.String,50)
            };
            parameters[0].Value = listingID;
            return ExecSqlReturnDataSet(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 根据清单ID 和条件查询
        /// </summary>
        /// <param name="listingID"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetListingPropertiesByListingID(string listingID, string strWhere)
        {
            // Columns are renamed Mc, DW and NeiRong for the caller, and rows are ordered by idx
            // so the properties keep their set order within the listing.
            var sql = "select c.propertiesName as Mc,c.unit as DW,c.propertiesValue as NeiRong,c.PropertiesID "
              + " from ListingProperties as c where c.listingID = @ListingID";

            if (strWhere.Trim() != "")
            {
                sql += " and " + strWhere;
            }

            sql += " Order By c.idx";

            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@ListingID", DbType.String,50)
            };
            parameters[0].Value = listingID;
            return ExecSqlReturnDataSet(sql, parameters);
        }
        #endregion

        #region 实体列表
        /// <summary>
        /// 按条件获取实体列表
        /// </summary>
        public List<Model.ListingProperties> GetModelList(string strWhere)
        {
            // Only the first table of the DataSet is converted.
            return DataTableToList(GetList(strWhere).Tables[0]);
        }

        /// <summary>
        /// DataTable TO List
        /// </summary>
        public List<Model.ListingProperties> DataTableToList(DataTable dt)
        {
            var modelList = new List<Model.ListingProperties>();
            // One model per row, in table order; an empty table gives an empty list, and the table
            // needs every column that DataRowToModel reads.
            foreach (DataRow row in dt.Rows)
            {
                modelList.Add(DataRowToModel(row));
            }
            return modelList;
        }

        /// <summary>
        /// 获取全部数据（按排序号）
        /// </summary>
        public DataSet GetAllList()
        {
            // Ordered by ListingID and then idx, so each listing's properties come out together in
            // their set order.
            return SecondQueryDataSet("select ID, Number, ListingID, PropertiesID, PropertiesName, PropertiesValue, Unit, idx, remark1, remark2, remark3, remark4, remark5 FROM ListingProperties order by ListingID, idx");
        }

        /// <summary>
        /// 按特征名称查询已有的特征
        /// </summary>
        public DataTable GetPropertiesNameListByPropertyName(string propertiesName)
        {
            // Returns only four columns: enough for the row-count test in InsertCustom, but not
            // enough for DataRowToModel.
            return ExecuteDataTable("select ID, ListingID, PropertiesID, PropertiesName from ListingProperties where PropertiesName=@PropertiesName",
                new SQLiteParameter("@PropertiesName", propertiesName));
        }
        #endregion

        #region 获取一列数据的最大值 int GetMaxField(string FieldName)
        /// <summary>
        /// 获取一列数据的最大值 DataSet GetMaxField()
        /// </summary>
        /// <returns></returns>
        public int GetMaxField(string FieldName)
        {
            // FieldName is placed into the SQL text, so only a column name of this table belongs
            // here; Insert, Insert(list) and InsertCustom pass 'ID'.
            string strsql = "select max(" + FieldName + ") from ListingProperties";

            object obj = GetSingle(strsql);

            if (obj == null)
            {
                return 0;
            }
            else
            {
                // A null result gives 0, so the first row inserted into an empty table gets ID 1.
                return int.Parse(obj.ToString());
            }
        }
        #endregion

        #region 生成通用插入 SQL  GenergalInsertSql(Model.ListingProperties model)
        /// <summary>
        /// 生成通用插入 SQL
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GenergalInsertSql(Model.ListingProperties model)
        {
            const string strcolumn = "(ID, Number, ListingID, PropertiesID, PropertiesName, PropertiesValue, Unit, idx, remark1, remark2, remark3, remark4, remark5)";//0 1 2 3 4 5 6 7 8 9 10 11 12 
            // Builds a literal statement rather than a parameterised one. Text values are wrapped
            // in single quotes after EscapeSqlValue doubles any embedded quotes, so a'b becomes
            // 'a''b', while ID and Idx go in as bare numbers. A null text value joins as nothing,
            // so it is stored as an empty string rather than NULL.
            string strsql = "insert into ListingProperties" + strcolumn + @"
					values (" + model.ID + ",'" + EscapeSqlValue(model.Number) + "','" + EscapeSqlValue(model.ListingID) + "','" + EscapeSqlValue(model.PropertiesID) + "','" + EscapeSqlValue(model.PropertiesName) + "','" + EscapeSqlValue(model.PropertiesValue) + "','" + EscapeSqlValue(model.Unit) + "'," + model.Idx + ",'" + EscapeSqlValue(model.remark1) + "','" + EscapeSqlValue(model.remark2) + "'" + ",'" + EscapeSqlValue(model.remark3) + "'" + ",'" + EscapeSqlValue(model.remark4) + "'" + ",'" + EscapeSqlValue(model.remark5) + "')";
            return strsql;
        }

        /// <summary>
        /// 生成通用插入参数
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private SQLiteParameter[] GenergalInsertParameters(Model.ListingProperties model)
        {
            // Each parameter name matches a placeholder in the insert statements above, one for
            // each column of the same column list.
            return new[]{
                    new SQLiteParameter("@ID",model.ID),
                    new SQLiteParameter("@Number",model.Number),
                    new SQLiteParameter("@ListingID",model.ListingID),
                    new SQLiteParameter("@PropertiesID",model.PropertiesID),
                    new SQLiteParameter("@PropertiesName",model.PropertiesName),
                    new SQLiteParameter("@PropertiesValue",model.PropertiesValue),
                    new SQLiteParameter("@Unit",model.Unit),
                    new SQLiteParameter("@idx",model.Idx),
                    new SQLiteParameter("@remark1",model.remark1),
                    new SQLiteParameter("@remark2",model.remark2),
                    new SQLiteParameter("@remark3",model.remark3),
                    new SQLiteParameter("@remark4",model.remark4),
                    new SQLiteParameter("@remark5",model.remark5),
            };
        }

        /// <summary>
        /// 转义 SQL 字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // null passes through unchanged; any other value has each single quote doubled.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 生成 in 列表参数
        /// </summary>
        private static string BuildInParameters(string idList, string prefix, List<SQLiteParameter> parameters)
        {
            var names = new List<string>();
            // Each comma-separated token becomes one parameter named prefix plus its position, so
            // the prefix '@pid' gives @pid0, @pid1 and so on. Spaces, and then single quotes, are
            // trimmed from each token. An empty idList still yields one parameter with an empty
            // value, and a null idList throws at Split.
            foreach (var id in idList.Split(','))
            {
                var name = prefix + names.Count;
                names.Add(name);
                parameters.Add(new SQLiteParameter(name, id.Trim().Trim('\'')));
            }
            // The names are joined with commas for use inside 'in ( ... )', while their values
            // have already been added to the caller's parameter list.
            return string.Join(",", names.ToArray());
        }
        #endregion
    }
}
