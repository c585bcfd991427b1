/*
 * Stores and queries work-content rows through the base class BaseSqliteDbDal. Its db member
 * handles single-model insert, update and get, and its helpers handle list inserts, find-or-create
 * given the EngContent column, field updates, deletes and queries. DataRowToModel converts a query
 * row into Model.WorkContents with 0 or empty-string fallbacks. GenergalInsertSql produces INSERT
 * text for one model without running it, and GetWorkContentsByRationID queries with a
 * caller-supplied condition.
 */
using System;
using System.Data;
using System.Data.OleDb;

using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// Declares no fields of its own; every method works through the base class or its db member.
    /// </summary>
    public class WorkContents : BaseSqliteDbDal, IWorkContents
    {
        #region  Construct.
        public WorkContents(string path, string pwd) : base(path, pwd) { }
        #endregion

        #region 基础方法
        /// <summary>
        /// 获取最大ID
        /// </summary>
        public int GetMaxId()
        {
            return base.GetMaxId("ID");
        }

        public int Insert(Model.WorkContents model)
        {
            return this.db.Insert(model);
        }

        public bool Insert(List<Model.WorkContents> list)
        {
            return base.InsertModelList(list);
        }

        public bool FindOrCreate(List<Model.WorkContents> list)
        {
            // EngContent is the column name handed to the base FindOrCreate for this table.
            return base.FindOrCreate(list, "EngContent");

        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.WorkContents model)
        {
            return this.db.Update(model);
        }
        public bool Update(string fieldName, string fieldValue, string id)
        {
            return base.Update(fieldName, fieldValue, id);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="ID">The ID.</param>
        /// <returns></returns>
        public bool Delete(int ID)
        {
            return base.Delete(ID);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <returns></returns>
        public bool DeleteList(string IDlist)
        {
            return base.DeleteList(IDlist);
        }

        /// <summary>
        /// Deletes the encumbrance.删除全部数据
        /// </summary>
        /// <returns></returns>
        public bool DeleteEncumbrance()
        {
            return base.DeleteAll();
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.WorkContents GetModel(int ID)
        {
            return this.db.Get<Model.WorkContents>(ID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.WorkContents DataRowToModel(DataRow row)
        {
            int I;
            Model.WorkContents model = new Model.WorkContents();
            // A null row returns the model with no field set.
            if (row != null)
            {
                // Each column read here must exist in the row's table. DBNull passes the null
                // check and becomes "", so Idx NULL gives 0 and EngContent NULL gives "", while
                // Idx "7" gives 7.
                if (row["ID"] != null && int.TryParse(row["ID"].ToString(), out I))
                {
                    model.ID = int.Parse(row["ID"].ToString());
                }
                else
                {
                    model.ID = 0;
                }
                if (row["ListingID"] != null)
                {
                    model.ListingID = row["ListingID"].ToString();
                }
                else
                {
                    model.ListingID = "";
                }
                if (row["Idx"] != null && int.TryParse(row["Idx"].ToString(), out I))
                {
                    model.Idx = int.Parse(row["Idx"].ToString());
                }
                else
                {
                    model.Idx = 0;
                }
                if (row["XH"] != null)
                {
                    model.XH = row["XH"].ToString();
                }
                else
                {
                    model.XH = "";
                }
                if (row["ListingUnit"] != null)
                {
                    model.ListingUnit = row["ListingUnit"].ToString();
                }
                else
                {
                    model.ListingUnit = "";
                }
                if (row["EngContent"] != null)
                {
                    model.EngContent = row["EngContent"].ToString();
                }
                else
                {
                    model.EngContent = "";
                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return base.GetDataSet(strWhere);
        }

        /// <summary>
        /// 获得字段最大值
        /// </summary>
        public int GetMaxField(string FieldName)
        {
            return base.GetMaxField(FieldName);
        }

        #endregion

        #region 扩展方法
        /// <summary>
        /// 生成简单Insert语句
        /// </summary>
        /// <returns></returns>
        public string GenergalInsertSql(Model.WorkContents model)
        {
            // Text fields are single-quoted with their quotes doubled, and Idx is written as a
            // bare number. A null XH is escaped to null, which String.Format renders as '', so the
            // statement still lists five values.
            string strSql = String.Format("INSERT INTO [工作内容表] ([ListingID], [Idx], [XH], [ListingUnit], [EngContent]) VALUES('{0}', {1}, '{2}', '{3}', '{4}')", EscapeSqlValue(model.ListingID), model.Idx, EscapeSqlValue(model.XH), EscapeSqlValue(model.ListingUnit), EscapeSqlValue(model.EngContent));
            return strSql;
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles single quotes, so 5'x becomes 5''x, and returns null unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 扩展：根据条件查询
        /// </summary>
        /// <param name="listingID"></param>
        /// <returns></returns>
        public DataSet GetWorkContentsByRationID(string listingID, string strWhere)
        {
            // Only strWhere reaches the query and listingID is not read here. The listing filter
            // must therefore already be in strWhere, as WorkContentsBll.GetWorkContentsByRationID
            // builds it.
            return base.GetDataSet(strWhere);
        }
        #endregion

    }
}
