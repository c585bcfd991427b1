using System.Data;
using RaldaZa.QD2013.Data.Core.Material.Model;

namespace RaldaZa.QD2013.Data.Core.Material.Interface
{
	/// <summary>
	/// 材料类别表
	/// </summary>
	public interface ICLLB
	{
		#region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();

        /// <summary>
        /// 得到最大序列值
        /// </summary>
        int GetMaxSortId();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		bool Insert(Model.CLLB model);

		/// <summary>
		/// 更新一条数据
		/// </summary>
        bool Update(Model.CLLB model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int ID);
        /// <summary>
        /// Overload taking several IDs packed into one string.
        /// </summary>
        bool Delete(string IDlist);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.CLLB GetModel(int ID);


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.CLLB DataRowToModel(DataRow row);


		/// <summary>
		/// 获得数据列表
		/// </summary>
		DataTable GetList(string strWhere);

        /// <summary>
        /// Inserts one category and returns the new row's ID as a string.
        /// </summary>
        string InsertAndSelectLastId(Model.CLLB model);

        /// <summary>
        /// Changes only the sort order of one category.
        /// </summary>
        bool UpdateSort(int id, int sort);

        /// <summary>
        /// Changes only the name of one category.
        /// </summary>
        bool UpdateName(int id, string name);
		#endregion  BasicMethod

        /// <summary>
        /// Returns rows filtered by strWhere, like GetList.
        /// </summary>
        DataTable GetListById(string strWhere);

        /// <summary>
        /// Removes related category data in one call.
        /// </summary>
        bool DeleteEncumbrance();
    }
}
