/*
 * Declares the data access contract that DbDalInfo implements for DBInfo rows. It covers the max
 * id, inserts, updates of a whole row or of one matPath by id, deletes, id lookup, row mapping,
 * and a where-clause query that returns a DataSet.
 */
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Resources.DAL
{
	/// <summary>
	/// 接口层Dbinfo
	/// </summary>
	public interface IDBInfo
	{
        int GetMaxId();
		/// <summary>
		/// 增加一条数据
		/// </summary>
        int Insert(RaldaZa.QD2013.Data.Common.Utils.DBInfo model);
        /// <summary>
        /// The list insert returns a bool, while the single insert returns an int.
        /// </summary>
        bool Insert(List<RaldaZa.QD2013.Data.Common.Utils.DBInfo> list);
		/// <summary>
		/// 更新一条数据
		/// </summary>
        bool Update(RaldaZa.QD2013.Data.Common.Utils.DBInfo model);
		/// <summary>
		/// 修改单个工程路径
		/// </summary>
        bool UpdateMatPath(string id, string matPath);

        bool Delete(int ID);

        bool DeleteList(string IDlist);

        RaldaZa.QD2013.Data.Common.Utils.DBInfo GetModel(int ID);
        RaldaZa.QD2013.Data.Common.Utils.DBInfo DataRowToModel(DataRow row);
        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetList(string strWhere);
	}
}
