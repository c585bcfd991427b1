using System.Data;
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Core.Material.Model;

namespace RaldaZa.QD2013.Data.Core.Material.Interface
{
	/// <summary>
	/// ICLB
	/// </summary>
	public interface ICLB
	{
        #region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        int GetMaxId();

        /// <summary>
        /// 得到对应的材料编号
        /// </summary>
        string GetMaxCLBH(string clbh);
		/// <summary>
		/// 增加一条数据
		/// </summary>
		int Insert(BaseModel model);
		/// <summary>
		/// 增加一条数据
		/// </summary>
        int Insert(List<BaseModel> list);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(BaseModel model);
        /// <summary>
        /// Sets one named column of one row; fieldName is a column name.
        /// </summary>
        bool Update(string fieldName,string fieldValue,string id);
		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int ID);
        /// <summary>
        /// Overload taking several IDs packed into one string.
        /// </summary>
        bool Delete(string IDlist);

        /// <summary>
		/// 得到一个对象实体
		/// </summary>
        BaseModel GetModel(int ID);


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        BaseModel DataRowToModel(DataRow row);


		/// <summary>
		/// 获得数据列表
		/// </summary>
		DataTable GetList(string strWhere);
        /// <summary>
        /// Returns a DataTable of rows, filtered by strWhere.
        /// </summary>
        DataTable UpdataIsTong(string strWhere);
        /// <summary>
        /// Counterpart to UpdataIsTong, with the same where-clause input.
        /// </summary>
        DataTable UpdataIsNotTong(string strWhere);
        /// <summary>
        /// Returns rows prepared for conversion, filtered by strWhere.
        /// </summary>
        DataTable GetConvertList(string strWhere);

        /// <summary>
        /// 获得进行异常处理数据
        /// </summary>
        DataTable GetAbnormalList(string strWhere);
		#endregion  BasicMethod
		/// <summary>
		/// Returns a unit price for the record given by parentId, as a decimal.
		/// </summary>
		decimal GetCLDJ(int parentId);
        /// <summary>
        /// Inserts one record and returns the new row's ID as a string.
        /// </summary>
        string InsertAndSelectLastId(BaseModel model);
        /// <summary>
        /// Positional form of InsertAndSelectLastId.
        /// </summary>
        string InsertAtAndSelectLastId(BaseModel model);
        /// <summary>
        /// Positional bulk insert; returns an int count, not a bool.
        /// </summary>
        int InsertAt(List<BaseModel> list);
        /// <summary>
        /// zcList carries the composition rows to insert along with the list.
        /// </summary>
        int InsertAt(List<BaseModel> list,List<Model.BaseModel> zcList);
        /// <summary>
        /// Same as Insert(list) plus composition rows in zcList.
        /// </summary>
        int Insert(List<BaseModel> list, List<Model.BaseModel> zcList);
        /// <summary>
        /// 获取对应的材料编号
        /// </summary>
        /// <param name="cllb"></param>
        /// <returns></returns>
        string GetNewCLBHByLb(string cllb);

        /// <summary>
        /// 更新增值税（造价通用）
        /// </summary>
        /// <param name="zzsbh">增值税编号</param>
        /// <param name="zzssl">增值税税率</param>
        /// <returns></returns>
        DataTable UpdataZZS(string zzsbh, double zzssl);

        /// <summary>
        /// Variant of GetList with the same where-clause input.
        /// </summary>
        DataTable GetList2012(string strWhere);
    }
}
