using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Material.Model;

namespace RaldaZa.QD2013.Data.Core.Material.Interface
{
	/// <summary>
	/// 接口层CLZC
	/// </summary>
	public interface ICLZC
	{
		#region  BasicMethod
        /// <summary>
        /// The next sub-material sort value is built on top of this maximum.
        /// </summary>
        int GetMaxSort();
        /// <summary>
        /// 获取材料与子材料中最大ID
        /// </summary>
        int GetMaxId();
        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool Insert(RaldaZa.QD2013.Data.Core.Material.Model.BaseModel model);

        /// <summary>
        /// 批量插入
        /// </summary>
        /// <param name="list"></param>
        bool Insert(List<RaldaZa.QD2013.Data.Core.Material.Model.BaseModel> list);
        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(RaldaZa.QD2013.Data.Core.Material.Model.BaseModel model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        bool Delete(int clId, int parentId);

        /// <summary>
        /// 批量删除
        /// </summary>
        bool DeleteList(string clIdList, int parentId);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        RaldaZa.QD2013.Data.Core.Material.Model.BaseModel GetModel(int clId,int parentId);


        /// <summary>
        /// 以ID方式得到一个对象实体
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        RaldaZa.QD2013.Data.Core.Material.Model.BaseModel DataRowToModel(DataRow row);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataTable GetList(string strWhere);

        /// <summary>
        /// 获得材料表数据列表
        /// </summary>
        DataTable GetCLBList(string strWhere);

        /// <summary>
        /// 获得材料表数据列表NEW
        /// </summary>
        DataTable GetCLBListNew(string strWhere);

        /// <summary>
        /// 依据ID获取子材料数据
        /// </summary>
        /// <param name="parent_id"></param>
        /// <returns></returns>
        DataTable GetCLZCByCLBH(string parent_bh);

        /// <summary>
        /// Looks up by numeric parent id, while GetCLZCByCLBH looks up by parent number.
        /// </summary>
        DataTable GetCLZCByCLID(int parent_id);

        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="cl_id"></param>
        /// <param name="parent_id"></param>
        /// <returns></returns>
        bool Exists(int cl_id, int parent_id);
        #endregion  BasicMethod

        /// <summary>
        /// Sub-materials are keyed by the pair of material id and parent id, so one material can
        /// appear under many parents.
        /// </summary>
        bool InsertAt(RaldaZa.QD2013.Data.Core.Material.Model.BaseModel model);//revit接口数据插入

        bool InsertAt(List<RaldaZa.QD2013.Data.Core.Material.Model.BaseModel> list);//revit接口数据插入

        /// <summary>
        /// Same as GetCLZCByCLID, but for the 2012 layout.
        /// </summary>
        DataTable GetCLZCByCLID2012(int parentId);

        /// <summary>
        /// Takes the concrete CLZC model and not BaseModel.
        /// </summary>
        bool InsertNew(RaldaZa.QD2013.Data.Core.Material.Model.CLZC model);

        /// <summary>
        /// Removes orphaned sub-material rows in bulk.
        /// </summary>
        bool DeleteEncumbrance();
	}
}
