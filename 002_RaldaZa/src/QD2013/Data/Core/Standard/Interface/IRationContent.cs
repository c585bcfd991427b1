/*
 * Declares the data access contract that the RationContent class implements. It covers the max id
 * and the max index for a deID, several insert, update and delete forms, lookups by id or by clbh
 * with deid, and three row-mapping variants. Its queries take a where clause and return either
 * DataSets or open IDataReaders. A parallel set of Zc members covers insert, list, update, delete
 * and row mapping of their own model.
 */
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard.Interface
{
	/// <summary>
	/// 接口层RationContent
	/// </summary>
	public interface IRationContent
	{
        /// <summary>
        /// 获取最大ID
        /// </summary>
        int GetMaxId();

        /// <summary>
        /// 获取最大序号
        /// </summary>
        int GetMaxIdx(string deID);

       /// <summary>
       /// 增加一条数据
       /// </summary>
        int Insert(RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel model);

        int InsertNew(RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel model);

        int Insert(List<RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel> list);

        int InsertZc(List<RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel> list);

		/// <summary>
		/// 更新一条数据
		/// </summary>
        bool Update(RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel model);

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
        /// Overload that takes several ids in one string.
        /// </summary>
        bool Delete(string IDlist);

        /// <summary>
        /// Deletes by a DEBH range that is passed as a single string.
        /// </summary>
        bool DeleteByDEBHRange(string DEBHRange);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel GetModel(int ID);

        RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel GetModelNew(int ID);

        /// <summary>
        /// Keyed by two strings, clbh and deid, instead of one int id.
        /// </summary>
        RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel GetModel(string clbh,string deid);
        /// <summary>
        /// 以ID方式得到一个对象实体
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel DataRowToModel(DataRow row);
        RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel DataRowToModelNew(DataRow row);
        RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel DataZcRowToModel(DataRow row);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetList(string strWhere);

        DataSet GetZcList(string strWhere);

        bool DeleteZc(string idlist);

        bool DeleteEncumbrance();

        bool UpdateZc(RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel model);

        /// <summary>
        /// IDataReader is IDisposable, so the caller reads it forward once and disposes it when
        /// done.
        /// </summary>
        IDataReader GetReader(string strWhere);

        /// <summary>
        /// Also returns an open IDataReader, with the same duty to dispose it.
        /// </summary>
        IDataReader GetFullRationContent(string strWhere);
        DataSet GetListWithoutClb(string strWhere);

        bool UpdatePrice();
	}
}
