using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard.Interface
{
	/// <summary>
	/// 接口层RationWork
	/// </summary>
	public interface IRationWork
	{
        /// <summary>
        /// The next work item id is built on top of this maximum.
        /// </summary>
        int GetMaxId();
       /// <summary>
       /// 增加一条数据
       /// </summary>
        int Insert(RaldaZa.QD2013.Data.Core.Standard.Model.RationWork model);

        /// <summary>
        /// Batch insert; the return value is an int.
        /// </summary>
        int Insert(List<RaldaZa.QD2013.Data.Core.Standard.Model.RationWork> list);

        /// <summary>
        /// Batch insert that gives each row a new id.
        /// </summary>
        int InsertNew(List<RaldaZa.QD2013.Data.Core.Standard.Model.RationWork> list);

		/// <summary>
		/// 更新一条数据
		/// </summary>
        bool Update(RaldaZa.QD2013.Data.Core.Standard.Model.RationWork model);

        /// <summary>
        /// 更新某一字段
        /// </summary>
        bool Update(string fieldName, string fieldValue, string id);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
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
        bool DeleteByDeRange(string IDlist);

        /// <summary>
        /// Removes orphaned work rows in bulk.
        /// </summary>
        bool DeleteEncumbrance();

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        RaldaZa.QD2013.Data.Core.Standard.Model.RationWork GetModel(int ID);

        /// <summary>
        /// Finds a work item by type name.
        /// </summary>
        RaldaZa.QD2013.Data.Core.Standard.Model.RationWork GetModel(string typeName);
        /// <summary>
        /// Maps one DataRow to a RationWork.
        /// </summary>
        RaldaZa.QD2013.Data.Core.Standard.Model.RationWork DataRowToModel(DataRow row);
        /// <summary>
        /// Work ids that belong to the given type name.
        /// </summary>
        System.Collections.Generic.List<string> GetWorkId(string typeName);
        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetList(string strWhere);
	}
}
