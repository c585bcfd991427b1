using System.Data;
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Core.Listing.Model;
namespace RaldaZa.QD2013.Data.Core.Listing.Interface
{
    /// <summary>
    /// ICatalog
    /// </summary>
    public interface ICatalog
    {
        #region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(Model.Catalog model);
        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool Insert(List<Model.Catalog> list);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Model.Catalog model);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int ID);
        /// <summary>
        /// Deletes several catalogs named in one ID string.
        /// </summary>
        bool DeleteList(string IDlist);
        /// <summary>
        /// Removal of related data; the meaning of the returned bool is up to the implementation.
        /// </summary>
        bool Encumbrance();

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.Catalog GetModel(int ID);


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.Catalog DataRowToModel(DataRow row);


        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetList(string strWhere);

        /// <summary>
        /// Bulk insert under a parent catalog; the default of -1 marks no parent.
        /// </summary>
        bool InsertPlus(List<Model.Catalog> list, int parentId = -1);

        /// <summary>
        /// 目录表是否有某列
        /// </summary>
        bool ExistColumn(string columnName);

        /// <summary>
        /// 给目录表添加列
        /// </summary>
        bool AddColumn(string columnName, string columnType);
        #endregion  BasicMethod
    }
}
