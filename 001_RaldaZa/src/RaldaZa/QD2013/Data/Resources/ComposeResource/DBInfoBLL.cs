/*
 * Business-layer wrapper over the InfoRecord table. Each instance opens its own DbDalInfo for one
 * database path and password, and most methods pass their arguments straight to it and return its
 * result unchanged. GetDbInfo is the exception: it takes its answer from DBInfoUtils instead of
 * the database. GetAllList reuses GetList with an empty filter.
 */
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Resources.DAL;

namespace RaldaZa.QD2013.Data.Resources.ComposeResource
{
    public partial class DBInfoBll
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so every call on this instance
        /// reaches the same database file.
        /// </summary>
        private readonly IDBInfo dal;
        /// <summary>
        /// 构造函数
        /// </summary>
        public DBInfoBll(string path, string pwd)
        {
            dal = new DbDalInfo(path, pwd);
        }

        /// <summary>
        /// 获得最大ID
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(DBInfo model)
        {
            return dal.Insert(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(DBInfo model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool UpdateMatPath(string id, string matPath)
        {
            return dal.UpdateMatPath(id, matPath);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {
            return dal.Delete(ID);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist)
        {
            return dal.DeleteList(IDlist);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public DBInfo GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // strWhere must not be null, because the data layer trims it; a blank string returns
            // every row.
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<DBInfo> GetModelList(string strWhere)
        {
            var ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        ///   获得本库的类型及信息关键字符串
        /// </summary>
        public DBInfo GetDbInfo()
        {
            // Does not touch dal; the empty string is passed as the file argument to DBInfoUtils.
            return DBInfoUtils.GetInfoFromDatabase("");
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<DBInfo> DataTableToList(DataTable dt)
        {
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // An empty filter makes the data layer leave out the where clause, so all rows come
            // back with its four selected columns.
            return GetList("");
        }
    }
}
