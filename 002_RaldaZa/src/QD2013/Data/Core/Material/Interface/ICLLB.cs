using System.Data;
using RaldaZa.QD2013.Data.Core.Material.Model;

namespace RaldaZa.QD2013.Data.Core.Material.Interface
{
	/// <summary>
	/// 接口层CLLB
	/// </summary>
	public interface ICLLB
	{
		#region  BasicMethod
        /// <summary>
        ///  获取材料类型中最大ID
        /// </summary>
        /// <returns></returns>
        int GetMaxId();
        /// <summary>
        /// 获取材料类型中最大Sort
        /// </summary>
        int GetMaxSortId();
        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool Insert(RaldaZa.QD2013.Data.Core.Material.Model.CLLB model);

        /// <summary>
		/// 更新一条数据
		/// </summary>
        bool Update(RaldaZa.QD2013.Data.Core.Material.Model.CLLB model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        bool Delete(int ID);

        /// <summary>
        /// 批量删除数据
        /// </summary>
        bool Delete(string IDlist);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        RaldaZa.QD2013.Data.Core.Material.Model.CLLB GetModel(int ID);

        /// <summary>
        /// 以ID方式得到一个对象实体
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        RaldaZa.QD2013.Data.Core.Material.Model.CLLB DataRowToModel(DataRow row);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetList(string strWhere);
        #endregion  BasicMethod

        /// <summary>
        /// Inserts the category and returns its new id as a string.
        /// </summary>
        string InsertAndSelectLastId(RaldaZa.QD2013.Data.Core.Material.Model.CLLB model);

        /// <summary>
        /// Changes only the display order and leaves the name untouched.
        /// </summary>
        bool UpdateSort(int id, int sort);

        bool UpdateName(int id, string name);

	    /// <summary>
	    /// Takes a raw where clause, so the caller must build valid SQL.
	    /// </summary>
	    DataTable GetListById(string strWhere);

        /// <summary>
        /// Removes leftover category rows in bulk, not by id.
        /// </summary>
        bool DeleteEncumbrance();
	}
}
