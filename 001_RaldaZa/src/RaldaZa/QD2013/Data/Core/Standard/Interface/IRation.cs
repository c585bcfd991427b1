using System.Data;
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard.Interface
{
    /// <summary>
    /// IRation
    /// </summary>
    public interface IRation
    {
        #region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();
        /// <summary>
        /// 得到子目最大索引
        /// </summary>
        int GetMaxIdx();

        /// <summary>
        /// 得到子目最大索引
        /// </summary>
        /// <param name="deid">指定的定额</param>
        /// <returns></returns>
        int GetMaxIdx(string deid); 
        /// <summary>
        /// 得到from到to
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        int GetMaxIdx(string from,string to);
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(Model.BaseModel model);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(List<Model.BaseModel> list);
        /// <summary>
        /// Bulk insert that assigns new IDs to the rows.
        /// </summary>
        int InsertNew(List<Model.BaseModel> list);
        /// <summary>
        /// Bulk insert that keeps the IDs the models already carry, so those IDs must be unique.
        /// </summary>
        int InsertNewWithoutNewId(List<Model.BaseModel> list);
        /// <summary>
        /// Updates one ration, returning true on success.
        /// </summary>
        bool Update(Model.BaseModel model);

        /// <summary>
        /// Sets one named column of one row; fieldName is a column name, not a value.
        /// </summary>
        bool Update(string fieldName,string fieldValue,string id);

        /// <summary>
        /// 迭代更新定额法费
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        bool UpdateMcByBh(List<Model.Ration> list);

        /// <summary>
        /// 迭代定额单位
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        bool UpdateDwByBh(List<Model.Ration> list);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int ID);

        /// <summary>
        /// IDlist is a single string holding several IDs.
        /// </summary>
        bool DeleteList(string IDlist);

        /// <summary>
        /// 根据定额编号删除定额
        /// </summary>
        /// <returns></returns>
        bool DeleteByBh(string Bh);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.BaseModel GetModel(int ID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.BaseModel DataRowToModel(DataRow row);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetList(string strWhere);
        /// <summary>
        /// Like GetList, filtered by the same where clause.
        /// </summary>
        DataSet GetListWithoutPT(string strWhere);

        /// <summary>
        /// 获取数据列表并左连诶RationCatalog Linecount表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        DataSet GetListByLeftJoinCatalog(string strWhere);

        
        /// <summary>
        /// Returns rows for exception handling, filtered by strWhere.
        /// </summary>
        DataTable GetAbnormalList(string strWhere); 
        /// <summary>
        /// Labour cost of one ration, as a decimal.
        /// </summary>
        decimal GetRGF(string deid);
        /// <summary>
        /// Material cost of one ration, as a decimal.
        /// </summary>
        decimal GetCLF(string deid);
        /// <summary>
        /// Machinery cost of one ration, as a decimal.
        /// </summary>
        decimal GetJXF(string deid);
        /// <summary>
        /// Deletes the rows named in deleteIdList and stores models in their place, in one call.
        /// </summary>
        bool Replace(List<Model.BaseModel> models,string deleteIdList);

        /// <summary>
        /// 根据定额号获取人材机组成
        /// </summary>
        /// <returns></returns>
        DataTable GetRationZcByBh(string debh);

        /// <summary>
        /// 获取标准定额所有的工费
        /// </summary>
        /// <returns></returns>
        List<string> GetWorkId();

        #endregion  BasicMethod
    }
}
