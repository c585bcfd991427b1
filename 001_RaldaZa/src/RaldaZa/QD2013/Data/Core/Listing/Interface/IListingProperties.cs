using System.Data;
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Listing.Model;
namespace RaldaZa.QD2013.Data.Core.Listing.Interface
{
    /// <summary>
    /// IListingProperties
    /// </summary>
    public interface IListingProperties
    {
        #region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();

        /// <summary>
        ///得到lib_ListingProperties指定广联达清单最大ListingProperties号
        /// </summary>
        int GetMaxIdx(string listingID);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(Model.ListingProperties model);


        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool Insert(List<Model.ListingProperties> list);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Model.ListingProperties model);
      
        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(string listingID, string propertiesID);
        /// <summary>
        /// Removes several features, but only those of the listing given.
        /// </summary>
        bool DeleteList(string IDlist, string listingID);

        /// <summary>
        /// Removes all feature links of the listings named in idList.
        /// </summary>
        bool DeleteListByListingId(string idList);
        /// <summary>
        /// Removes related feature data in one call.
        /// </summary>
        bool DeleteEncumbrance();

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.ListingProperties GetModel(string listingID, string propertiesID);


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.ListingProperties DataRowToModel(DataRow row);


        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetList(string strWhere);
        /// <summary>
        /// Returns feature rows for one listing, filtered further by strWhere.
        /// </summary>
        DataSet GetPropertiesByListingID(string listingID, string strWhere);

        /// <summary>
        /// Returns the link rows for one listing, as opposed to the feature rows.
        /// </summary>
        DataSet GetListingPropertiesByListingID(string listingID, string strWhere);


        /// <summary>
        /// 批量修改特征描述
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        bool Update(List<Model.ListingProperties> models);

        /// <summary>
        /// 按条件获取实体列表
        /// </summary>
        List<Model.ListingProperties> GetModelList(string strWhere);

        List<Model.ListingProperties> DataTableToList(DataTable dt);

        /// <summary>
        /// 获取全部数据（按排序号）
        /// </summary>
        DataSet GetAllList();
        #endregion  BasicMethod

    }
}
