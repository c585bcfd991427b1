/*
 * Reads and writes rows of the SQLite table ListingWorkContents, each linking a work content entry
 * to a listing through ListingID, with an order value in idx. It uses the query helpers of
 * BaseSqliteDbDal. The constructor picks the database path, and inserts number rows from max(ID)
 * plus one through GetMaxField. Reads go through DataRowToModel, and deletions by ID list bind
 * each ID as a parameter through BuildInParameters. Delete, GetModel and the existence checks use
 * the row's own ID as the work content ID.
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
    /// 清单工作内容相关表 SqliteDbHelper.cs 数据访问类
    /// </summary>
    public partial class ListingWorkContents : BaseSqliteDbDal, RaldaZa.QD2013.Data.Core.Listing.Interface.IListingWorkContents
    {
        #region 初始化

        #region 构造函数 无需new 直接访问使用
        /// <summary>
        /// 默认构造函数 参数为路径
        /// </summary>
        public ListingWorkContents(string path, string pwd)
        {
            base.pwd = pwd;
            // 'DBpath' is a marker value: any other path is used directly, while the marker takes
            // the file path from ConfigXmlUtil.SQLiteFilePath.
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
            string strsql = "select max(ID) from ListingWorkContents";
            object obj = GetSingle(strsql);
            if (obj == null)
            {
                // A null result from GetSingle becomes 0.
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
            string strsql = "select max(idx) from ListingWorkContents where ListingID=@ListingID";

            SQLiteParameter[] parameters = {
                        new SQLiteParameter("@ListingID",   DbType.String,   50)
                                            };
            parameters[0].Value = listingID;

            DataSet ds = ExecSqlReturnDataSet(strsql, parameters);
            // max over no matching rows still yields one row holding DBNull.Value, which is
            // reported as 0.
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

        #endregion

        #region 增加一条数据 int Insert(Model.ListingWorkContents model)
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(Model.ListingWorkContents model)
        {
            const string strcolumn = "(ID, Number, ListingID, WorkType, idx)";//0 1 2 3 4
            string strsql = "insert into ListingWorkContents" + strcolumn + @"
					values (@ID, @Number, @ListingID, @WorkType, @idx)";

            int teshumax = GetMaxField("ID");
            // The new ID, max(ID) plus one, is written onto the caller's model; for example, max 9
            // gives 10.
            model.ID = teshumax + 1;

            SQLiteParameter[] parameters = GenergalInsertParameters(model);

            return ExecuteSql(strsql, parameters);
        }
        #endregion

        #region 批量插入 bool Insert(List<Model.ListingWorkContents> list)
        /// <summary>
        /// 批量插入 
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool Insert(List<Model.ListingWorkContents> list)
        {
            const string strcolumn = "(ID, Number, ListingID, WorkType, idx)";//0 1 2 3 4
            string strsql = "insert into ListingWorkContents" + strcolumn + @"
					values (@ID, @Number, @ListingID, @WorkType, @idx)";

            // max(ID) is read once and each model then takes the next number in list order.
            // Per-row results are not checked, so true comes back for any list, an empty one
            // included.
            int teshumax = GetMaxField("ID");

            foreach (var model in list)
            {
                model.ID = teshumax + 1;
                teshumax = teshumax + 1;

                SQLiteParameter[] parameters = GenergalInsertParameters(model);

                ExecuteSql(strsql, parameters);
            }

            return true;
        }
        #endregion

        #region 更改一行数据
        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public bool Update(List<Model.ListingWorkContents> models)
        {
            // Calls the single-model Update below once per model and always returns true.
            foreach (var model in models)
            {
                this.Update(model);
            }
            return true;
        }

        /// <summary>
        /// 更改一行数据
        /// </summary>
        public bool Update(Model.ListingWorkContents model)
        {
            return true;
        }
        #endregion

        #region 删除数据 bool Delete/DeleteList(string listingID,string worktypeID)

        /// <summary>
        /// 根据ListingiD WorkContentsID 删除
        /// </summary>
        /// <param name="listingID"></param>
        /// <param name="workContentsID"></param>
        /// <returns></returns>
        public bool Delete(string listingID, string workContentsID)
        {
            // workContentsID is compared with the row's own ID column, so it must be the ID given
            // at insert time.
            string strsql = "delete from ListingWorkContents where ListingID=@ListingID and ID=@workContentsID";
            //准备参数
            SQLiteParameter[] parameters = {
                        new SQLiteParameter("@ListingID",   DbType.String,   50),
                        new SQLiteParameter("@workContentsID",   DbType.String,   50)
                                            };
            parameters[0].Value = listingID;
            parameters[1].Value = workContentsID;
            // False when no row matched both values.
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
            // Convert.ToInt32 needs integer text for listingID; null becomes 0 and non-numeric
            // text throws.
            listingParam.Value = Convert.ToInt32(listingID);
            paramList.Add(listingParam);
            // Each ID in IDlist is bound as @wid0, @wid1 and so on inside 'id in (...)', with
            // spaces and single quotes trimmed from each token.
            string strsql = "delete from ListingWorkContents where listingid=@listingID and id in (" + BuildInParameters(IDlist, "@wid", paramList) + ")";
            return ExecuteSql(strsql, paramList.ToArray()) > 0;
        }

        /// <summary>
        /// 根据清单ID批量删除
        /// </summary>
        /// <returns></returns>
        public bool DeleteListByListingId(string qdbhs)
        {
            var paramList = new List<SQLiteParameter>();
            // qdbhs is split on commas and bound as @lid0, @lid1 and so on; every row whose
            // listingid is one of them is deleted.
            var strsql = string.Format("delete from ListingWorkContents where listingid in ({0})", BuildInParameters(qdbhs, "@lid", paramList));

            return ExecuteSql(strsql, paramList.ToArray()) > 0;
        }

        /// <summary>
        /// 删除 ListingWorkContents
        /// </summary>
        /// <returns></returns>
        public bool DeleteEncumbrance()
        {
            string strsql = "delete from ListingWorkContents";
            // Deletes all rows; the result is false only if the table held none.
            return ExecuteSql(strsql) > 0;
        }
        #endregion

        #region 根据编码主键获取某一行信息 Model.ListingWorkContents GetModel(string listingID,string worktypeID)
        /// <summary>
        /// 获取 Model.ListingWorkContents 实体类
        /// </summary>
        /// <param name="listingID"></param>
        /// <returns></returns>
        public Model.ListingWorkContents GetModel(string listingID, string workContentsID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID, Number, ListingID, WorkType, idx from ListingWorkContents where ListingID=@ListingID and ID=@WorkContentsID");

            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@ListingID", DbType.String,50),
                    new SQLiteParameter("@WorkContentsID",   DbType.String,50)
			};

            parameters[0].Value = listingID;
            parameters[1].Value = workContentsID;

            RaldaZa.QD2013.Data.Core.Listing.Model.ListingWorkContents model = new Model.ListingWorkContents();
            DataSet ds = ExecSqlReturnDataSet(strSql.ToString(), parameters);
            // Returns a model of the first matching row, or null when ListingID and ID match
            // nothing.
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
        public Model.ListingWorkContents DataRowToModel(DataRow row)
        {
            RaldaZa.QD2013.Data.Core.Listing.Model.ListingWorkContents model = new Model.ListingWorkContents();
            // A null row gives a model of default values. An SQL NULL reads as DBNull.Value, whose
            // text is empty, so string fields become empty and a NULL ID makes int.Parse throw.
            if (row != null)
            {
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
                if (row["WorkType"] != null)
                {
                    model.WorkType = row["WorkType"].ToString();
                }
                if (row["idx"] != null)
                {
                    // Empty idx text leaves Idx at the model's default.
                    if (row["idx"].ToString() != "")
                    {
                        model.Idx = int.Parse(row["idx"].ToString());
                    }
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
            strSql.Append("select ID, Number, ListingID, WorkType, idx ");
            strSql.Append(" FROM ListingWorkContents ");
            // A non-empty strWhere is appended after 'where' word for word; a null one throws at
            // Trim.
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
        public DataSet GetWorkContentsByListingID(string listingID, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM ListingWorkContents where listingID=@ListingID");

            if (strWhere.Trim() != "")
            {
                // strWhere is added with 'and', so it has to be a full condition, while the
                // ListingID filter itself stays bound.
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
        public DataSet GetListingWorkContentsByListingID(string listingID, string strWhere)
        {
            // Selects Content renamed worktype and Finished renamed idx; the ordering below uses
            // the table's idx column through the alias c.
            var sql = "select c.Content as worktype, c.Finished as idx"
            +" from ListingWorkContents as c where c.listingID = @ListingID";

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


        #region 是否存在
        /// <summary>
        /// 是否有清单用到该工作内容
        /// </summary>
        public bool IsExsistListingByWorkContentsID(string workContentsID)
        {
            // count(1) always yields one row, so GetSingle's value is compared as text with '0';
            // any row with this ID, under any listing, counts.
            return GetSingle("select count(1) from ListingWorkContents where ID=@ID", new SQLiteParameter("@ID", workContentsID)).ToString() != "0";
        }

        /// <summary>
        /// 清单是否已有该工作内容
        /// </summary>
        public bool IsExsistListingWorkContentsByWIDAndLID(string workContentsID, string listingID)
        {
            // True only when a row carries both this ID and this ListingID.
            return GetSingle("select count(1) from ListingWorkContents where ID=@ID and ListingID=@ListingID",
                new SQLiteParameter("@ID", workContentsID), new SQLiteParameter("@ListingID", listingID)).ToString() != "0";
        }
        #endregion

        #region 获取一列数据的最大值 int GetMaxField(string FieldName)
        /// <summary>
        /// 获取一列数据的最大值 DataSet GetMaxField()
        /// </summary>
        /// <returns></returns>
        public int GetMaxField(string FieldName)
        {
            // FieldName goes straight into the SQL text; both insert methods here pass 'ID'.
            string strsql = "select max(" + FieldName + ") from ListingWorkContents";

            object obj = GetSingle(strsql);

            if (obj == null)
            {
                return 0;
            }
            else
            {
                // A null result gives 0, so the first inserted row gets ID 1.
                return int.Parse(obj.ToString());
            }
        }
        #endregion

        #region 生成通用插入 SQL  GenergalInsertSql(Model.ListingWorkContents model)
        /// <summary>
        /// 生成通用插入 SQL
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GenergalInsertSql(Model.ListingWorkContents model)
        {
            const string strcolumn = "(ID, Number, ListingID, WorkType, idx)";//0 1 2 3 4
            // Builds a literal statement: text values are quoted after EscapeSqlValue doubles
            // single quotes, ID and Idx are written as bare numbers, and a null text value becomes
            // an empty quoted string.
            string strsql = "insert into ListingWorkContents" + strcolumn + @"
					values (" + model.ID + ",'" + EscapeSqlValue(model.Number) + "','" + EscapeSqlValue(model.ListingID) + "','" + EscapeSqlValue(model.WorkType) + "'," + model.Idx + ")";
            return strsql;
        }

        /// <summary>
        /// 生成通用插入参数
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private SQLiteParameter[] GenergalInsertParameters(Model.ListingWorkContents model)
        {
            // The names match the @ placeholders of the insert statements in this class, in the
            // same column order.
            return new[]{
                    new SQLiteParameter("@ID",model.ID),
                    new SQLiteParameter("@Number",model.Number),
                    new SQLiteParameter("@ListingID",model.ListingID),
                    new SQLiteParameter("@WorkType",model.WorkType),
                    new SQLiteParameter("@idx",model.Idx),
            };
        }

        /// <summary>
        /// 转义 SQL 字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Returns null unchanged; otherwise every single quote is doubled.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 生成 in 列表参数
        /// </summary>
        private static string BuildInParameters(string idList, string prefix, List<SQLiteParameter> parameters)
        {
            var names = new List<string>();
            // One parameter per comma-separated token, named prefix plus position. Each token is
            // trimmed of spaces and then of single quotes, and an empty list still produces one
            // parameter with an empty value.
            foreach (var id in idList.Split(','))
            {
                var name = prefix + names.Count;
                names.Add(name);
                parameters.Add(new SQLiteParameter(name, id.Trim().Trim('\'')));
            }
            // Returns the comma-joined names for an 'in (...)' clause; the values have already
            // been added to the caller's list.
            return string.Join(",", names.ToArray());
        }
        #endregion
    }
}
