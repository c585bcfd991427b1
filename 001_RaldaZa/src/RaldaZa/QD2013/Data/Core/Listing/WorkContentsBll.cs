/*
 * Wraps an IWorkContents data-access object taken from a DbContent built from the path and
 * password, and forwards calls to it. DeleteList normalises separators first, and GetModelList
 * converts the first table of a query result into Model.WorkContents objects.
 * GetWorkContentsByRationID turns a listing ID into the ListingID condition that the data layer
 * queries with.
 */
using System;
using System.Data;
using System.Data.OleDb;
using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    public class WorkContentsBll
    {
        private readonly IWorkContents dal;
        public WorkContentsBll(string path, string pwd)
        {
            // The data-access object is the context member of this DbContent, and the DbContent is
            // not kept.
            DbContent dbcontent = new DbContent(1, path, pwd, "", "");
            this.dal = dbcontent.context;
        }

        #region 基础方法

        public int GetMaxId()
        {
            return this.dal.GetMaxId();
        }
        public int Insert(Model.WorkContents model)
        {
            return dal.Insert(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.WorkContents model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(string fieldName, string fieldValue, string id)
        {
            return dal.Update(fieldName, fieldValue, id);


        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {
            return dal.Delete(ID);
        }

        /// <summary>
        /// Deletes the encumbrance.删除全部数据
        /// </summary>
        /// <returns></returns>
        public bool DeleteEncumbrance()
        {
            return dal.DeleteEncumbrance();
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist)
        {
            // Trimming and replacing turn " 8，9、10" into "8,9,10". A null IDlist throws before the
            // data layer is reached.
            IDlist = IDlist.Trim().Replace("，", ",").Replace("、", ",");
            return dal.DeleteList(IDlist);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.WorkContents GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Model.WorkContents> GetModelList(string strWhere)
        {
            // Only Tables[0] is converted, so the DataSet must hold at least one table.
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Model.WorkContents> DataTableToList(DataTable dt)
        {
            List<Model.WorkContents> modelList = new List<Model.WorkContents>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.WorkContents model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Null mappings are skipped. Other rows keep their order, and an empty table
                    // yields an empty list.
                    model = dal.DataRowToModel(dt.Rows[n]);
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
                }
            }
            return modelList;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            return GetList("");
        }
        #endregion

        #region 扩展方法

        /// <summary>
        /// Finds the or create.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns></returns>
        public bool FindOrCreate(List<Model.WorkContents> content)
        {
            return this.dal.FindOrCreate(content);
        }
        public DataSet GetWorkContentsByRationID(string listingID)
        {
            // Builds the condition text here, doubling single quotes and turning null into empty.
            // So "A'1" gives ListingID='A''1' and null gives ListingID=''.
            // WorkContents.GetWorkContentsByRationID queries with this condition alone.
            return this.dal.GetWorkContentsByRationID(listingID, "ListingID='" + (listingID ?? "").Replace("'", "''") + "'");
        }

        #endregion
    }
}
