using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing.Interface
{
    public interface IListing
    {
        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();

        /// <summary>
        /// 得到顺序号的最大值
        /// </summary>
        int GetMaxIdx();

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(Model.Listing model);

        /// <summary>
        /// 增加一批数据
        /// </summary>
        bool Insert(List<Model.Listing> list);

        /// <summary>
        /// 业务使用的添加清单
        /// </summary>
        bool InsertPlus(List<Model.Listing> list);

        /// <summary>
        /// 业务使用的添加清单
        /// </summary>
        bool InsertAt(List<Model.Listing> list);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Model.Listing model);

        /// <summary>
        /// 更新指定字段
        /// </summary>
        bool Update(string fieldName, string fieldValue, string id);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int ID);

        /// <summary>
        /// 批量删除数据
        /// </summary>
        bool DeleteList(string IDlist);

        /// <summary>
        /// 依据条件删除数据
        /// </summary>
        bool Delete(string where);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.Listing GetModel(int ID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.Listing GetModel(string bh);

        /// <summary>
        /// 数据库的数据转换为实体
        /// </summary>
        Model.Listing DataRowToModel(DataRow row);

        /// <summary>
        /// 得到一个实体list
        /// </summary>
        DataSet GetList(string strWhere);

        /// <summary>
        /// 得到list
        /// </summary>
        DataSet SelectListWhere(string strWhere);
    }
}
