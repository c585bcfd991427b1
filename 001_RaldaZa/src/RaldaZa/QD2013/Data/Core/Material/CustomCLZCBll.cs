/*
 * Business-layer wrapper for CLZC-style material records that does no work of its own. The
 * constructor opens an ICLZC data-access object from a path and password. Each method then passes
 * its arguments to that object and returns its result unchanged. Writes take BaseModel, so any
 * model deriving from it can be passed, while the list queries return CustomCLZC items.
 */
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Material.Model;
using RaldaZa.QD2013.Data.Core.Material;
using RaldaZa.QD2013.Data.Core.Material.SQLite;
using RaldaZa.QD2013.Data.Core.Material.Interface;

namespace RaldaZa.QD2013.Data.Core.Material
{
    /// <summary>
    /// 业务逻辑类CustomCLZC_Bll 的摘要说明。
    /// </summary>
    public class CustomCLZCBll
    {
        /// <summary>
        /// Created once in the constructor and used by every call; being readonly, one instance
        /// always talks to the same data-access object.
        /// </summary>
        private readonly ICLZC dal;

        /// <summary>
        /// Both values go unchanged to CLZCDataAccess.CreateConnection, which decides what they
        /// mean and what happens if opening fails.
        /// </summary>
        public CustomCLZCBll(string path, string pwd)
        {
            dal = CLZCDataAccess.CreateConnection(path, pwd);
        }


        #region  BasicMethod
        public int GetMaxSort()
        {
            return dal.GetMaxSort();
        }

        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Insert(BaseModel model)
        {
            return dal.Insert(model);
        }
        /// <summary>
        /// List overload; whether the items go in as one batch or one by one is decided by the data
        /// layer.
        /// </summary>
        public bool Insert(List<BaseModel> list)
        {
            return dal.Insert(list);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool InsertAt(BaseModel model)
        {
            return dal.InsertAt(model);
        }
        public bool InsertAt(List<BaseModel> list)
        {
            return dal.InsertAt(list);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(BaseModel model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int id, int parentID)
        {
            return dal.Delete(id, parentID);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist, int parentID)
        {
            return dal.DeleteList(IDlist, parentID);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public BaseModel GetModel(int id, int parentID)
        {
            return dal.GetModel(id, parentID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetAllList()
        {
            return dal.GetAllList();
        }



        #endregion  BasicMethod
        /// <summary>
        /// strWhere goes to the data layer unchanged and is not inspected here.
        /// </summary>
        public List<CustomCLZC> GetModelList(string strWhere)
        {
            return dal.GetModelList(strWhere);
        }

        public List<CustomCLZC> DataTableToList(DataTable dt)
        {
            return dal.DataTableToList(dt);
        }




    }
}
