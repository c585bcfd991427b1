using System.Data;
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Core.Standard.Model;
namespace RaldaZa.QD2013.Data.Core.Standard.Interface
{
    /// <summary>
    /// IProjectType
    /// </summary>
    public interface IProjectType
    {
        #region  BasicMethod

        /// <summary>
        /// Highest ID in use; a new row can use one more.
        /// </summary>
        int GetMaxId();
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(Model.ProjectType model);
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Insert(List<Model.ProjectType> list);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Model.ProjectType model);
        /// <summary>
        /// Sets one named column of one row; fieldName is a column name.
        /// </summary>
        bool Update(string fieldName, string fieldValue, string id);
        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int ID);
        /// <summary>
        /// IDlist is a single string holding several IDs.
        /// </summary>
        bool DeleteList(string IDlist);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.ProjectType GetModel(int ID);

        /// <summary>
        /// 返回项目名称对应的对象
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        Model.ProjectType GetModel(string typeName);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Model.ProjectType DataRowToModel(DataRow row);


        /// <summary>
        /// 获得数据列表
        /// </summary>
        DataSet GetList(string strWhere);

        #endregion  BasicMethod
    }
}
