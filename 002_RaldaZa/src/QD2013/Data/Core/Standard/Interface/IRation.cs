using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard.Interface
{
	/// <summary>
	/// 接口层BASERATION
	/// </summary>
	public interface IRation
	{
        /// <summary>
        /// The next ration id is built on top of this maximum.
        /// </summary>
        int GetMaxId();
        /// <summary>
        /// Gets the highest sequence index over every ration.
        /// </summary>
        int GetMaxIdx();

        /// <summary>
        /// Gets the highest index within one ration, deid.
        /// </summary>
        int GetMaxIdx(string deid);
        /// <summary>
        /// Gets the highest index between the from and to bounds.
        /// </summary>
        int GetMaxIdx(string from, string to);

		/// <summary>
		/// 增加一条数据
		/// </summary>
        int Insert(RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel model);

        /// <summary>
        /// Batch insert; the return value is an int.
        /// </summary>
        int Insert(List<RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel> list);

        /// <summary>
        /// Inserts the list and gives each row a new id.
        /// </summary>
        int InsertNew(List<RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel> list);

        /// <summary>
        /// Inserts the list while keeping the ids the models already carry.
        /// </summary>
        int InsertNewWithoutNewId(List<RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel> list);

		/// <summary>
		/// 更新一条数据
		/// </summary>
        bool Update(RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel model);

        /// <summary>
        /// 更新某一字段
        /// </summary>
        bool Update(string fieldName, string fieldValue, string id);

        /// <summary>
        /// 根据bh批量更新
        /// </summary>
        bool UpdateMcByBh(List<RaldaZa.QD2013.Data.Core.Standard.Model.Ration> list);
        /// <summary>
        /// 根据bh批量更新
        /// </summary>
        bool UpdateDwByBh(List<RaldaZa.QD2013.Data.Core.Standard.Model.Ration> list);
		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int ID);

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        bool DeleteList(string IDlist);

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        bool DeleteByBh(string Bh); 

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		/// <param name="ID"></param>
		/// <returns></returns>
        RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel GetModel(int ID);


		/// <summary>
		/// 以ID方式得到一个对象实体
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
        RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel DataRowToModel(DataRow row);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetList(string strWhere);

        /// <summary>
        /// 获取带定额小类大类数据
        /// </summary>
        DataSet GetListWithoutPT(string strWhere);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetListByLeftJoinCatalog(string strWhere);

        /// <summary>
        /// Returns rations that match the abnormal filter given in strWhere.
        /// </summary>
        DataTable GetAbnormalList(string strWhere);

        /// <summary>
        /// Labour cost for ration deid.
        /// </summary>
        decimal GetRGF(string deid);

        /// <summary>
        /// Material cost for ration deid.
        /// </summary>
        decimal GetCLF(string deid);

        /// <summary>
        /// Machinery cost for ration deid.
        /// </summary>
        decimal GetJXF(string deid);

        /// <summary>
        /// Deletes the rows in deleteIdList and inserts models in one call.
        /// </summary>
        bool Replace(List<RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel> models, string deleteIdList);

        /// <summary>
        /// Main material rows for ration number debh.
        /// </summary>
        DataTable GetRationZcByBh(string debh);

        /// <summary>
        /// Ids of the work items that are linked to rations.
        /// </summary>
        List<string> GetWorkId();
	}
}
