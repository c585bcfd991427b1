/*
 * Gives callers of ration content a thin layer over an IRationContent built as a RationContent
 * from a path and password. Inserts, deletes, updates and filtered queries forward to that object.
 * GetAllModelList and GetAllZcModelList both take the first table of GetAllList and map its rows
 * with this class's own partial mappers. DataTableToList uses the data object's mapper instead.
 */
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using System;
using System.Collections.Generic;
using System.Data;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    public class CustomRationContentBll
    {
        /// <summary>
        /// Created once in the constructor and shared by every call.
        /// </summary>
        private readonly IRationContent dal;
        public CustomRationContentBll(string path,string pwd)
        {
            dal = new RationContent(path, pwd);
        }
        public int Insert(List<BaseModel> list)
        {
            return dal.Insert(list);
        }

        public int InsertZc(List<BaseModel> list)
        {
            return dal.InsertZc(list);
        }

        public DataTable GetAllList()
        {
            // Takes Tables[0] straight from the result.
            return dal.GetAllList().Tables[0];
        }

        public List<BaseModel> GetAllModelList()
        {
            // Returns an empty list, never null, when there is no result or no table. Otherwise
            // every row is added as mapped.
            var ds = dal.GetAllList();
            var l = new List<BaseModel>();
            if (ds==null)
            {
                return l;
            }

            if (ds.Tables.Count==0)
            {
                return l;
            }

           
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                l.Add(DataRowToModel(row));
            }

            return l;
        }


        public List<BaseModel> GetAllZcModelList()
        {
            // Reads the same GetAllList result as GetAllModelList; only the mapper differs, since
            // DataRowToZcModel reads a different set of columns.
            var ds = dal.GetAllList();
            var l = new List<BaseModel>();
            if (ds == null)
            {
                return l;
            }

            if (ds.Tables.Count == 0)
            {
                return l;
            }


            foreach (DataRow row in ds.Tables[0].Rows)
            {
                l.Add(DataRowToZcModel(row));
            }

            return l;
        }
        public DataTable GetListByDEID(string deId)
        {
            // deId is inserted as is, giving the filter Ration_id=deId, so it must be bare ID
            // text.
            return dal.GetList("Ration_id=" + deId + "").Tables[0];
        }

        public DataTable GetZcListByParentId(string parentId)
        {
            // parentId is likewise inserted as is after parent_id=.
            return dal.GetZcList($"parent_id={parentId}").Tables[0];
        }

        public bool Delete(string idlist)
        {
            return dal.Delete(idlist);
        }

        public Boolean DeleteZc(string idlist)
        {
            return dal.DeleteZc(idlist);
        }

        public bool Update(BaseModel model)
        {
            return dal.Update(model);
        }

        public bool UpdateZc(BaseModel model)
        {
            return dal.UpdateZc(model);
        }
        public List<BaseModel> DataTableToList(DataTable dt)
        {
            List<BaseModel> modelList = new List<BaseModel>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // Rows mapped to null are skipped, and an empty table gives an empty list.
                    BaseModel model = dal.DataRowToModel(row);
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
                }
            }
            return modelList;
        }


        private BaseModel DataRowToModel(DataRow row)
        {
            // Maps nine columns, with DEBH going into Sn; every other property keeps the model's
            // default. A null row yields an empty model.
            var model = new Model.CustomRationContent();

            if (row != null)
            {
                model.ID.Value=row["ID"].ToString();
                model.RatId.Value=row["RATION_ID"].ToString();
                model.Parent_Id.Value=row["PARENT_ID"].ToString();
                model.BelongTo.Value=row["BELONGTO"].ToString();
                model.BigType.Value=row["BIGTYPE"].ToString();
                model.TypeSign.Value=row["TYPESIGN"].ToString();
                model.ItemNumber.Value=row["ITEMNUMBER"].ToString();
                model.Sn.Value=row["DEBH"].ToString();
                model.Unit.Value=row["UNIT"].ToString();
                model.Explan.Value=row["EXPLAN"].ToString();
             



            }

            return model;
        }

        private BaseModel DataRowToZcModel(DataRow row)
        {
            // Reads content-table columns such as RATION_ID, DEBH, SORT and ZCSORT, and each one
            // must exist in the row. A null row yields an empty model.
            var model = new Model.CustomRationContent();

            if (row != null)
            {
                model.ID.Value=row["ID"].ToString();
                model.RatId.Value=row["RATION_ID"].ToString();
                model.Parent_Id.Value=row["PARENT_ID"].ToString();
                model.Sn.Value=row["DEBH"].ToString();
                model.Explan.Value=row["EXPLAN"].ToString();
                model.Jxs.Value=row["JXS"].ToString();
                model.GlfRate.Value=row["GLFRATE"].ToString();
                model.GlfRmoney.Value=row["GLFRMONEY"].ToString();
                model.SortValue.Value=row["SORT"].ToString();
                model.ZcSortValue.Value=row["ZCSORT"].ToString();
                model.Gljhj.Value=row["GLJHJ"].ToString();
                model.Jsyhj.Value=row["JSYHJ"].ToString();
                model.Zjf.Value=row["ZJF"].ToString();
               
                model.Remark.Value=row["REMARK"].ToString();
                model.YLLZT.Value=row["RATIONYLLZT"].ToString();
                model.RationType.Value=row["RATIONTYPE"].ToString();
                model.LineCount.Value=row["LINECOUNT"].ToString();


            }

            return model;
        }

     
    }
}
