/*
 * Exposes the ListingProperties data-access class through the IListingProperties interface. The
 * constructor builds one instance, and most calls pass straight through to it. A few methods add
 * logic of their own. Two existence checks are answered from a model list or a single-model
 * lookup, and the by-listing queries fix the extra filter to an empty string so that every
 * property of the listing comes back.
 */
using System.Collections.Generic;
using System.Data;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 根据列表项目特征SqliteDbHelper.cs 业务逻辑代码
    /// </summary>
    public partial class ListingPropertiesBll
    {
        /// <summary>
        /// Set once in the constructor; every method below goes through this one instance.
        /// </summary>
        private readonly RaldaZa.QD2013.Data.Core.Listing.Interface.IListingProperties dal;

        #region 构造函数
        /// <summary>
        /// 构造函数 
        /// </summary>
        /// <param name="path"></param>
        /// <param name="pwd"></param>
        public ListingPropertiesBll(string path, string pwd)
        {
            // Passing the literal 'DBpath' as path makes the data class read the database path
            // from its configuration instead.
            dal = new RaldaZa.QD2013.Data.Core.Listing.ListingProperties(path, pwd);
        }
        #endregion

        #region 初始化获取数据库大小

        /// <summary>
        /// 得到最大ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

        /// <summary>
        /// 得到最大排序号
        /// </summary>
        /// <returns></returns>
        public int GetMaxIdx(string listingID)
        {
            return dal.GetMaxIdx(listingID);
        }
        #endregion

        #region 增加一条数据 int Insert(Model.ListingProperties model)
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(Model.ListingProperties model)
        {
            // The data layer sets model.ID to max(ID) plus one before writing, so the caller's
            // model holds the new key afterwards.
            return dal.Insert(model);
        }

        /// <summary>
        /// 批量插入 
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool Insert(List<Model.ListingProperties> list)
        {
            // Rows get consecutive new IDs from the data layer, and the result is true unless an
            // exception escapes.
            return dal.Insert(list);
        }
        #endregion

        #region 更改一条数据
        /// <summary>
        /// 更改一行数据
        /// </summary>
        public bool Update(Model.ListingProperties model)
        {
            return dal.Update(model);
        }


        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public bool Update(List<Model.ListingProperties> models)
        {
            // Each model updates PropertiesValue and Unit of the rows matching its ListingID and
            // PropertiesID; the result is true even when none matched.
            return dal.Update(models);
        }

        #endregion

        #region 删除数据

        /// <summary>
        /// 根据ListingiD PropertiesID 删除
        /// </summary>
        /// <param name="listingID"></param>
        /// <param name="propertiesID"></param>
        /// <returns></returns>
        public bool Delete(string listingID, string propertiesID)
        {
            return dal.Delete(listingID, propertiesID);
        }

        /// <summary>
        /// 删除 列表
        /// </summary>
        /// <param name="IDlist"></param>
        /// <param name="listingID"></param>
        /// <returns></returns>
        public bool DeleteList(string IDlist, string listingID)
        {
            // listingID must be integer text, because the data layer converts it with
            // Convert.ToInt32.
            return dal.DeleteList(IDlist, listingID);
        }

        /// <summary>
        /// 根据清单ID批量删除
        /// </summary>
        /// <returns></returns>
        public bool DeleteListByListingId(string idList)
        {
            // idList holds comma-separated listing IDs, and the data layer binds each one as its
            // own parameter.
            return dal.DeleteListByListingId(idList);
        }

        /// <summary>
        /// 删除 ListingProperties
        /// </summary>
        /// <returns></returns>
        public bool DeleteEncumbrance()
        {
            // Clears all listing-property rows, not just those of one listing.
            return dal.DeleteEncumbrance();
        }

        #endregion

        #region 根据编码主键获取某一行信息 Model.ListingProperties GetModel(string listingID,string propertiesID)
        /// <summary>
        /// 获取 Model.ListingProperties 实体类
        /// </summary>
        /// <param name="listingID"></param>
        /// <returns></returns>
        public Model.ListingProperties GetModel(string listingID, string propertiesID)
        {
            return dal.GetModel(listingID, propertiesID);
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
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获取 List
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public List<Model.ListingProperties> GetModelList(string strWhere)
        {
            return dal.GetModelList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<Model.ListingProperties> DataTableToList(DataTable dt)
        {
            return dal.DataTableToList(dt);
        }
        #endregion

        #region 其他查询
        /// <summary>
        /// 获取全部数据 DataSet GetAllList() 排序
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllList()
        {
            return dal.GetAllList();
        }

        /// <summary>
        /// 根据清单ID查询 项目特征
        /// </summary>
        /// <param name="listingID"></param>
        /// <returns></returns>
        public DataSet GetPropertiesByListingID(string listingID)
        {
            // An empty condition means no extra filter, so every row of the listing comes back.
            return dal.GetPropertiesByListingID(listingID, "");
        }

        /// <summary>
        /// 特征ID是否唯一(其清单编码可以相同 这時以列表特征为依据)
        /// </summary>
        /// <param name="propertiesID"></param>
        /// <returns></returns>
        public bool IsExsistListingByPropertiesID(string propertiesID)
        {

            // The ID text is joined unquoted after 'propertiesid=' into the where text; the result
            // is true when at least one row of any listing has it.
            return dal.GetModelList("propertiesid=" + propertiesID + "").Count > 0;
        }

        /// <summary>
        /// 是否存在 清单ID和特征ID
        /// </summary>
        /// <param name="propertiesID"></param>
        /// <param name="listingID"></param>
        /// <returns></returns>
        public bool IsExsistListingPropertiesByPIDAndLID(string propertiesID, string listingID)
        {

            // GetModel returns null when no row has both IDs, so this is true only when the pair
            // exists.
            return dal.GetModel(listingID, propertiesID) != null;
        }

        /// <summary>
        /// 根据清单ID 获取
        /// </summary>
        /// <param name="listingID"></param>
        /// <returns></returns>
        public DataSet GetListingPropertiesByListingID(string listingID)
        {
            // Returns the renamed Mc, DW and NeiRong columns ordered by idx, with no extra
            // condition.
            return dal.GetListingPropertiesByListingID(listingID, "");
        }
        #endregion
    }
}
