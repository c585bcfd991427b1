using System.Data;
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Core.Listing.Model;
namespace RaldaZa.QD2013.Data.Core.Listing.Interface
{
    /// <summary>
    /// IProperties
    /// </summary>
    public interface IProperties
    {
        #region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();



        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(Model.Properties model);
        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool Insert(List<Model.Properties> list);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Model.Properties model);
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
        /// Removes related feature data in one call.
        /// </summary>
        bool DeleteEncumbrance();

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.Properties GetModel(int ID);


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.Properties DataRowToModel(DataRow row);


        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetList(string strWhere);


        /// <summary>
        /// Reuses a matching feature where one exists and inserts it where none does.
        /// </summary>
        bool FindOrCreate(List<Model.Properties> list);

        #endregion  BasicMethod

    }
}
