using System.Data;
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Listing.Model;
namespace RaldaZa.QD2013.Data.Core.Listing.Interface
{
    /// <summary>
    /// IListingWorkContents
    /// </summary>
    public interface IListingWorkContents
    {
        #region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();

        /// <summary>
        ///得到lib_ListingRationContents指定广联达清单最大WorkContents号
        /// </summary>
        int GetMaxIdx(string listingID);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(Model.ListingWorkContents model);
        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool Insert(List<Model.ListingWorkContents> list);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Model.ListingWorkContents model);
        /// <summary>
        /// Bulk update of work content links, returning one result for the whole list.
        /// </summary>
        bool Update(List<Model.ListingWorkContents> models);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(string listingID, string workContentsID);
        /// <summary>
        /// Removes several work contents, but only those of the listing given.
        /// </summary>
        bool DeleteList(string IDlist, string listingID);

        /// <summary>
        /// qdbhs holds several listing keys in a single string.
        /// </summary>
        bool DeleteListByListingId(string qdbhs);

        /// <summary>
        /// Removes related work-content data in one call.
        /// </summary>
        bool DeleteEncumbrance();

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.ListingWorkContents GetModel(string listingID, string workContentsID);


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.ListingWorkContents DataRowToModel(DataRow row);


        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetList(string strWhere);
        /// <summary>
        /// 查询工作内容
        /// </summary>
        /// <param name="listingID"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        DataSet GetWorkContentsByListingID(string listingID, string strWhere);

        /// <summary>
        /// Returns link rows for one listing, not the work content rows themselves.
        /// </summary>
        DataSet GetListingWorkContentsByListingID(string listingID, string strWhere);

        /// <summary>
        /// 是否有清单用到该工作内容
        /// </summary>
        bool IsExsistListingByWorkContentsID(string workContentsID);

        /// <summary>
        /// 清单是否已有该工作内容
        /// </summary>
        bool IsExsistListingWorkContentsByWIDAndLID(string workContentsID, string listingID);
        #endregion  BasicMethod

    }
}
