/*
 * Wraps an IProperties data-access object for callers. The constructor obtains that object from a
 * DbContent built with the path and password, and the methods forward to it. DeleteList normalises
 * separators before forwarding, and GetModelList maps the first table of a GetList result into
 * Model.Properties objects.
 */
using System;
using System.Data;
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    public class PropertiesBll
    {
        private readonly IProperties dal;
        public PropertiesBll(string path, string pwd)
        {
            // The data-access object is taken from this DbContent's context member rather than
            // created with new, and the DbContent itself is not kept.
            DbContent dbcontent = new DbContent(1, path, pwd, "", "");
            this.dal = dbcontent.context;
        }

        public int GetMaxId()
        {
            return this.dal.GetMaxId();
        }
        public int Insert(Model.Properties model)
        {
            return dal.Insert(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.Properties model)
        {
            return dal.Update(model);
        }

        public bool FindOrCreate(List<Model.Properties> list)
        {
            return dal.FindOrCreate(list);
        }
        public bool Update(string fieldName, string fieldValue, string id)
        {
            return dal.Update(fieldName, fieldValue, id);


        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {
            return dal.Delete(ID);
        }

        /// <summary>
        /// Deletes the encumbrance.删除清单项目特征
        /// </summary>
        /// <returns></returns>
        public bool DeleteEncumbrance()
        {
            return dal.DeleteEncumbrance();
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string IDlist)
        {
            // After trimming, full-width commas and enumeration commas become ASCII commas, so
            // "4，5、6" turns into "4,5,6". A null IDlist throws here.
            IDlist = IDlist.Trim().Replace("，", ",").Replace("、", ",");
            return dal.DeleteList(IDlist);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.Properties GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Model.Properties> GetModelList(string strWhere)
        {
            // Only Tables[0] is converted, so the returned DataSet must hold at least one table.
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Model.Properties> DataTableToList(DataTable dt)
        {
            List<Model.Properties> modelList = new List<Model.Properties>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.Properties model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Rows mapped to null are skipped. The others keep table order, and an empty
                    // table gives an empty list.
                    model = dal.DataRowToModel(dt.Rows[n]);
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
                }
            }
            return modelList;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Passes an empty condition string through GetList.
            return GetList("");
        }
    }
}
