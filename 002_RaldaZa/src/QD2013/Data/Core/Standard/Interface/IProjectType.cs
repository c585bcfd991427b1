/*
 * Declares the data access contract that the ProjectType class implements for project type rows.
 * It covers the max id, single and list inserts, updates of a whole model or of one field, and
 * deletes by id or by id list. It also covers lookups by id or by name, row mapping, and a
 * where-clause query that returns a DataSet.
 */
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard.Interface
{
	/// <summary>
	/// 接口层ProjectType
	/// </summary>
	public interface IProjectType
	{
        int GetMaxId();
       /// <summary>
       /// 增加一条数据
       /// </summary>
        int Insert(RaldaZa.QD2013.Data.Core.Standard.Model.ProjectType model);

        /// <summary>
        /// The list insert returns an int, as the single insert does.
        /// </summary>
        int Insert(List<RaldaZa.QD2013.Data.Core.Standard.Model.ProjectType> list);

		/// <summary>
		/// 更新一条数据
		/// </summary>
        bool Update(RaldaZa.QD2013.Data.Core.Standard.Model.ProjectType model);

        bool Update(string fieldName, string fieldValue, string id);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        bool Delete(int ID);

        bool DeleteList(string IDlist);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        RaldaZa.QD2013.Data.Core.Standard.Model.ProjectType GetModel(int ID);

        /// <summary>
        /// Looks a row up by a name string instead of by the int id.
        /// </summary>
        RaldaZa.QD2013.Data.Core.Standard.Model.ProjectType GetModel(string typeName);
        RaldaZa.QD2013.Data.Core.Standard.Model.ProjectType DataRowToModel(DataRow row);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetList(string strWhere);
    }
}
