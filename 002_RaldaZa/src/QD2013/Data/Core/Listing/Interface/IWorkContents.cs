using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Guide;
using RaldaZa.QD2013.Data.Core.Guide.Model;
using RaldaZa.QD2013.Data.Core.Listing.Model;


namespace RaldaZa.QD2013.Data.Core.Listing.Interface
{
    public interface IWorkContents
    {
        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(Model.WorkContents model);

        /// <summary>
        /// 增加一批数据
        /// </summary>
        bool Insert(List<Model.WorkContents> list);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Model.WorkContents model);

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
        Model.WorkContents GetModel(int ID);

        /// <summary>
        /// 数据库的数据转换为实体
        /// </summary>
        Model.WorkContents DataRowToModel(DataRow row);

        /// <summary>
        /// 得到一个实体list
        /// </summary>
        /// <param name="strWhere"></param>
        DataSet GetList(string strWhere);

        /// <summary>
        /// 获取清单下工作内容
        /// </summary>
        DataSet GetWorkContentsByRationID(string listingID, string strWhere);

        /// <summary>
        /// 查询或创建
        /// </summary>
        /// <param name="content"></param>
        bool FindOrCreate(List<Model.WorkContents> content);
    }
}
