/*
 * Exposes the listing and work-content link operations by forwarding to an IListingWorkContents
 * data-access object created in the constructor from the path and password. Calls pass through
 * unchanged apart from light preparation. DeleteList normalises ID separators first, GetModelList
 * converts the first table of a GetList result into model objects row by row, and the two
 * ListingID lookups supply an empty string as the data layer's second argument.
 */
using System;
using System.Data;
using System.Collections.Generic;

using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    public class ListingWorkContentsBll
    {
        /// <summary>
        /// Held through the interface, so the methods depend only on IListingWorkContents; the
        /// concrete type appears solely in the constructor.
        /// </summary>
        private readonly IListingWorkContents dal;
        public ListingWorkContentsBll(string path, string pwd)
        {
            this.dal = new ListingWorkContents(path, pwd);
        }



        public int GetMaxId()
        {
            return this.dal.GetMaxId();
        }

        public int GetMaxIdx(string listingID)
        {
            return this.dal.GetMaxIdx(listingID);
        }

        public int Insert(Model.ListingWorkContents model)
        {
            return dal.Insert(model);
        }

        public bool Insert(List<Model.ListingWorkContents> list)
        {
            return dal.Insert(list);
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.ListingWorkContents model)
        {
            return dal.Update(model);
        }


        public bool Update(List<Model.ListingWorkContents> model)
        {
            return dal.Update(model);
        }



        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <returns></returns>
        public bool Delete(string listingID, string workContentsID)
        {
            return dal.Delete(listingID, workContentsID);
        }


        /// <summary>
        /// Deletes the encumbrance.
        /// </summary>
        /// <returns></returns>
        public bool DeleteEncumbrance()
        {
            return dal.DeleteEncumbrance();
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <returns></returns>
        public bool DeleteList(string IDlist, string listingID)
        {
            // After trimming, full-width commas and enumeration commas become ASCII commas, so
            // "1，2、3" turns into "1,2,3". A null IDlist throws before the data layer is called.
            IDlist = IDlist.Trim().Replace("，", ",").Replace("、", ",");
            return dal.DeleteList(IDlist, listingID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.ListingWorkContents GetModel(string listingID, string workContentsID)
        {
            return dal.GetModel(listingID, workContentsID);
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
        public List<Model.ListingWorkContents> GetModelList(string strWhere)
        {
            // Only Tables[0] is read, so GetList must return a DataSet with at least one table.
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Model.ListingWorkContents> DataTableToList(DataTable dt)
        {
            List<Model.ListingWorkContents> modelList = new List<Model.ListingWorkContents>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.ListingWorkContents model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Rows the data layer maps to null are left out. The rest keep table order,
                    // and an empty table gives an empty list.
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
            // Passes an empty condition string through this class's GetList.
            return GetList("");
        }



        public DataSet GetWorkContentsByListingID(string listingID)
        {
            // This wrapper fixes the data layer's second argument to an empty string, so callers
            // supply only the listing ID.
            return this.dal.GetWorkContentsByListingID(listingID, "");
        }

        public bool IsExsistListingByWorkContentsID(string workContentsID)
        {
            return this.dal.IsExsistListingByWorkContentsID(workContentsID);
        }

        public bool IsExsistListingWorkContentsByWIDAndLID(string workContentsID, string listingID)
        {
            return this.dal.IsExsistListingWorkContentsByWIDAndLID(workContentsID, listingID);
        }

        public DataSet GetListingWorkContentsByListingID(string listingID)
        {
            // As above, the data layer's second argument is fixed to an empty string.
            return this.dal.GetListingWorkContentsByListingID(listingID, "");
        }

        /// <summary>
        /// 根据清单编号删除数据
        /// </summary>
        /// <param name="qdbhs"></param>
        /// <returns></returns>
        public bool DeleteListByListingId(string qdbhs)
        {
            // The listing IDs go through without the separator normalisation that DeleteList
            // applies.
            return dal.DeleteListByListingId(qdbhs);

        }
    }
}
