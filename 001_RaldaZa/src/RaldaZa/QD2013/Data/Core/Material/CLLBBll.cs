/*
 * Thin business layer over ICLLB that creates a CLLB data object from the path and password and
 * forwards each call. Its only logic of its own is DataTableToList, which maps rows to models
 * through the data layer, and the ID and ParentId lookups. Those lookups build a where clause and
 * pass it to GetListById, which orders by SortId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Material.Interface;
using RaldaZa.QD2013.Data.Core.Material.Model;

namespace RaldaZa.QD2013.Data.Core.Material
{
    public class CLLBBll
    {
        private readonly ICLLB dal = null;
        public CLLBBll(String path,String pwd)
        {
            dal = new CLLB(path, pwd);
        }
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }
        public int GetMaxSortId()
        {
            return dal.GetMaxSortId();
        }
        public bool Insert(Model.CLLB model)
        {
            return  dal.Insert( model);
        }
        public string InsertAndSelectLastId(Model.CLLB model)
        {
            return dal.InsertAndSelectLastId(model);
        }
        public bool Update(Model.CLLB model)
        {
            return dal.Update(model);
        }
        public bool Delete(int ID)
        {
           return dal.Delete(ID);
        }

        public bool DeleteEncumbrance()
        {
            return dal.DeleteEncumbrance();
        }
        public bool Delete(String IDlist )
        {
            return dal.Delete(IDlist );
        }
        public Model.CLLB GetModel(int ID)
        {
            return dal.GetModel(ID);
        }
        public List<Model.CLLB> GetModelList(string strWhere)
        {
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// Null models are skipped, and an empty table gives an empty list.
        /// </summary>
        public List<Model.CLLB> DataTableToList(DataTable dt)
        {
            List<Model.CLLB> modelList = new List<Model.CLLB>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.CLLB model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = dal.DataRowToModel(dt.Rows[n]);
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
                }
            }
            return modelList;
        }
        public  DataTable GetAllList()
        {
            return dal.GetList("");
        }
        public DataTable GetAllListById(String id)
        {
            // The string is placed after "ID=" as given, so it must be a number or another valid
            // SQL value.
            return dal.GetListById("ID=" + id);
        }
        public DataTable GetAllListById(int id)
        {
            return dal.GetListById("ID=" + id);
        }
        public DataTable GetAllListByParentId(String parentId)
        {
            // Filters on ParentId through GetListById, returning rows ordered by SortId. The
            // string form is written in unchanged.
            return dal.GetListById("ParentId=" + parentId);
        }
        public DataTable GetAllListByParentId(int parentId)
        {
            return dal.GetListById("ParentId=" + parentId);
        }

        public bool UpdateSort(int id, int sort)
        {
            return dal.UpdateSort(id, sort);
        }
        public bool UpdateName(int id, String name)
        {
            return dal.UpdateName(id, name);
        }
    }
}
