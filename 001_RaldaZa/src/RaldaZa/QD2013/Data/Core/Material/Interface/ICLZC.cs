/*
 * Contract for data access to entries keyed by a pair of ids, clId and parentId. Delete, GetModel
 * and Exists all need both ids. The inserts take BaseModel, except InsertNew.
 */
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Material.Model;

namespace RaldaZa.QD2013.Data.Core.Material.Interface
{
	/// <summary>
	/// 人材机标名
	/// </summary>
	public interface ICLZC
    {
        /// <summary>
        /// Returns the largest sort value, separate from GetMaxId.
        /// </summary>
        int GetMaxSort();

		#region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		bool Insert(BaseModel model);
        /// <summary>
        /// Bulk counterpart of Insert that also reports success as bool.
        /// </summary>
        bool Insert(List<BaseModel> list);

		/// <summary>
		/// 更新一条数据
		/// </summary>
        bool Update(BaseModel model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int clId, int parentId);
		/// <summary>
		/// Several ids share one parentId, and they are passed as a single string, not as a
		/// collection.
		/// </summary>
		bool DeleteList(string clIdList, int parentId);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        BaseModel GetModel(int clId, int parentId);


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        BaseModel DataRowToModel(DataRow row);


		/// <summary>
		/// 获得数据列表
		/// </summary>
		DataTable GetList(string strWhere);
        /// <summary>
        /// Two parallel queries over filter text, each returning a DataTable.
        /// </summary>
        DataTable GetCLBList(string strWhere);
        DataTable GetCLBListNew(string strWhere);
        /// <summary>
        /// Looks up by a parent number string, where GetCLZCByCLID uses the integer parent id.
        /// </summary>
        DataTable GetCLZCByCLBH(string parent_bh);
        DataTable GetCLZCByCLID(int parent_id);
        /// <summary>
        /// Takes the same id pair as Delete and GetModel.
        /// </summary>
        bool Exists(int cl_id, int parent_id);

		#endregion  BasicMethod

        /// <summary>
        /// InsertAt has single and list overloads, as Insert does.
        /// </summary>
        bool InsertAt(BaseModel model);
        bool InsertAt(List<BaseModel> list);
        /// <summary>
        /// 获得标准人材机值
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        DataTable GetCLZCByCLID2012(int parentId);
        /// <summary>
        /// Takes the concrete Model.CLZC rather than BaseModel, so only that type can be passed.
        /// </summary>
        bool InsertNew(Model.CLZC model);

        /// <summary>
        /// Returns bool, like the other write members.
        /// </summary>
        bool DeleteEncumbrance();
    }
}
