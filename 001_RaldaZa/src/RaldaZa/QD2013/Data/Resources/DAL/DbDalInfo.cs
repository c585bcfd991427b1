/*
 * Data access for the InfoRecord table, built on BaseSqliteDbDal, whose me member runs the
 * statements. Every statement is assembled as text: strings are wrapped in single quotes with
 * embedded quotes doubled, numbers are appended as they are, and only GetMaxId binds a parameter.
 * Insert and GenergalInsertSql share one column-building scheme that skips null properties, while
 * Update writes every column. The single-row writes report success only when exactly one row
 * changes. GetList and GetReader return just four columns, whereas GetModel reads all of them and
 * converts the row through DBInfoUtils.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core;

namespace RaldaZa.QD2013.Data.Resources.DAL
{

    /// <summary>
    /// Implements IDBInfo, the interface DBInfoBll calls, so these are the methods the business
    /// layer reaches.
    /// </summary>
    public class DbDalInfo : BaseSqliteDbDal, IDBInfo
    {
        /// <summary>
        /// Path and password are handed unchanged to the base class constructor.
        /// </summary>
        public DbDalInfo(string path, string pwd): base(path, pwd) {}
        /// <summary>
        /// 获得最大ID
        /// </summary>
        public int GetMaxId()
        {
            var strsql = new System.Text.StringBuilder();
            // The @dummy=@dummy test holds for every row once dummy is bound to 1, so it filters
            // nothing; the query returns one more than the largest ID.
            strsql.Append("select max(ID)+1 from InfoRecord where @dummy=@dummy");

            var obj = this.me.QueryScalar(strsql.ToString(), new { dummy = 1 });
            // A null scalar is taken as 'no IDs yet' and gives 1; any other result is unboxed
            // straight to int.
            return (obj == null) ? 1 : (int)obj;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(DBInfo model)
        {
            // strBuilder collects the column list and strBuilder2 the matching values. Each
            // non-null property adds to both, so names and values stay in the same order and
            // count.
            var strBuilder = new System.Text.StringBuilder();
            var strBuilder2 = new System.Text.StringBuilder();
            strBuilder.Append("insert into InfoRecord(");
            strBuilder2.Append(" values (");
            // Null properties are left out of the statement entirely, so those columns get
            // whatever the table supplies for an omitted column.
            if (model.ID != null)
            {
                strBuilder.Append("ID,");
                strBuilder2.Append("" + model.ID + ",");
            }
            if (model.FileName != null)
            {
                strBuilder.Append("FileName,");
                // Doubling each quote keeps the text inside its literal: a FileName of a'b is
                // written as 'a''b'.
                strBuilder2.Append("'" + model.FileName.Replace("'", "''") + "',");
            }
            if (model.YEAR != null)
            {
                strBuilder.Append("YEAR,");
                strBuilder2.Append("'" + model.YEAR.Replace("'", "''") + "',");
            }
            if (model.PERIOD != null)
            {
                strBuilder.Append("PERIOD,");
                // Numeric values are appended without quotes, in their default string form.
                strBuilder2.Append("" + model.PERIOD + ",");
            }
            if (model.Bz != null)
            {
                strBuilder.Append("bz,");
                strBuilder2.Append("'" + model.Bz.Replace("'", "''") + "',");
            }
            if (model.THINAREA != null)
            {
                strBuilder.Append("THINAREA,");
                strBuilder2.Append("'" + model.THINAREA.Replace("'", "''") + "',");
            }
            if (model.CONDITION != null)
            {
                strBuilder.Append("CONDITION,");
                strBuilder2.Append("'" + model.CONDITION.Replace("'", "''") + "',");
            }
            if (model.EXPLAINTO != null)
            {
                strBuilder.Append("EXPLAINTO,");
                strBuilder2.Append("'" + model.EXPLAINTO.Replace("'", "''") + "',");
            }
            if (model.CONSTITUTE != null)
            {
                strBuilder.Append("CONSTITUTE,");
                strBuilder2.Append("'" + model.CONSTITUTE.Replace("'", "''") + "',");
            }
            if (model.ENGINEERING != null)
            {
                strBuilder.Append("ENGINEERING,");
                strBuilder2.Append("'" + model.ENGINEERING.Replace("'", "''") + "',");
            }
            if (model.COMPENSATION != null)
            {
                strBuilder.Append("COMPENSATION,");
                strBuilder2.Append("'" + model.COMPENSATION.Replace("'", "''") + "',");
            }
            if (model.COMMENT != null)
            {
                strBuilder.Append("COMMENT,");
                strBuilder2.Append("'" + model.COMMENT.Replace("'", "''") + "',");
            }
            if (model.CountRecord != null)
            {
                strBuilder.Append("CountRecord,");
                strBuilder2.Append("" + model.CountRecord + ",");
            }
            if (model.CityID != null)
            {
                strBuilder.Append("CityID,");
                strBuilder2.Append("'" + model.CityID.Replace("'", "''") + "',");
            }
            if (model.ParentID != null)
            {
                strBuilder.Append("ParentID,");
                strBuilder2.Append("'" + model.ParentID.Replace("'", "''") + "',");
            }
            if (model.ReferenceBasis != null)
            {
                strBuilder.Append("ReferenceBasis,");
                strBuilder2.Append("'" + model.ReferenceBasis.Replace("'", "''") + "',");
            }
            if (model.PriceInfos != null)
            {
                strBuilder.Append("PriceInfos,");
                strBuilder2.Append("'" + model.PriceInfos.Replace("'", "''") + "',");
            }
            if (model.MatPath != null)
            {
                strBuilder.Append("MatPath,");
                strBuilder2.Append("'" + model.MatPath.Replace("'", "''") + "',");
            }
            if (model.SJcalCstr != null)
            {
                strBuilder.Append("SJcalCstr,");
                strBuilder2.Append("'" + model.SJcalCstr.Replace("'", "''") + "',");
            }
            if (model.ProjectType != null)
            {
                strBuilder.Append("ProjectType,");
                strBuilder2.Append("'" + model.ProjectType.Replace("'", "''") + "',");
            }
            if (model.UserId != null)
            {
                strBuilder.Append("UserId,");
                strBuilder2.Append("" + model.UserId + ",");
            }
            // Each builder ends with a comma after its last item; removing that character before
            // closing turns '(ID,FileName,' into '(ID,FileName)'.
            strBuilder.Remove(strBuilder.Length - 1, 1);
            strBuilder2.Remove(strBuilder2.Length - 1, 1);
            strBuilder.Append(")");
            strBuilder2.Append(")");
            // The column part and the values part are joined directly, because strBuilder2 already
            // starts with a space before values.
            var stmt = this.me.CreateStatement(strBuilder.ToString() + strBuilder2.ToString());
            try
            {
                // The statement is disposed in the finally block whether Prepare or ExecuteInsert
                // succeeds or throws, and the method returns whatever ExecuteInsert reports.
                stmt.Prepare();
                return stmt.ExecuteInsert();
            }
            finally
            {
                stmt.Dispose();
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(DBInfo model)
        {
            // Unlike Insert, every column is written on each call, so the model must carry all the
            // values the row should keep.
            var strSql = new System.Text.StringBuilder();
            strSql.Append("update InfoRecord set ");
            // A null string property still produces two quotes, so the column becomes an empty
            // string rather than NULL: a null CityID writes CityID=''.
            strSql.Append("FileName='" + model.FileName?.Replace("'", "''") + "',");
            strSql.Append("YEAR='" + model.YEAR?.Replace("'", "''") + "',");
            // Nullable numbers work the other way: a null PERIOD, CountRecord or UserId writes the
            // SQL keyword NULL.
            strSql.Append("PERIOD=" + (model.PERIOD?.ToString() ?? "NULL") + ",");
            strSql.Append("bz='" + model.Bz?.Replace("'", "''") + "',");
            strSql.Append("THINAREA='" + model.THINAREA?.Replace("'", "''") + "',");
            strSql.Append("CONDITION='" + model.CONDITION?.Replace("'", "''") + "',");
            strSql.Append("EXPLAINTO='" + model.EXPLAINTO?.Replace("'", "''") + "',");
            strSql.Append("CONSTITUTE='" + model.CONSTITUTE?.Replace("'", "''") + "',");
            strSql.Append("ENGINEERING='" + model.ENGINEERING?.Replace("'", "''") + "',");
            strSql.Append("COMPENSATION='" + model.COMPENSATION?.Replace("'", "''") + "',");
            strSql.Append("COMMENT='" + model.COMMENT?.Replace("'", "''") + "',");
            strSql.Append("CountRecord=" + (model.CountRecord?.ToString() ?? "NULL") + ",");
            strSql.Append("CityID='" + model.CityID?.Replace("'", "''") + "',");
            strSql.Append("ParentID='" + model.ParentID?.Replace("'", "''") + "',");
            strSql.Append("ReferenceBasis='" + model.ReferenceBasis?.Replace("'", "''") + "',");
            strSql.Append("PriceInfos='" + model.PriceInfos?.Replace("'", "''") + "',");
            strSql.Append("MatPath='" + model.MatPath?.Replace("'", "''") + "',");
            strSql.Append("SJcalCstr='" + model.SJcalCstr?.Replace("'", "''") + "',");
            strSql.Append("ProjectType='" + model.ProjectType?.Replace("'", "''") + "',");
            strSql.Append("UserId=" + (model.UserId?.ToString() ?? "NULL") + ",");
            // Drops the comma after UserId so that the where clause follows the last assignment
            // directly.
            strSql.Remove(strSql.Length - 1, 1);
            // The row is chosen by ID, which is appended unquoted.
            strSql.Append(" where ID=" + model.ID + "");
            // True only when exactly one row changed; a missing ID gives 0 and false.
            return this.me.Execute(strSql.ToString()) == 1;
        }

        public bool UpdateMatPath(string id, string matPath)
        {
            var strSql = new System.Text.StringBuilder();
            strSql.Append("update InfoRecord set ");
            strSql.Append("MatPath='" + matPath?.Replace("'", "''") + "'");
            // Here the ID arrives as text and is compared as a quoted literal with doubled quotes,
            // whereas Update and Delete append a number.
            strSql.Append(" where ID='" + id?.Replace("'", "''") + "'");
            return this.me.Execute(strSql.ToString()) == 1;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {
            var strSql = new System.Text.StringBuilder();
            strSql.Append("delete from InfoRecord ");
            strSql.Append(" where ID=" + ID + "");
            // Same one-row rule as Update: false when no row has that ID.
            return this.me.Execute(strSql.ToString()) == 1;
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist)
        {
            var strSql = new System.Text.StringBuilder();
            strSql.Append("delete from InfoRecord ");
            // IDlist is placed between the parentheses as given, so it must already be a
            // comma-separated list such as '3,5,8'.
            strSql.Append(" where ID in (" + IDlist + ")  ");
            var rows = this.me.Execute(strSql.ToString());
            // Unlike Delete, any positive count counts as success, so removing two of three listed
            // IDs still returns true.
            return (rows > 0);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public DBInfo GetModel(int ID)
        {
            var strSql = new System.Text.StringBuilder();
            // Selects all twenty-one columns, unlike GetList, so the row can fill a complete
            // DBInfo.
            strSql.Append("select  ID,FileName,YEAR,PERIOD,bz,THINAREA,CONDITION,EXPLAINTO,CONSTITUTE,ENGINEERING,COMPENSATION,COMMENT,CountRecord,CityID,ParentID,ReferenceBasis,PriceInfos,MatPath,SJcalCstr,ProjectType,UserId from InfoRecord ");
            strSql.Append(" where ID=" + ID + "");
            var reader = this.me.DataTable(strSql.ToString());
            // Rows[0] throws IndexOutOfRangeException when no row matches, so an unknown ID gives
            // an exception rather than null.
            return DataRowToModel(reader.Rows[0]);
        }

        /// <summary>
        /// 得到一个对象实体，带外部参数
        /// </summary>
        /// <param name="row">外部传入的DataRow参数</param>
        public DBInfo DataRowToModel(DataRow row)
        {
            // All column-to-property mapping happens in DBInfoUtils.DataRowToModel; this method
            // only forwards the row.
            return DBInfoUtils.DataRowToModel(row);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            var strSql = new System.Text.StringBuilder();
            // Only id, FileName, period and explainto are returned.
            strSql.Append("select id, FileName, period, explainto ");
            strSql.Append("from InfoRecord ");
            // strWhere must not be null, since Trim is called on it. A blank value means no
            // filter; anything else is appended after ' where ' unchanged, for example 'period=3'.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            return this.me.DataSet(strSql.ToString());
        }


        /// <summary>
        /// 获得数据读取器
        /// </summary>
        public IDataReader GetReader(string strWhere)
        {
            var strSql = new System.Text.StringBuilder();
            strSql.Append("select id, FileName, period, explainto ");
            strSql.Append("from InfoRecord ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            // The query result is loaded into a DataTable first, and the returned reader walks
            // that in-memory table rather than a live database cursor.
            return this.me.DataTable(strSql.ToString()).CreateDataReader();
        }

        /// <summary>
        /// 获取指定字段的最大值加一
        /// </summary>
        public int GetMaxField(string FieldName)
        {
            var strSql = new System.Text.StringBuilder();
            // FieldName goes into the SQL unquoted, so it must be a real column name of
            // InfoRecord.
            strSql.Append("select max(" + FieldName + ")+1 ");
            strSql.Append("FROM InfoRecord ");
            // Unlike GetMaxId, there is no fallback for a null scalar; the result is unboxed
            // directly to int.
            return (int)this.me.QueryScalar(strSql.ToString(), new {});
        }

        /// <summary>
        /// 通用插入SQL生成
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GenergalInsertSql(DBInfo model)
        {
            // Builds the same statement text as Insert, with the same null-skipping rules, but
            // returns it instead of running it. Any change to the columns in Insert needs
            // repeating here to keep the two in step.
            var strBuilder = new System.Text.StringBuilder();
            var strBuilder2 = new System.Text.StringBuilder();
            strBuilder.Append("insert into InfoRecord(");
            strBuilder2.Append(" values (");
            if (model.ID != null)
            {
                strBuilder.Append("ID,");
                strBuilder2.Append("" + model.ID + ",");
            }
            if (model.FileName != null)
            {
                strBuilder.Append("FileName,");
                strBuilder2.Append("'" + model.FileName.Replace("'", "''") + "',");
            }
            if (model.YEAR != null)
            {
                strBuilder.Append("YEAR,");
                strBuilder2.Append("'" + model.YEAR.Replace("'", "''") + "',");
            }
            if (model.PERIOD != null)
            {
                strBuilder.Append("PERIOD,");
                strBuilder2.Append("" + model.PERIOD + ",");
            }
            if (model.Bz != null)
            {
                strBuilder.Append("bz,");
                strBuilder2.Append("'" + model.Bz.Replace("'", "''") + "',");
            }
            if (model.THINAREA != null)
            {
                strBuilder.Append("THINAREA,");
                strBuilder2.Append("'" + model.THINAREA.Replace("'", "''") + "',");
            }
            if (model.CONDITION != null)
            {
                strBuilder.Append("CONDITION,");
                strBuilder2.Append("'" + model.CONDITION.Replace("'", "''") + "',");
            }
            if (model.EXPLAINTO != null)
            {
                strBuilder.Append("EXPLAINTO,");
                strBuilder2.Append("'" + model.EXPLAINTO.Replace("'", "''") + "',");
            }
            if (model.CONSTITUTE != null)
            {
                strBuilder.Append("CONSTITUTE,");
                strBuilder2.Append("'" + model.CONSTITUTE.Replace("'", "''") + "',");
            }
            if (model.ENGINEERING != null)
            {
                strBuilder.Append("ENGINEERING,");
                strBuilder2.Append("'" + model.ENGINEERING.Replace("'", "''") + "',");
            }
            if (model.COMPENSATION != null)
            {
                strBuilder.Append("COMPENSATION,");
                strBuilder2.Append("'" + model.COMPENSATION.Replace("'", "''") + "',");
            }
            if (model.COMMENT != null)
            {
                strBuilder.Append("COMMENT,");
                strBuilder2.Append("'" + model.COMMENT.Replace("'", "''") + "',");
            }
            if (model.CountRecord != null)
            {
                strBuilder.Append("CountRecord,");
                strBuilder2.Append("" + model.CountRecord + ",");
            }
            if (model.CityID != null)
            {
                strBuilder.Append("CityID,");
                strBuilder2.Append("'" + model.CityID.Replace("'", "''") + "',");
            }
            if (model.ParentID != null)
            {
                strBuilder.Append("ParentID,");
                strBuilder2.Append("'" + model.ParentID.Replace("'", "''") + "',");
            }
            if (model.ReferenceBasis != null)
            {
                strBuilder.Append("ReferenceBasis,");
                strBuilder2.Append("'" + model.ReferenceBasis.Replace("'", "''") + "',");
            }
            if (model.PriceInfos != null)
            {
                strBuilder.Append("PriceInfos,");
                strBuilder2.Append("'" + model.PriceInfos.Replace("'", "''") + "',");
            }
            if (model.MatPath != null)
            {
                strBuilder.Append("MatPath,");
                strBuilder2.Append("'" + model.MatPath.Replace("'", "''") + "',");
            }
            if (model.SJcalCstr != null)
            {
                strBuilder.Append("SJcalCstr,");
                strBuilder2.Append("'" + model.SJcalCstr.Replace("'", "''") + "',");
            }
            if (model.ProjectType != null)
            {
                strBuilder.Append("ProjectType,");
                strBuilder2.Append("'" + model.ProjectType.Replace("'", "''") + "',");
            }
            if (model.UserId != null)
            {
                strBuilder.Append("UserId,");
                strBuilder2.Append("" + model.UserId + ",");
            }

            strBuilder.Remove(strBuilder.Length - 1, 1);
            strBuilder2.Remove(strBuilder2.Length - 1, 1);
            strBuilder.Append(")");
            strBuilder2.Append(")");
            // string.Concat on the two builders calls ToString on each, giving 'insert into
            // InfoRecord(...) values (...)'.
            return string.Concat(strBuilder, strBuilder2);
        }
    }
}
