/*
 * Contract for data access to listing records: basic create, read, update and delete, plus
 * extended queries that return DataSets, DataTables or model lists. Many members take filter or id
 * text as plain strings (strWhere, where, IDlist, bh). The single-model Insert returns an int,
 * while the list overloads return bool.
 */
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing.Interface
{
    public interface IListing
    {
        #region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();

        /// <summary>
        ///得到ListCount子表下最大一级条目bh号
        /// </summary>
        /// <returns></returns>
        int GetMaxIdx();


        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(Model.Listing model);


        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool Insert(List<Model.Listing> list);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool InsertPlus(List<Model.Listing> list);

        /// <summary>
        /// Takes a list like Insert and InsertPlus and also reports success as bool.
        /// </summary>
        bool InsertAt(List<Model.Listing> list);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Model.Listing model);
        /// <summary>
        /// Updates one named field for one id, with the value and id both passed as strings.
        /// </summary>
        bool Update(string fieldName, string fieldValue, string id);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int ID);
        /// <summary>
        /// The ids arrive as one string, not as a collection of ints.
        /// </summary>
        bool DeleteList(string IDlist);
        /// <summary>
        /// Overloads are chosen by static argument type: Delete(5) calls Delete(int ID), but
        /// Delete("5") binds here, so the string is taken as the where argument.
        /// </summary>
        bool Delete(string where);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.Listing GetModel(int ID);

        /// <summary>
        /// GetModel(12) calls the int overload, while GetModel("12") binds here and uses the value
        /// as bh.
        /// </summary>
        Model.Listing GetModel(string bh);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.Listing DataRowToModel(DataRow row);


        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetList(string strWhere);
        /// <summary>
        /// 获取指定条件下工料机
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        DataSet SelectListWhere(string strWhere);
        #endregion  BasicMethod

        #region 扩展查询
        /// <summary>
        /// Counterpart of Update(fieldName, fieldValue, id) that takes where text in place of a
        /// single id.
        /// </summary>
        bool UpdateByWhere(string fieldName, string fieldValue, string where);
        bool DeleteLikeBh(string bh);
        /// <summary>
        /// Available without arguments, or with filter text in the next overload.
        /// </summary>
        DataSet GetAllList();
        DataSet GetAllList(string strWhere);
        /// <summary>
        /// Returns typed models, where GetList and GetAllList return DataSets.
        /// </summary>
        List<Model.Listing> GetModelList(string strWhere);
        List<Model.Listing> DataTableToList(DataTable dt);
        DataTable GetListByCondition(string param);
        DataTable GetListByLeftJoinCondition();
        DataTable GetListByBH(string bh);
        DataTable GetAllListByBHList(string bhList);
        DataTable GetListByCatalogId(string ClassId);
        DataTable GetListByCatalogIdList(string ClassId);
        DataTable GetListByCodeAndDq(string code, string dq);
        DataTable GetListByQDBHRange(string str);
        DataTable GetListByMCAndDW(string name);
        DataTable GetListByMcOrDwOrBH(string mc);
        #endregion

    }
}
