/*
 * Declares the operations that CLB implements over the CLB table. They cover id and code lookups,
 * single and batch inserts, updates of a whole model or of one named field, and deletes by one id
 * or by an id list string. They also cover row-to-model mapping and queries that take a
 * where-clause string and return DataTables. Every model parameter and result is
 * Material.Model.BaseModel, so implementations work on that base type. Insert and InsertAt each
 * have an overload that takes a second list, zcList, beside the main one.
 */
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Material.Model;

namespace RaldaZa.QD2013.Data.Core.Material.Interface
{
	/// <summary>
	/// 接口层CLB
	/// </summary>
	public interface ICLB
	{
		#region  BasicMethod

        /// <summary>
        /// 获取材料表中最大ID
        /// </summary>
        int GetMaxId();
        /// <summary>
        /// Takes a code string and returns a string, where GetMaxId returns an int.
        /// </summary>
        string GetMaxCLBH(string clbh);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(RaldaZa.QD2013.Data.Core.Material.Model.BaseModel model);

        /// <summary>
        /// 批量插入材料
        /// </summary>
        /// <param name="list"></param>
        int Insert(List<RaldaZa.QD2013.Data.Core.Material.Model.BaseModel> list);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(RaldaZa.QD2013.Data.Core.Material.Model.BaseModel model);

        /// <summary>
        /// 更新某一字段
        /// </summary>
        bool Update(string fieldName, string fieldValue, string id);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int ID);
        /// <summary>
        /// 批量删除数据
        /// </summary>
        bool Delete(string IDlist);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        RaldaZa.QD2013.Data.Core.Material.Model.BaseModel GetModel(int ID);


        /// <summary>
        /// 以ID方式得到一个对象实体
        /// </summary>
        RaldaZa.QD2013.Data.Core.Material.Model.BaseModel DataRowToModel(DataRow row);
        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetList(string strWhere);

        /// <summary>
        /// 获得同型材料数据
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        DataTable UpdataIsTong(string strWhere);
        /// <summary>
        /// 获得非同型材料表数据
        /// </summary>
        DataTable UpdataIsNotTong(string strWhere);

        /// <summary>
        /// 获得转换材料数据列表
        /// </summary>
        DataTable GetConvertList(string strWhere);
        /// <summary>
        /// 获得异常材料数据列表
        /// </summary>
        DataTable GetAbnormalList(string strWhere);

        /// <summary>
        /// Takes an int parentId and returns a decimal, the only decimal result in this interface.
        /// </summary>
        decimal GetCLDJ(int parentId);


		#endregion  BasicMethod
        /// <summary>
        /// Returns a string, whereas the single-model Insert returns an int.
        /// </summary>
        string InsertAndSelectLastId(RaldaZa.QD2013.Data.Core.Material.Model.BaseModel model);

        //新加材料行材料级差
        string InsertAtAndSelectLastId(RaldaZa.QD2013.Data.Core.Material.Model.BaseModel model);

        int InsertAt(List<RaldaZa.QD2013.Data.Core.Material.Model.BaseModel> list);

        //revit接口新增材料
        int InsertAt(List<RaldaZa.QD2013.Data.Core.Material.Model.BaseModel> list, List<RaldaZa.QD2013.Data.Core.Material.Model.BaseModel> zcList);

        //revit接口新增材料
        int Insert(List<RaldaZa.QD2013.Data.Core.Material.Model.BaseModel> list,List<RaldaZa.QD2013.Data.Core.Material.Model.BaseModel> zcList);

        string GetNewCLBHByLb(string cllb);

        /// <summary>
        /// Takes a string and a double zzssl and returns a DataTable, not a bool as the Update
        /// members do.
        /// </summary>
        DataTable UpdataZZS(string s, double zzssl);

        /// <summary>
        /// Takes the same where-clause parameter and gives the same DataTable result as GetList.
        /// </summary>
        DataTable GetList2012(string strWhere);
    }
}
