using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Listing.Model;
using RaldaZa.QD2013.Data.Core.Guide;
using RaldaZa.QD2013.Data.Core.Guide.Model;



namespace RaldaZa.QD2013.Data.Core.Listing.Interface
{
    public interface IListingProperties
    {
        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();

        /// <summary>
        /// 得到清单下属性的顺序号最大值
        /// </summary>
        int GetMaxIdx(string listingID);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(Model.ListingProperties model);

        /// <summary>
        /// 增加多条数据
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
        /// 批量删除数据
        /// </summary>
        bool DeleteList(string IDlist, string listingID);

        /// <summary>
        /// 根据清单ID删除列表
        /// </summary>
        /// <param name="idList"></param>
        bool DeleteListByListingId(string idList);

        /// <summary>
        /// Returns a bool; no further documentation is given.
        /// </summary>
        bool DeleteEncumbrance();

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.ListingProperties GetModel(string listingID, string propertiesID);

        /// <summary>
        /// 数据库的数据转换为实体
        /// </summary>
        Model.ListingProperties DataRowToModel(DataRow row);

        /// <summary>
        /// 得到一个实体list
        /// </summary>
        DataSet GetList(string strWhere);

        /// <summary>
        /// 根据清单ID得到属性
        /// </summary>
        DataSet GetPropertiesByListingID(string listingID, string strWhere);

        /// <summary>
        /// 列出清单属性
        /// </summary>
        DataSet GetListingPropertiesByListingID(string listingID, string strWhere);

        /// <summary>
        /// 批量更新
        /// </summary>
        bool Update(List<Model.ListingProperties> models);
    }
}
