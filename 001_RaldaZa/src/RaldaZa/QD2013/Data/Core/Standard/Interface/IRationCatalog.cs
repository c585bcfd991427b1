using System.Data;
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Core.Standard.Model;
namespace RaldaZa.QD2013.Data.Core.Standard.Interface
{
	/// <summary>
	/// IRationCatalog
	/// </summary>
	public interface IRationCatalog
	{
		#region  BasicMethod
        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();

		/// <summary>
		/// 得到指定父目录下最大的排序号
		/// </summary>
		/// <param name="parentId">父目录</param>
		/// <returns></returns>
		int GetMaxSort(int parentId = -1);

		/// <summary>
		/// 增加一条数据
		/// </summary>
		int Insert(Model.RationCatalog model);

		/// <summary>
		/// 增加一条数据
		/// </summary>
		bool Insert(List<Model.RationCatalog> list);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Model.RationCatalog model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int ID);

	    /// <summary>
	    /// IDlist is a single string holding several IDs.
	    /// </summary>
	    bool DeleteList(string IDlist);

		/// <summary>
		/// Removes related catalog data in one call.
		/// </summary>
		bool DeleteEncumbrance();
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Model.RationCatalog GetModel(int ID);

		/// <summary>
		/// Looks up the catalog entry for a ration code.
		/// </summary>
		Model.RationCatalog GetModel(string debh);

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		Model.RationCatalog DataRowToModel(DataRow row);

		/// <summary>
		/// 获得数据列表
		/// </summary>
		DataSet GetList(string strWhere);

        /// <summary>
        /// Same filter as GetList, returning a DataTable instead of a DataSet.
        /// </summary>
        DataTable GetTable(string strWhere);

		/// <summary>
		/// Inserts one catalog and returns the new row's ID as a string.
		/// </summary>
		string InsertAndSelectLastId(Model.RationCatalog model);

		/// <summary>
		/// Changes only the sort order of one catalog entry.
		/// </summary>
		bool UpdateRationCatalogSort(int id, int sort);

		/// <summary>
		/// Changes only the name of one catalog entry.
		/// </summary>
		bool UpdateRationCatalogName(int id, string name);
		#endregion  BasicMethod

		/// <summary>
		/// 批量插入
		/// </summary>
		/// <param name="list"></param>
		/// <param name="parentId">父子目录</param>
		/// <returns></returns>
		bool InsertPlus(List<Model.RationCatalog> list, int parentId = -1);

		/// <summary>
		/// 测试语句
		/// </summary>
		/// <param name="condition">Where条件</param>
		/// <returns></returns>
		Model.RationCatalog GetModelByCatalog(string condition);

	}
}
