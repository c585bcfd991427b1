using System.Data;
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Core.Listing.Model;
namespace RaldaZa.QD2013.Data.Core.Listing.Interface
{
    /// <summary>
    /// IWorkContents
    /// </summary>
    public interface IWorkContents
    {
        #region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();



        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(Model.WorkContents model);
        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool Insert(List<Model.WorkContents> list);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Model.WorkContents model);
        /// <summary>
        /// Sets one named column of one row; fieldName is a column name.
        /// </summary>
        bool Update(string fieldName, string fieldValue, string id);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int ID);
        /// <summary>
        /// IDlist is a single string holding several IDs.
        /// </summary>
        bool DeleteList(string IDlist);
        /// <summary>
        /// Removes related work-content data in one call.
        /// </summary>
        bool DeleteEncumbrance();

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.WorkContents GetModel(int ID);


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.WorkContents DataRowToModel(DataRow row);


        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetList(string strWhere);

        /// <summary>
        /// 获得Properties所有数据列表
        /// </summary>
        DataSet GetWorkContentsByRationID(string listingID, string strWhere);

        #endregion  BasicMethod
        /// <summary>
        /// Reuses matching work contents where they exist and inserts the missing ones.
        /// </summary>
        bool FindOrCreate(List<Core.Listing.Model.WorkContents> content);
    }
}
