/*
 * Provides a business layer over ICLZC. The constructor gets the data-access object from
 * CLZCFactory.Instance(path, pwd), and every method forwards to it. The only extra work is
 * supplying fixed filters for the list queries or dropping a result. Behaviour such as missing-row
 * handling therefore depends on which implementation the factory returns.
 */
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Material.Model;
using RaldaZa.QD2013.Data.Core.Material.Interface;

namespace RaldaZa.QD2013.Data.Core.Material
{
    /// <summary>
    /// 辅材子表
    /// </summary>
    public class CLZCBll
    {
        /// <summary>
        /// This is set once in the constructor. Because calls go through the interface, overrides
        /// such as those in CustomCLZC take effect.
        /// </summary>
        private readonly ICLZC dal;

        public CLZCBll(string path, string pwd)
        {
            dal = CLZCFactory.Instance(path, pwd);
        }


        /// <summary>
        /// 获取最大的索引sort值
        /// </summary>
        /// <returns></returns>
        public int GetMaxSort()
        {
            return dal.GetMaxSort();
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Insert(Model.CLZC model)
        {
            return dal.Insert(model);
        }

        /// <summary>
        /// 一次性插入多条数据
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool Insert(List<BaseModel> list)
        {
            return dal.Insert(list);
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.CLZC model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int clId, int parentID)
        {
            return dal.Delete(clId, parentID);
        }

        /// <summary>
        /// 删除辅助材料
        /// </summary>
        public void DeleteEncumbrance()
        {
            // The bool from the data layer is discarded, so callers cannot tell whether any orphan
            // rows were removed.
            dal.DeleteEncumbrance();
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist, int parentID)
        {
            // IDlist is a comma-separated list of ints. In CLZC and CustomCLZC, items that do not
            // parse are skipped, and a null or empty list returns false.
            return dal.DeleteList(IDlist, parentID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public BaseModel GetModel(int clId, int parentID)
        {
            // CLZC throws when no row matches, while CustomCLZC returns null, so the result
            // depends on the factory's choice.
            return dal.GetModel(clId, parentID);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int cl_id, int parent_id)
        {
            return dal.Exists(cl_id, parent_id);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetAllList()
        {
            // An empty filter makes GetList skip the WHERE clause and return the whole table.
            return dal.GetList("");
        }

        /// <summary>
        /// 获得自定义材料车间+辅材组成
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllCLBList()
        {
            return dal.GetCLBList("");
        }


        /// <summary>
        /// 获得自定义材料车间+辅材组成
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllCLBListNew()
        {
            return dal.GetCLBListNew("");
        }


        /// <summary>
        /// 获得自定义材料车间+辅材组成
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllCLBListByParentId(int parentId)
        {
            // The filter is passed as literal text, and parentId is an int concatenated as digits.
            return dal.GetCLBList("clmxda.parent_id=" + parentId);
        }

        /// <summary>
        /// 根据材料编号获取材料组成
        /// </summary>
        /// <param name="parent_bh"></param>
        /// <returns></returns>
        public DataTable GetCLZCByCLBH(string parent_bh)
        {
            return dal.GetCLZCByCLBH(parent_bh);
        }

        /// <summary>
        /// 根据材料ID获取材料组成
        /// </summary>
        /// <param name="parent_id"></param>
        /// <returns></returns>
        public DataTable GetCLZCByCLID(int parent_id)
        {
            return dal.GetCLZCByCLID(parent_id);
        }

        /// <summary>
        /// 获取2012定额分类数据
        /// </summary>
        /// <param name="parent_id"></param>
        /// <returns></returns>
        public DataTable GetCLZCByCLID2012(int parent_id)
        {
            return dal.GetCLZCByCLID2012(parent_id);
        }




        /// <summary>
        /// This uses the parameterised single-row insert, which writes model.sort into the index
        /// column.
        /// </summary>
        public bool InsertNew(Model.CLZC model)
        {
            return dal.InsertNew(model);
        }
    }
}
