/*
 * Gives callers one entry point to ration content rows by building a RationContent from a path and
 * password and forwarding most calls to it. GetListByDEID and GetListWithoutClbByDEID first parse
 * the DEID to an int and write it into filter text shaped for the method they call. GetRcByID and
 * DataTableToList cast the field back to RationContent to reach GetFullRationContent and
 * DataRowToModel. The rest return the data-access result unchanged.
 */
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Common;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Common.Db;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Dal;
using RaldaZa.File.Encrypt;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    public class RationContentBll
    {
        /// <summary>
        /// The casts in GetRcByID and DataTableToList rely on this always being the RationContent
        /// created in the constructor.
        /// </summary>
        private readonly IRationContent dal;
        public RationContentBll(string path, string pwd)
        {
            dal = new RationContent(path, pwd);
        }
        #region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }
        /// <summary>
        /// 得到最大排序号
        /// </summary>
        public int GetMaxSort(string deID)
        {
            // Forwards to GetMaxIdx, which returns the largest itemIndex among rows with that
            // DEID, and 0 for a non-numeric DEID.
            return dal.GetMaxIdx(deID);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel model)
        {
            return dal.Insert(model);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int InsertNew(RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel model)
        {
            return dal.InsertNew(model);
        }
        /// <summary>
        /// 批量插入数据
        /// </summary>
        public int Insert(List<BaseModel> list)
        {
            return dal.Insert(list);
        }

        /// <summary>
        /// 更新价格=人工费单价
        /// </summary>
        /// <returns></returns>
        public bool UpdatePrice()
        {
            return dal.UpdatePrice();
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(string fieldName, string fieldValue, string id)
        {
            return dal.Update(fieldName,fieldValue,id);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {
            return dal.Delete(ID);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool Delete(string IDlist)
        {
            return dal.Delete(IDlist);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteByDEID(int deid)
        {
            return dal.DeleteByDEID(deid);
        }
        /// <summary>
        /// 清除引用
        /// </summary>
        public bool DeleteEncumbrance()
        {
            return dal.DeleteEncumbrance();
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteByDEBHRange(string DEBHRange)
        {
            return dal.DeleteByDEBHRange(DEBHRange);
        }
        /// <summary>
        /// 得到数据实体
        /// </summary>
        public RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel GetModel(int ID)
        {

            return dal.GetModel(ID);
        }
        /// <summary>
        /// 得到数据实体
        /// </summary>
        public RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel GetModelNew(int ID)
        {

            return dal.GetModelNew(ID);
        }
        /// <summary>
        /// 得到数据实体
        /// </summary>
        public RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel GetModel(string clbh, string deid)
        {
            return dal.GetModel(clbh, deid);
        }

        /// <summary>
        /// 获得数据全部列表
        /// </summary>
        public DataTable GetAllList()
        {
            // An empty filter makes GetList return every RationContent6 row.
            return dal.GetList("").Tables[0];
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetListByDEID(string deId)
        {
           // A non-numeric deId becomes 0. The filter begins with " and" because GetList appends
           // it after "where 1=1", and the trailing order by sorts by itemIndex. So "15" yields
           // where 1=1 and DEID=15 order by itemIndex.
           int id;
           int.TryParse(deId, out id);
           return dal.GetList(" and DEID=" + id+ "  order by itemIndex").Tables[0];
        }

        /// <summary>
        /// 获得数据列表（去除主材信息）
        /// </summary>
        public DataTable GetListWithoutClbByDEID(string deId)
        {
            int id;
            int.TryParse(deId, out id);
            // There is no leading "and" here, because GetListWithoutClb puts the filter after a
            // plain where.
            return dal.GetListWithoutClb(" DEID=" + id).Tables[0];
        }


        public IDataReader GetRcByID(string deId)
        {
            int id;
            int.TryParse(deId, out id);
            // Returns only RationType '2' and '3' rows for the parsed DEID. The reader is handed
            // to the caller to close.
            return ((RationContent)dal).GetFullRationContent(" DEID=" + id +" and (RationType='2' or RationType='3' )");
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel> DataTableToList(DataTable dt)
        {
            // Produces one model per row through RationContent.DataRowToModel, so the table must
            // contain the columns that method reads, as tables from GetAllList and GetListByDEID
            // do. An empty table gives an empty list.
            List<RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel> modelList = new List<RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                RaldaZa.QD2013.Data.Core.Standard.Model.BaseModel model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new RaldaZa.QD2013.Data.Core.Standard.Model.RationContentModel();
                    model = ((RationContent)dal).DataRowToModel(dt.Rows[n]);
                    modelList.Add(model);
                }
            }
            return modelList;
        }
        #endregion  BasicMethod

    }
}
