using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Listing.Model;
using RaldaZa.QD2013.Data.Core.Guide;
using RaldaZa.QD2013.Data.Core.Guide.Model;

namespace RaldaZa.QD2013.Data.Core.Listing.Interface
{
    public interface IProperties
    {
        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(Model.Properties model);

        /// <summary>
        /// 增加一批数据
        /// </summary>
        bool Insert(List<Model.Properties> list);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Model.Properties model);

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
        /// Returns a bool; no further documentation is given.
        /// </summary>
        bool DeleteEncumbrance();

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.Properties GetModel(int ID);

        /// <summary>
        /// 数据库的数据转换为实体
        /// </summary>
        Model.Properties DataRowToModel(DataRow row);

        /// <summary>
        /// 得到一个实体list
        /// </summary>
        /// <param name="strWhere"></param>
        DataSet GetList(string strWhere);

        /// <summary>
        /// 查询或创建属性
        /// </summary>
        /// <param name="list"></param>
        bool FindOrCreate(List<Model.Properties> list);
    }
}
