/*
 * Business facade over the listing data layer: every method forwards to _dal, which the
 * constructor always sets to a CustomListing. Calls that IListing offers go straight through, and
 * the methods it lacks cast _dal back to CustomListing. That cast always succeeds for the same
 * reason. GetModelList and DataTableToList turn query results into models through the data layer's
 * DataRowToModel, so each row also loads its content rows.
 */
using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;
using System.Collections.Generic;
using System.Data;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    public class CustomListingBll
    {
        /// <summary>
        /// Declared as the interface, but always holds a CustomListing instance, which the as casts
        /// below depend on.
        /// </summary>
        private readonly IListing _dal;

        public CustomListingBll(string path, string pwd)
        {
            this._dal = new CustomListing();
        }

        /// <summary>
        /// 描述：获取最大主键id
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            // Returns 0 for an empty table, because MAX there yields NULL.
            return this._dal.GetMaxField("ID");
        }

        /// <summary>
        /// 描述：获取最大序号
        /// </summary>
        /// <returns></returns>
        public int GetMaxIdx()
        {
            // Same rule as GetMaxId, applied to the idx column.
            return this._dal.GetMaxField("idx");
        }

        /// <summary>
        /// 描述：增加Listing数据
        /// </summary>
        /// <returns></returns>
        public int Insert(Model.Listing model)
        {
            return this._dal.Insert(model);
        }

        /// <summary>
        /// 描述：增加Listing数据
        /// </summary>
        /// <returns></returns>
        public bool Insert(List<Model.Listing> models)
        {
            // False when the list is empty or any item throws, in which case the batch is rolled
            // back.
            return this._dal.Insert(models);
        }

        /// <summary>
        /// 描述：增加Listing数据-批量插入
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public bool InsertAt(List<Model.Listing> models)
        {
            // Same batch rules as Insert(List), using the single-item InsertAt.
            return this._dal.InsertAt(models);
        }

        /// <summary>
        /// 描述：更新Listing数据
        /// </summary>
        /// <returns></returns>
        public bool Update(Model.Listing model)
        {
            // Also replaces the listing's content rows; a model that is not a CustomListing makes
            // it return false.
            return this._dal.Update(model);
        }

        /// <summary>
        /// 描述：更新Listing数据
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Update(string fieldName, string fieldValue, string id)
        {
            // fieldName must be a column name, since the data layer puts it into the statement
            // text.
            return this._dal.Update(fieldName, fieldValue, id);
        }

        /// <summary>
        /// 描述：更新Listing数据
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateByCatalogId(string fieldName, string fieldValue, string id)
        {
            // The cast cannot yield null, since the constructor only ever assigns a CustomListing.
            CustomListing temp = this._dal as CustomListing;
            return temp.UpdateByCatalogId(fieldName, fieldValue, id);
        }

        /// <summary>
        /// 描述：删除Listing数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool Delete(int ID)
        {
            // Deletes the listing and its content rows together; false means the whole call was
            // rolled back.
            return this._dal.Delete(ID);
        }

        /// <summary>
        /// 描述：删除Listing数据
        /// </summary>
        /// <returns></returns>
        public bool Delete(string where)
        {
            // Deletes listing rows matching the raw condition only, without touching content rows.
            return this._dal.Delete(where);
        }


        /// <summary>
        /// 描述：删除Listing数据
        /// </summary>
        /// <param name="IDlist"></param>
        /// <returns></returns>
        public bool DeleteList(string IDlist)
        {
            // The argument is a condition also applied to both content tables, not a list of IDs.
            return this._dal.DeleteList(IDlist);
        }

        /// <summary>
        /// 描述：获取对象实例
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public Model.Listing GetModel(int ID)
        {
            // Returns null when no row has that ID.
            return this._dal.GetModel(ID);
        }

        /// <summary>
        /// 描述：获取对象实例
        /// </summary>
        /// <param name="bh"></param>
        /// <returns></returns>
        public Model.Listing GetModel(string bh)
        {
            return this._dal.GetModel(bh);
        }

        /// <summary>
        /// 描述：获取Listing信息列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetList(string strWhere)
        {
            return this._dal.GetList(strWhere);
        }

        /// <summary>
        /// 描述：获得IDLIST数据列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetListIdList(string strWhere)
        {
            return this._dal.GetListIdList(strWhere);
        }

        /// <summary>
        /// 描述：获得Listing信息列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public List<Model.Listing> GetModelList(string strWhere)
        {
            // strWhere is appended as a raw condition and an empty string returns all rows;
            // Tables[0] assumes the query produced a table.
            DataSet ds = this._dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }

        /// <summary>
        /// 描述：对象实体绑定数据
        /// </summary>
        /// <returns></returns>
        public List<Model.Listing> DataTableToList(DataTable dt)
        {
            // Every row goes through DataRowToModel, so n rows cost n extra content queries;
            // models keep the table's row order.
            List<Model.Listing> modelList = new List<Model.Listing>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Model.Listing model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = this._dal.DataRowToModel(dt.Rows[n]);
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
                }
            }
            return modelList;
        }

        /// <summary>
        /// 描述：对象实体绑定数据
        /// </summary>
        /// <returns></returns>
        public Model.Listing DataRowToModel(DataRow dv)
        {
            return this._dal.DataRowToModel(dv);
        }

        /// <summary>
        /// 描述：获取所有Listing信息列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllList()
        {
            // An empty condition makes GetList skip the and clause, so every row is returned.
            return this.GetList("");
        }

        /// <summary>
        /// 描述：获得条件查询数据列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetListByCondition(string param)
        {
            // param is an idx upper bound, e.g. "20" gives rows with idx<=20, and "" gives all
            // rows.
            DataSet dataset = this._dal.GetConditionList(param);
            return dataset.Tables[0];
        }

        /// <summary>
        /// 描述：获得Listing信息表关联查询所对应的数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetListByLeftJoinCondition()
        {
            CustomListing temp = this._dal as CustomListing;
            return temp.GetListByLeftJoinCondition();
        }

        /// <summary>
        /// 描述：根据编号获得Listing表中的数据列表
        /// </summary>
        /// <param name="bh"></param>
        /// <returns></returns>
        public DataTable GetListByBH(string bh)
        {
            CustomListing temp = this._dal as CustomListing;
            return temp.GetListByBH(bh);
        }

        /// <summary>
        /// 获取Listing中编码与所属地区相同的数据
        /// </summary>
        /// <param name="code"></param>
        /// <param name="dq"></param>
        /// <returns></returns>
        public DataTable GetListByCodeAndDq(string code, string dq)
        {
            CustomListing temp = this._dal as CustomListing;
            return temp.GetListByCodeAndDq(code, dq);
        }

        /// <summary>
        /// 描述：获得Listing表中指定区域的数据列表
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public DataTable GetListByQDBHRange(string str)
        {
            CustomListing temp = this._dal as CustomListing;
            return temp.GetListByQDBHRange(str);
        }

        /// <summary>
        /// 描述：删除编号类似的数据
        /// </summary>
        /// <returns></returns>
        public bool DeleteLikeBh(string bh)
        {
            CustomListing temp = this._dal as CustomListing;
            return temp.DeleteLikeBh(bh);
        }

        /// <summary>
        /// 描述：通过名称和单位来查询记录
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataTable GetListByMCAndDW(string name)
        {
            CustomListing temp = this._dal as CustomListing;
            return temp.GetListByMCAndDW(name);
        }


        /// <summary>
        /// 描述：查询数据是否已经存在
        /// </summary>
        /// <param name="mc"></param>
        /// <returns></returns>
        public DataTable GetListByMcOrDwOrBH(string mc)
        {
            CustomListing temp = this._dal as CustomListing;
            return temp.GetListByMcOrDwOrBH(mc);
        }


        /// <summary>
        /// 描述：判断是否是同编号
        /// </summary>
        /// <param name="bh"></param>
        /// <returns></returns>
        public bool IsSameBhQd(string bh)
        {
            CustomListing dal = this._dal as CustomListing;
            return dal.IsSameBhQd(bh);
        }
    }
}
