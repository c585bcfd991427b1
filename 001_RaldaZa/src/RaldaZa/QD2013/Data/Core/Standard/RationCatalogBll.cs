/*
 * Wraps a catalog data-access object so that callers work through one class. The constructor
 * builds a RationCatalog2 from a database path and password, and most methods pass their arguments
 * straight to it and return its result unchanged. GetModelList is an exception: it fetches a
 * DataSet and converts the first table row by row through DataTableToList. GetAllList is the other
 * exception, reusing this class's own GetList with an empty filter. DataTableToList relies on the
 * field still holding a RationCatalog2, so the constructor and that method have to change
 * together.
 */
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Common;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Common.Db;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Dal;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    public class RationCatalogBll
    {
        /// <summary>
        /// Typed as the interface, but DataTableToList casts it back to RationCatalog2 to reach
        /// DataRowToModel, so it must keep holding that concrete type.
        /// </summary>
        private readonly IRationCatalog dal;
        /// <summary>
        /// The path and password are used only to build the RationCatalog2; this class keeps no
        /// other state of its own.
        /// </summary>
        public RationCatalogBll(string path, string pwd)
        {
            dal = new RationCatalog2(path, pwd);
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
        /// 得到最大排序号
        /// </summary>
        public int GetMaxSortId(int parentId = -1)
        {
            // The default of -1 is passed through unchanged; which rows it selects is decided by
            // the data-access object, not here.
            return dal.GetMaxSortId(parentId);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog model)
        {
            return dal.Insert(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog model)
        {
            return dal.Update(model);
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
        public bool DeleteList(string IDlist)
        {
            return dal.DeleteList(IDlist);
        }


        /// <summary>
        /// 得到数据实体
        /// </summary>
        public RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog GetModel(int ID)
        {

            return dal.GetModel(ID);
        }
        /// <summary>
        /// 得到数据实体
        /// </summary>
        public RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog GetModelByCondition(string condition)
        {

            return dal.GetModelByCondition(condition);
        }

        /// <summary>
        /// 得到数据实体
        /// </summary>
        public RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog GetModel(string debh)
        {
            return dal.GetModel(debh);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetTable(string strWhere)
        {
            return dal.GetTable(strWhere);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog> GetModelList(string strWhere)
        {
            // Only Tables[0] of the returned DataSet is converted; any further tables in it are
            // ignored.
            DataTable dv = dal.GetList(strWhere).Tables[0];

            return DataTableToList(dv);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog> DataTableToList(DataTable dt)
        {
            // Builds one model per row in table order; an empty table yields an empty list rather
            // than null, so callers can iterate without a null check.
            List<RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog> modelList = new List<RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog();
                    // Conversion goes through RationCatalog2.DataRowToModel via a cast that
                    // succeeds only because the constructor assigned that type to dal.
                    model = ((RationCatalog2)dal).DataRowToModel(dt.Rows[n]);
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetAllList()
        {
            // An empty filter is passed, so this returns the whole catalog as the first table of
            // this class's GetList result.
            return GetList("").Tables[0];
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public string InsertAndSelectLastId(RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog model)
        {
            return dal.InsertAndSelectLastId(model);
        }
        /// <summary>
        /// 批量修改定额章节排序
        /// </summary>
        public bool UpdateRationCatalogSort(int id, int sort)
        {
            return dal.UpdateRationCatalogSort(id,sort);
        }

        /// <summary>
        /// 批量修改定额章节名称
        /// </summary>
        public bool UpdateRationCatalogName(int id, string name)
        {
            return dal.UpdateRationCatalogName(id, name);
        }
        /// <summary>
        /// 添加列表
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool InsertPlus(List<RaldaZa.QD2013.Data.Core.Standard.Model.RationCatalog> list,int parentId=-1)
        {
            // The whole list and the parent id (-1 by default) go to the data-access object in a
            // single call, and its boolean is returned as is.
            return dal.InsertPlus(list, parentId);
        }
        #endregion  BasicMethod

    }
}
