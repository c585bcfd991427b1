using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Resources.DAL
{
    /// <summary>
    /// 定额资源接口
    /// </summary>
    public interface IDBInfo
    {
        #region  Method

        int GetMaxId();

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(DBInfo model);

        /// <summary>
        /// Bulk insert; returns bool, unlike the single insert, which returns an id.
        /// </summary>
        bool Insert(List < DBInfo > list);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(DBInfo model);

        /// <summary>
        /// Changes only the material path of the record with the given id.
        /// </summary>
        bool UpdateMatPath(string id, string matPath);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int ID);
        bool DeleteList(string IDlist);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        DBInfo GetModel(int ID);


        DBInfo DataRowToModel(DataRow row);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetList(string strWhere);
        #endregion  Method
    }
}
