using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing.Interface
{
    public interface ICatalog
    {
        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(Model.Catalog model);

        /// <summary>
        /// 增加一批数据
        /// </summary>
        bool Insert(List<Model.Catalog> list);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Model.Catalog model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int ID);

        /// <summary>
        /// 批量删除数据
        /// </summary>
        bool DeleteList(string IDlist);

        /// <summary>
        /// Returns a bool; no further documentation is given.
        /// </summary>
        bool Encumbrance();

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.Catalog GetModel(int ID);

        /// <summary>
        /// 数据库的数据转换为实体
        /// </summary>
        Model.Catalog DataRowToModel(DataRow row);

        /// <summary>
        /// 得到一个实体list
        /// </summary>
        DataTable GetList(string strWhere);

        /// <summary>
        /// 业务上使用的插入目录
        /// </summary>
        bool InsertPlus(List<Model.Catalog> list, int parentId = -1);
    }
}
