using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Guide.Model;

namespace RaldaZa.QD2013.Data.Core.Guide.Interface
{
    public interface IRationGuide
    {
        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(Model.RationGuide model);

        /// <summary>
        /// 增加一批数据
        /// </summary>
        bool Insert(List<Model.RationGuide> list);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Model.RationGuide model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int ID);

        /// <summary>
        /// 批量删除数据
        /// </summary>
        bool DeleteList(string IDlist);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.RationGuide GetModel(int ID);

        /// <summary>
        /// 根据清单ID、清单内容ID得到数据
        /// </summary>
        DataSet GetModelData(string listingID, string workID);

        /// <summary>
        /// 根据清单ID、清单内容ID得到一个对象实体
        /// </summary>
        Model.RationGuide GetModel(string listingID, string workID);

        /// <summary>
        /// 数据库的数据转换为实体
        /// </summary>
        Model.RationGuide DataRowToModel(DataRow row);

        /// <summary>
        /// 得到一个实体list
        /// </summary>
        DataSet GetList(string strWhere);
    }
}
