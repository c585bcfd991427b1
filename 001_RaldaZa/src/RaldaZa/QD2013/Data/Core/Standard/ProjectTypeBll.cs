/*
 * Forwards project-type work to a ProjectType data object created from the given path and
 * password, returning its results unchanged. GetAllList passes an empty filter, so
 * ProjectType.GetList adds no WHERE and orders rows by the sort column; the first table is
 * returned. Delete(string) maps to DeleteList.
 */
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using System.Collections.Generic;
using System.Data;
 
namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// 业务逻辑类ProjectType 的摘要说明。
    /// </summary>
    public class ProjectTypeBll
    {
        /// <summary>
        /// Created in the constructor; building it also sets XConstContainer.BaseDir to path.
        /// </summary>
        private readonly IProjectType dal;
        /// <summary>
        /// 标准定额工程类型构造器
        /// </summary>
        /// <param name="path"></param>
        /// <param name="pwd"></param>
        public  ProjectTypeBll(string path,string pwd)
        {
            dal = new ProjectType(path, pwd);
        }

        public  int GetMaxId()
		{
            return dal.GetMaxId();
		}

        public int Insert(List<Model.ProjectType> list)
        {
            return dal.Insert(list);
        }

        public bool Update(Model.ProjectType model)
        {
            return dal.Update(model);
        }

        public bool Update(string fieldName, string fieldValue, string id)
        {
            return dal.Update(fieldName, fieldValue, id);
        }
        public bool Delete(int ID)
        {
            return dal.Delete(ID);
        }
        public bool Delete(string IDlist)
        {
            return dal.DeleteList(IDlist);
        }
        public Model.ProjectType GetModel(int ID)
        {
            return dal.GetModel(ID);
        }
        public Model.ProjectType GetModel(string typeName)
        {
            return dal.GetModel(typeName);
        }

        public DataTable GetAllList()
        {
            return dal.GetList("").Tables[0];
        }

	
        

    }
}
