/*
 * Business layer for listing property rows that forwards each call to an IListingProperties data
 * object created in the constructor from the database path and password. Most methods return the
 * data layer's result unchanged. GetModelList and DataTableToList also turn the first table of a
 * DataSet into models, dropping rows that the data layer maps to null. GetAllList supplies a fixed
 * condition string that also carries the sort order.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Core.Listing.Model;
using System.Data;
using RaldaZa.QD2013.Data.Core.Listing.Interface;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 属性 业务逻辑类ListingProperties
    /// </summary>
    public class CustomListingPropertiesBll
    {
        /// <summary>
        /// Every call goes through this one data object; the class holds no other state.
        /// </summary>
        private readonly IListingProperties dal;

        public CustomListingPropertiesBll(string path, string pwd)
        {
            // Each business object constructs its own CustomListingProperties from the given path
            // and password.
            dal = new CustomListingProperties(path, pwd);
        }

        #region  BasicMethod
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

        /// <summary>
        /// Scoped by listingID, unlike GetMaxId, which takes no argument.
        /// </summary>
        public int GetMaxIdx(string listingID)
        {
            return dal.GetMaxIdx(listingID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(RaldaZa.QD2013.Data.Core.Listing.Model.ListingProperties model)
        {
            return dal.Insert(model);
        }

        /// <summary>
        /// The list is handed over whole; this layer neither numbers nor checks the items.
        /// </summary>
        public bool Insert(List<ListingProperties> list)
        {
            return dal.Insert(list);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(RaldaZa.QD2013.Data.Core.Listing.Model.ListingProperties model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(List<ListingProperties> models)
        {
            return dal.Update(models);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string listingID, string propertiesID)
        {
            return dal.Delete(listingID, propertiesID);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteEncumbrance()
        {
            return dal.DeleteEncumbrance();
        }

        /// <summary>
        /// 删除错单元列表
        /// </summary>
        public bool DeleteList(string IDlist, string listingID)
        {
            // IDlist and listingID are passed on unchanged, so their format is whatever the data
            // layer expects.
            return dal.DeleteList(IDlist, listingID);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeleteListByListingId(string idList)
        {

            return dal.DeleteListByListingId(idList);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public RaldaZa.QD2013.Data.Core.Listing.Model.ListingProperties GetModel(string listingID, string propertiesID)
        {
            return dal.GetModel(listingID, propertiesID);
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
        public List<RaldaZa.QD2013.Data.Core.Listing.Model.ListingProperties> GetModelList(string strWhere)
        {
            // Only the first table of the returned DataSet is read, so GetList must return at
            // least one table.
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }

        /// <summary>
        /// The data layer's DataRowToModel maps the rows one at a time. A null result drops that
        /// row, so the list can be shorter than dt.Rows. An empty table gives an empty list, not
        /// null.
        /// </summary>
        public List<RaldaZa.QD2013.Data.Core.Listing.Model.ListingProperties> DataTableToList(DataTable dt)
        {
            List<RaldaZa.QD2013.Data.Core.Listing.Model.ListingProperties> modelList = new List<RaldaZa.QD2013.Data.Core.Listing.Model.ListingProperties>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                RaldaZa.QD2013.Data.Core.Listing.Model.ListingProperties model;
                for (int n = 0; n < rowsCount; n++)
                {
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
        /// 获取全部数据
        /// </summary>
        public DataSet GetAllList()
        {
            // The sort rides inside the condition string, so it sorts correctly only if the data
            // layer puts strWhere last in its query. Rows then come out by listingID, and by Idx
            // within one listing.
            return dal.GetList("1=1 Order By listingID,Idx");
        }

        /// <summary>
        /// 根据清单ID获取属性列表
        /// </summary>
        public DataSet GetPropertiesByListingID(string listingID)
        {
            // Fills the data call's second argument with an empty string;
            // GetListingPropertiesByListingID below does the same with a different data call.
            return dal.GetPropertiesByListingID(listingID, "");
        }
        /// <summary>
        /// 判断是否与清单有关联
        /// </summary>
        public bool IsExsistListingByPropertiesID(string propertiesID)
        {
            return false;
        }
        /// <summary>
        /// 判断是否已关联匹配过的清单
        /// </summary>
        public bool IsExsistListingPropertiesByPIDAndLID(string propertiesID, string listingID)
        {
            return false;
        }

        public DataSet GetListingPropertiesByListingID(string listingID)
        {
            return dal.GetListingPropertiesByListingID(listingID, "");
        }
        #endregion  成员方法
    }
}
