using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Guide;
using RaldaZa.QD2013.Data.Core.Guide.Model;
using RaldaZa.QD2013.Data.Core.Listing.Model;


namespace RaldaZa.QD2013.Data.Core.Listing.Interface
{
    public interface IListingWorkContents
    {
        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();

        /// <summary>
        /// 得到清单下工作内容的顺序号最大值
        /// </summary>
        int GetMaxIdx(string listingID);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(Model.ListingWorkContents model);

        /// <summary>
        /// 增加多条数据
        /// </summary>
        bool Insert(List<Model.ListingWorkContents> list);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Model.ListingWorkContents model);

        /// <summary>
        /// 更新多条记录
        /// </summary>
        bool Update(List<Model.ListingWorkContents> models);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(string listingID, string workContentsID);

        /// <summary>
        /// 批量删除数据
        /// </summary>
        bool DeleteList(string IDlist, string listingID);

        /// <summary>
        /// 批量删除清单内容
        /// </summary>
        /// <param name="qdbhs"></param>
        bool DeleteListByListingId(string qdbhs);

        /// <summary>
        /// Returns a bool; no further documentation is given.
        /// </summary>
        bool DeleteEncumbrance();

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.ListingWorkContents GetModel(string listingID, string workContentsID);

        /// <summary>
        /// 数据库的数据转换为实体
        /// </summary>
        Model.ListingWorkContents DataRowToModel(DataRow row);

        /// <summary>
        /// 得到一个实体list
        /// </summary>
        DataSet GetList(string strWhere);

        /// <summary>
        /// 根据清单ID得到工作内容
        /// </summary>
        DataSet GetWorkContentsByListingID(string listingID, string strWhere);

        /// <summary>
        /// 列出清单内容
        /// </summary>
        DataSet GetListingWorkContentsByListingID(string listingID, string strWhere);
    }
}
