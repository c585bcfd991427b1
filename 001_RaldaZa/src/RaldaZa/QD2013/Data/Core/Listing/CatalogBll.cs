/*
 * Wraps an ICatalog data-access object resolved through CommonIoc and passes most calls straight
 * through to it. On top of that it adds list conversion and a few fixed Code filters. The only
 * conversion work done here is DataTableToList, which turns each DataRow into a Model.Catalog
 * through the data object's own DataRowToModel.
 */
using System.Data;
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Core.Listing.Model;
using RaldaZa.QD2013.Data.Core.Listing.Interface;
namespace RaldaZa.QD2013.Data.Core.Listing
{
    public class CatalogBll
    {
        private readonly ICatalog dal;
        #region Constructor & Properites

        ///<summary>
        /// 构造函数
        /// <param name="path">工程目录绝对路径</param>
        /// <param name="pwd">密码</param>
        /// </summary>
        public CatalogBll(string path, string pwd)
        {
            // CommonIoc picks the concrete ICatalog from path and pwd; every later call goes
            // through this single instance.
            dal = CommonIoc.CreateInstance<ICatalog>(path, pwd);
        }

        /// <summary>
        /// Holds the value set through existCondition and starts as false.
        /// </summary>
        private bool _existCondition = false;
        /// <summary>
        /// 是否有条件
        /// </summary>
        public bool existCondition
        {
            get
            {
                return _existCondition;
            }
            set
            {
                _existCondition = value;
            }
        }

        #endregion

        #region Custom

        /// <summary>
        /// 获取最大Id值
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            return this.dal.GetMaxId();
        }

        #endregion

        #region Implementation of ICatalogBll

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(Model.Catalog model)
        {
            return dal.Insert(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.Catalog model)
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
        /// 删除解除安装的记录
        /// </summary>
        /// <returns></returns>
        public bool DeleteEncumbrance()
        {
            return dal.DeleteList(" AttAchment is not null");
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist)
        {
            return dal.DeleteList(IDlist);
        }

        /// <summary>
        /// 检查是否存在某列
        /// </summary>
        public bool ExistColumn(string columnName)
        {
            return dal.ExistColumn(columnName);
        }

        /// <summary>
        /// 给表添加列
        /// </summary>
        public bool AddColumn(string columnName, string columnType)
        {
            return dal.AddColumn(columnName, columnType);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.Catalog GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Model.Catalog> GetModelList(string strWhere)
        {
            // Runs the filter through GetList, so the rows arrive in the order that method gives,
            // then converts them one by one.
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }

        /// <summary>
        /// 获取dataTable对象列表
        /// </summary>
        public List<Model.Catalog> DataTableToList(DataTable dt)
        {
            // A null table, or one with no rows, yields an empty list rather than null. Rows whose
            // conversion returns null are dropped.
            List<Model.Catalog> modelList = new List<Model.Catalog>();
            if (dt != null)
            {
                int rowsCount = dt.Rows.Count;
                if (rowsCount > 0)
                {
                    Model.Catalog model;
                    for (int n = 0; n < rowsCount; n++)
                    {
                        model = dal.DataRowToModel(dt.Rows[n]);
                        if (model != null)
                        {
                            modelList.Add(model);
                        }
                    }
                }
            }
            return modelList;
        }

        public Model.Catalog DataRowToModel(DataRow dv)
        {
            return dal.DataRowToModel(dv);
        }

        /// <summary>
        /// 获得整个表
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllList()
        {
            // An empty filter makes GetList leave out the WHERE clause, so every row is returned.
            return dal.GetList("");
        }

        /// <summary>
        /// 获取包含造价的
        /// </summary>
        /// <returns></returns>
        public DataTable GetListContainCost()
        {
            // Keeps rows whose Code starts with the character in the pattern, and the NOT LIKE
            // below returns the rest. Rows with a NULL Code match neither query, because NULL LIKE
            // and NULL NOT LIKE both evaluate to NULL.
            return dal.GetList("Code LIKE '烜%'");
        }

        /// <summary>
        /// 获取不包含造价的
        /// </summary>
        /// <returns></returns>
        public DataTable GetListExceptCost()
        {
            return dal.GetList("Code NOT LIKE '烜%'");
        }

        /// <summary>
        /// 增加一批数据（多条 Set Sort=Sort+1，Set ID=ID+1）
        /// </summary>
        public bool InsertPlus(List<Model.Catalog> list, int parentId = -1)
        {
            // Both ICatalog classes in this namespace number the passed models in place, so after
            // the call they carry their new IDs, ParentIDs and Sorts.
            return dal.InsertPlus(list, parentId);
        }
        #endregion
    }
}
