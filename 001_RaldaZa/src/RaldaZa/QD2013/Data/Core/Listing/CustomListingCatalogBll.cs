/*
 * Exposes the user-defined listing catalog operations as a thin layer over one
 * CustomListingCatalog data-access object, which the constructor creates. Every public method
 * passes its arguments unchanged to the matching ICustomListingCatalog member and returns that
 * result as is. No checks, caching or other state sit here. Query text, ID numbering and row
 * mapping therefore all belong to the data-access class. Once built, an instance can serve any
 * number of calls in any order.
 */
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    /// <summary>
    /// 用户自定义清单目录 业务逻辑
    /// </summary>
    public class CustomListingCatalogBll
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so every call on one instance reaches
        /// the same database path and password.
        /// </summary>
        private readonly RaldaZa.QD2013.Data.Core.Listing.Interface.ICustomListingCatalog dal;

        #region 构造函数
        /// <summary>
        /// 构造函数 
        /// </summary>
        /// <param name="path">数据库地址</param>
        /// <param name="pwd">数据库密码</param>
        public CustomListingCatalogBll(string path,string pwd)
        {
            // The path and password go straight to the data-access class; this layer keeps no copy
            // of them.
            dal = new CustomListingCatalog(path, pwd);
        }
        #endregion

        #region 初始化获取数据库大小

        /// <summary>
        /// 得到最大ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

        /// <summary>
        /// 得到最大排序号
        /// </summary>
        /// <returns></returns>
        public int GetMaxSortId(int parentId=-1)
        {
            // The default of -1 is passed on unchanged, so what -1 selects is decided by the
            // data-access implementation, not here.
            return dal.GetMaxSortId(parentId);
        }

        #endregion

        #region 增加一条数据 int Insert(Model.CustomListingCatalog model)
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(Model.CustomListingCatalog model)
        {
            // Returns whatever integer the data layer produces; the model is not checked first, so
            // a null model reaches the data layer as null.
            return dal.Insert(model);
        }
        #endregion

        #region 更改一条数据 bool Update(Model.CustomListingCatalog model)
        /// <summary>
        /// 更改一条数据
        /// </summary>
        public bool Update(Model.CustomListingCatalog model)
        {
            return dal.Update(model);
        }
        #endregion

        #region 删除数据

        /// <summary>
        /// 根据主键ID 删除数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool DeleteByID(int ID)
        {
            return dal.DeleteByID(ID);
        }

        /// <summary>
        /// IDList 删除数据
        /// </summary>
        /// <param name="IDlist"></param>
        /// <returns></returns>
        public bool DeleteByIDList(string IDlist)
        {
            // The ID list arrives as a single string and is handed over as is; any splitting or
            // quoting it needs is done by the data layer.
            return dal.DeleteByIDList(IDlist);
        }

        /// <summary>
        /// 根据父ID  删除数据
        /// </summary>
        /// <param name="parentID"></param>
        /// <returns></returns>
        public bool DeleteByParentID(int parentID)
        {
            // Two overloads share this name: this one takes a single parent as an int, while the
            // string overload below takes a list of parent IDs in one string.
            return dal.DeleteByParentID(parentID);
        }


        /// <summary>
        /// 批量删除 根据 parentidlist
        /// </summary>
        /// <param name="parentIDlist"></param>
        /// <returns></returns>
        public bool DeleteByParentID(string parentIDlist)
        {
            return dal.DeleteByParentID(parentIDlist);
        }


        /// <summary>
        /// 删除全部清单目录
        /// </summary>
        /// <returns></returns>
        public bool DeleteEncumbrance()
        {
            // Forwards a request that, per its summary, removes the whole catalog; nothing here
            // asks for confirmation or filters rows.
            return dal.DeleteEncumbrance();
        }
        #endregion

        #region 根据编码主键获取某一行信息 Model.CustomListingCatalog GetModel(int ID)
        /// <summary>
        /// 获取 Model.CustomListingCatalog 实体类
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public Model.CustomListingCatalog GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// 根据debh 获取实体类 model
        /// </summary>
        /// <param name="debh"></param>
        /// <returns></returns>
        public Model.CustomListingCatalog GetModel(string debh)
        {
            return dal.GetModel(debh);
        }
        #endregion

        #region 获取list信息 DataTable GetList(string strWhere)
        /// <summary>
        /// 获取 DataTable
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetList(string strWhere)
        {
            // strWhere is forwarded without change, so its syntax must suit whatever query the
            // data layer builds around it.
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获取 DataTable 带排序
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable GetList(string strWhere,string orderOther)
        {
            return dal.GetList(strWhere,orderOther);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<Model.CustomListingCatalog> DataTableToList(DataTable dt)
        {
            // Only converts a table that is already loaded; no query is issued for it here.
            return dal.DataTableToList(dt);
        }
        #endregion

        #region 获取全部数据 DataTable GetAllList() 排序
        /// <summary>
        /// 获取全部数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllList()
        {
            return dal.GetAllList();
        }

        /// <summary>
        /// 获取全部数据 排序
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllList(string orderOther)
        {
            return dal.GetAllList(orderOther);
        }

        /// <summary>
        /// 根据父节点 获取清单
        /// </summary>
        /// <param name="parentIdList"></param>
        /// <returns></returns>
        public DataTable GetListByParentIDList(string parentIdList)
        {
            // The parent IDs travel as one string; the data layer decides how it is split and
            // matched.
            return dal.GetListByParentIDList(parentIdList);
        }


        /// <summary>
        /// 获取比Idx大的子目录 根据父ID
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="idx"></param>
        /// <returns></returns>
        public DataTable GetBiggerIdxsCatalogList(int parentId, int idx)
        {
            // Both numbers are forwarded; the comparison with idx is carried out by the data
            // layer.
            return dal.GetBiggerIdxsCatalogList(parentId, idx);
        }
        #endregion

        #region 插入后查询 最后的id InsertAndSelectLastId(Model.CustomListingCatalog model)
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public string InsertAndSelectLastId(Model.CustomListingCatalog model)
        {
            // Unlike Insert, the result comes back as a string, taken straight from the data
            // layer.
            return dal.InsertAndSelectLastId(model);
        }
        #endregion

        /// <summary>
        /// 带父ID批量插入
        /// </summary>
        /// <param name="list"></param>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public bool InsertPlus(List<Model.CustomListingCatalog> list,int parentId=-1)
        {
            // Forwards the whole list together with the optional parent, which is -1 when the
            // caller gives none.
            return dal.InsertPlus(list, parentId);
        }

        /// <summary>
        /// 更改清单目录排序
        /// </summary>
        /// <param name="id"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        public bool UpdateCustomListingCatalogSort(int id, int sort)
        {
            // Only the sort value of the one row identified by id is targeted.
            return dal.UpdateCustomListingCatalogSort(id, sort);
        }

        /// <summary>
        /// 更改清单目录名称
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool UpdateCustomListingCatalogName(int id, string name)
        {
            // Changes only the name of the row identified by id.
            return dal.UpdateCustomListingCatalogName(id, name);
        }
    }
}
