/*
 * Declares the data access contract that the RationCatalog class implements for catalog rows. It
 * covers the max id and max sort, and inserts. It covers updates of whole rows or of sort and name
 * alone, and deletes. It covers lookups by id, by a debh string or by a condition string, row
 * mapping, and where-clause queries returned as a DataSet or a DataTable.
 */
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard.Interface
{
	/// <summary>
	/// 接口层RationCatalog
	/// </summary>
	public interface IRationCatalog
	{
        int GetMaxId();
        /// <summary>
        /// 获取定额表中最大Sort
        /// </summary>
        int GetMaxSort(int parentId=-1);
		/// <summary>
		/// 增加一条数据
		/// </summary>
        int Insert(RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog model);

        /// <summary>
        /// The list insert returns a bool, while the single insert returns an int.
        /// </summary>
        bool Insert(List<RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog> list);

		/// <summary>
		/// 更新一条数据
		/// </summary>
        bool Update(RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int ID);

        bool DeleteList(string IDlist);

        bool DeleteEncumbrance();

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		/// <param name="ID"></param>
		/// <returns></returns>
        RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog GetModel(int ID);

        /// <summary>
        /// Overload keyed by a debh string rather than by the int id.
        /// </summary>
        RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog GetModel(string debh);

		/// <summary>
		/// 以ID方式得到一个对象实体
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
        RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog DataRowToModel(DataRow row);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetList(string strWhere);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetTable(string strWhere);

        /// <summary>
        /// Returns a string, not the int that Insert returns.
        /// </summary>
        string InsertAndSelectLastId(RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog model);

        bool UpdateRationCatalogSort(int id, int sort);

        bool UpdateRationCatalogName(int id, string name);

        /// <summary>
        /// parentId defaults to -1, the same default that GetMaxSort uses.
        /// </summary>
        bool InsertPlus(List<RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog> list, int parentId = -1);

        /// <summary>
        /// Takes a whole condition string and returns one model.
        /// </summary>
        RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog GetModelByCatalog(string condition);
	}
}
