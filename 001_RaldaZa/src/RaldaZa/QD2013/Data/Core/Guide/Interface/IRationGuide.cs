using System.Data;
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Core.Guide.Model;
namespace RaldaZa.QD2013.Data.Core.Guide.Interface
{
	/// <summary>
	/// IRationGuide
	/// </summary>
    public interface IRationGuide
    {
        #region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(Model.RationGuide model);


        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool Insert(List<Model.RationGuide> list);


        /// <summary>
        /// Updates one guide record, returning true on success.
        /// </summary>
        bool Update(Model.RationGuide model);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int ID);
        /// <summary>
        /// IDlist is a single string holding several IDs, not a collection.
        /// </summary>
        bool DeleteList(string IDlist);


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.RationGuide GetModel(int ID);
        /// <summary>
        /// Finds the guide that links one listing to one work ID.
        /// </summary>
        DataSet GetModelData(string listingID, string workID);
        Model.RationGuide GetModel(string listingID, string workID);
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.RationGuide DataRowToModel(DataRow row);
        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetList(string strWhere);

        #endregion  BasicMethod

    }

}
