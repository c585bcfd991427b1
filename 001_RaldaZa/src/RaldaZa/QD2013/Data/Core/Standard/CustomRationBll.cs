/*
 * Gives callers a thin layer over an IRation data object built from a database path and password.
 * Nearly every method forwards straight to that object and returns its answer unchanged. The extra
 * work here is turning query results into model lists, splitting a combined number range into its
 * two ends, and running a delete followed by an insert as one batch in Replace.
 */
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using System;
using System.Collections.Generic;
using System.Data;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    public class CustomRationBll
    {
        /// <summary>
        /// Created once in the constructor as a Ration and used by every method, so all calls share
        /// its connection settings and its batch state.
        /// </summary>
        private readonly IRation _dal;

        public CustomRationBll(string path,string pwd)
        {
            _dal = new Ration(path, pwd);

        }

        public int GetMaxId()
        {
            return _dal.GetMaxId();
        }
        #region 基本方法


        public int GetMaxSort(string deid)
        {

            return _dal.GetMaxSort(deid);
        }
        public int GetMaxSort(string from, string to)
        {
            return _dal.GetMaxSort(from,to);
        }
          

        public int Insert(BaseModel model)
        {
            return _dal.Insert(model);
        }
        public int Insert(List<BaseModel> list)
        {
            return _dal.Insert(list);
        }

        public bool Update(BaseModel model)
        {
            return _dal.Update(model);
        }

        public bool Update(string fieldName, string fieldValue, string id)
        {
            return _dal.Update(fieldName, fieldValue, id);
        }
        public bool Delete(int id)
        {
             return _dal.Delete(id);
        }
        public bool Delete(string IDlist)
        {
             return _dal.Delete(IDlist);
        }
        public BaseModel GetModel(int ID)
        {
             return _dal.GetModel(ID);
        }
       
        public List<BaseModel> GetModelList(string strWhere)
        {
            DataTable dt = _dal.GetList(strWhere).Tables[0];
            return DataTableToList(dt);
        }
         /// <summary>
         /// Rows that the data object maps to null are dropped, so the result can be shorter than
         /// dt.Rows. An empty table gives an empty list, never null.
         /// </summary>
         public List<BaseModel> DataTableToList(DataTable dt)
        {
            var modelList = new List<BaseModel>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    BaseModel model = _dal.DataRowToModel(row);
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
                }
            }
            return modelList;
        }



#endregion
        public DataTable GetAllList()
        {
            return _dal.GetAllList();
        }
        public DataTable GetList(string strWhere)
        {
            return _dal.GetList(strWhere).Tables[0];
        }
        public DataTable GetListByDEBH(string debh)
        {
            return _dal.GetListByDEBH(debh);
        }
        /// <summary>
        /// 获得指定编号范围的定额
        /// </summary>
        /// <param name="from">起始编号</param>
        /// <param name="to">终止编号</param>
        /// <returns></returns>
        public DataTable GetListByDEBHRange(string from,string to)
        {
            return _dal.GetListByDEBHRange(from, to);
        }
        /// <summary>
        /// 获得指定编号范围的定额,使用XConstContainer.RATIONRUNG类来拼接范围
        /// </summary>
        /// <param name="str">表格范围</param>
        /// <returns></returns>
        public DataTable GetListByDEBHRange(string str)
        {
            // The text must contain the RATIONRUNG separator: the part before it is the start
            // number and the part after it is the end, so "A<sep>B" asks for A through B. Text
            // with no separator makes index 1 throw IndexOutOfRangeException, and any parts after
            // the second are ignored.
            string from = str.Split(XConstContainer.RATIONRUNG)[0];
            string to = str.Split(XConstContainer.RATIONRUNG)[1];
            return _dal.GetListByDEBHRange(from, to);
        }

        public bool IsSameBhDe(string bh)
        {
            return _dal.IsSameBhDe(bh);
        }
        /// <summary>
        /// 删除指定定额后批量插入多个定额体
        /// </summary>
        /// <param name="models"></param>
        /// <param name="deleteIdList"></param>
        /// <returns></returns>
        public bool Replace(List<BaseModel> models,string deleteIdList)
        {
            // Delete and Insert are called between BeginBatchSql and EndBatchSql, with the delete
            // issued before the insert. The value returned is RunBatchSql's, not that of either
            // call.
            _dal.BeginBatchSql();
            _dal.Delete(deleteIdList);
           int id =  _dal.Insert(models);
            _dal.EndBatchSql();
           return _dal.RunBatchSql();
        }
    }
}
