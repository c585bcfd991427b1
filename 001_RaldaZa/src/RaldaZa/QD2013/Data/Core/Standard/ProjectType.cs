/*
 * Stores and reads project types through BaseSqliteDbDal, narrowing its generic insert, update,
 * delete and lookup methods to Model.ProjectType. The constructor points the instance's
 * DefaultDbPath, and also the shared XConstContainer.BaseDir, at the given path. It builds its own
 * SELECT, MAX and INSERT text against ProjectTypeTable.
 */
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    public class ProjectType : BaseSqliteDbDal, IProjectType
    {
        public ProjectType(string path,string pwd)
        {
            if (pwd == null)
            {
                DefaultDbPath = path;
            }
            else
            {
                DefaultDbPath = path;
            }
            // BaseDir is reached through the type, so it is static, and every new instance
            // overwrites it for all code that reads it.
            XConstContainer.BaseDir= path;
        }
        #region
        public int GetMaxId()
        {
            var pp= new PoorProvider();
            return pp.GetMaxId(XConstContainer.ProjectTypeTable);
        }

        public int Insert(Model.ProjectType model)
        {
            return base.Insert(model);
        }

        public int Insert(List<Model.ProjectType> list)
        {
            // The list is copied into a List<BaseModel> because that is the type the base Insert
            // accepts.
            return base.Insert(new List<BaseModel>(list));
        }

        public bool Update(Model.ProjectType model)
        {
            return base.Update(model);
        }

        public bool Update(string fieldName, string fieldValue, string id)
        {
            return base.Update(fieldName, fieldValue, id);
        }
        public bool Delete(int ID)
        {
            return base.Delete(ID);
        }

        public bool DeleteList(string IDlist)
        {
             return base.Delete(IDlist);
        }
        public Model.ProjectType GetModel(int ID)
        {
             return (Model.ProjectType)base.GetModel(ID);
        }
        public Model.ProjectType GetModel(string typeName)
        {
            // The result of the base name lookup is cast, so any other model type there throws
            // InvalidCastException.
            return (Model.ProjectType)base.GetModel(typeName);
        }
        public Model.ProjectType DataRowToModel(DataRow row)
        {
            var model = new Model.ProjectType();

            // A null row yields an empty model, and each of the three columns must exist in the
            // row.
            if (row != null)
            {
                model.ID.Value=row["ID"] == null ? null : row["ID"].ToString();
                model.TypeName.Value=row["TypeName"] == null ? null : row["TypeName"].ToString();
                model.Explan.Value=row["Explan"] == null ? null : row["Explan"].ToString();
            }

            return model;
        }
        public DataSet GetList(string strWhere)
        {
            // An empty strWhere leaves out WHERE, and rows are ordered by the ProjectTypeSort
            // column.
            string listSql = $"select * from {XConstContainer.ProjectTypeTable} {( strWhere != "" ? " where " + strWhere : null)} order by {XConstContainer.ProjectTypeSort}";
            return DbProvider.Query(listSql);
        }

        public int GetMaxField(string FieldName)
        {
            // FieldName goes into the SQL as given, wrapped in convert(FieldName,4). The query
            // runs outside the try, so its errors propagate. A result that int.Parse cannot read,
            // such as the empty string an empty table's MAX gives, returns 1.
            string strSql="select max(convert("+ FieldName + ",4))" +
                " as maxdeid from " + XConstContainer.ProjectTypeTable + "";

            DataTable dt = DbProvider.Query(strSql).Tables[0];
            try
            {
                 return int.Parse(dt.Rows[0][0].ToString());
            }
            catch (Exception )
            {
                return 1;
            }
        }  
        #endregion  成员方法
        public string GenergalInsertSql(Model.ProjectType model)
        {
             StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into " + XConstContainer.ProjectTypeTable + " (");
            strSql.Append("ID,TypeName,Explan,Sort)");
            strSql.Append(" values (");
            strSql.Append("'"+EscapeLiteral(model.ID.Value)+"',");
            strSql.Append("'"+EscapeLiteral(model.TypeName.Value)+"',");
            strSql.Append("'"+EscapeLiteral(model.Explan.Value)+"',");
            // Sort is always written as 1. ID, TypeName and Explan are quoted after EscapeLiteral
            // doubles single quotes, and a null value is written as ''.
            strSql.Append("1)");
            return strSql.ToString();
        }
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
