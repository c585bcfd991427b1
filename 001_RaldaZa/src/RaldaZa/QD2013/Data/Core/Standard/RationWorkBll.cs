/*
 * Forwards each call to a RationWork built from a path and password, passing arguments and results
 * through unchanged. Delete(string) maps to DeleteList, and GetAllList supplies an empty filter to
 * get every row.
 */
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Common;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RationWorkModel = RaldaZa.QD2013.Data.Core.Standard.Model.RationWork;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    public class RationWorkBll
    {
        /// <summary>
        /// Always the RationWork created in the constructor; this class keeps no other state.
        /// </summary>
        private readonly IRationWork dal;
        public RationWorkBll(string path, string pwd)
        {
            dal = new RationWork(path, pwd);
        }
        #region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(RationWorkModel model)
        {
            return dal.Insert(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(List<RationWorkModel> list)
        {
            // The list needs at least one item, because the batch statement is built from the
            // first; 1 comes back once the batch runs.
            return dal.Insert(list);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int InsertNew(List<RationWorkModel> list)
        {
            // Runs the thirteen-field batch, which the data-access object sends with
            // ZCRCJ_DEIF2012, and needs a non-empty list.
            return dal.InsertNew(list);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(RationWorkModel model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(string fieldName, string fieldValue, string id)
        {
            // The data-access method writes this to Zc2012 matched on auto_id, not to RationWork.
            return dal.Update(fieldName,fieldValue,id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {
            return dal.Delete(ID);
        }
        /// <summary>
        /// 清除引用
        /// </summary>
        public bool DeleteEncumbrance()
        {
            return dal.DeleteEncumbrance();
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool Delete(string IDlist)
        {
            return dal.DeleteList(IDlist);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteByDeRange(string DeRange)
        {
            return dal.DeleteByDeRange(DeRange);
        }

        /// <summary>
        /// 得到数据实体
        /// </summary>
        public RationWorkModel GetModel(int ID)
        {

            return dal.GetModel(ID);
        }

        /// <summary>
        /// 得到数据实体
        /// </summary>
        public RationWorkModel GetModel(string typeName)
        {
            // Despite the parameter name, the value is compared with the Text column.
            return dal.GetModel(typeName);
        }
        /// <summary>
        /// 得到实体
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public List<string> GetWorkId(string typeName)
        {
            // Returns null rather than an empty list when no row has that DeType.
            return dal.GetWorkId(typeName);
        }
        /// <summary>
        /// 获得数据全部列表
        /// </summary>
        public DataTable GetAllList()
        {
            // The empty filter means GetList adds no where clause, so every RationWork row is
            // returned.
            return dal.GetList("").Tables[0];
        }
        #endregion  BasicMethod

    }
}
