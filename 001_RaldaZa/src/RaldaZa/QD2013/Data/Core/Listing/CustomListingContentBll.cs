/*
 * Gives callers the listing and work-content operations by forwarding to one CustomListingContent
 * data-access object built from the path and password. Most methods pass their arguments and
 * results through unchanged, but DeleteList first normalises the ID separators. GetModelList turns
 * the first table of a GetList result into model objects through the data layer's row mapper.
 * GetAllModelList instead reads the data layer's GetAllList and maps each row here with
 * DataRowToCustomModel into CustomListingWorkContents carrying ID, ListingID, Idx, XH,
 * WorkContentsID, ListingUnit and EngContent.
 */
using System;
using System.Data;
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Core.Listing.Interface;
using RaldaZa.QD2013.Data.Core.Listing.Model;

namespace RaldaZa.QD2013.Data.Core.Listing
{
    public class CustomListingContentBll
    {
        /// <summary>
        /// Readonly and built in the constructor, so every call on an instance uses the same
        /// data-access object.
        /// </summary>
        private readonly CustomListingContent dal;
        public CustomListingContentBll(string path, string pwd)
        {
            dal = new CustomListingContent(path, pwd);
        }



        public int GetMaxId()
        {
            return this.dal.GetMaxId();
        }

        public int GetMaxIdx(string listingID)
        {
            return this.dal.GetMaxIdx(listingID);
        }

        public int Insert(ListingWorkContents model)
        {
            return dal.Insert(model);
        }

        public bool Insert(List<ListingWorkContents> list)
        {
            return dal.Insert(list);
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ListingWorkContents model)
        {
            return dal.Update(model);
        }


        public bool Update(List<ListingWorkContents> model)
        {
            return dal.Update(model);
        }



        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <returns></returns>
        public bool Delete(string listingID, string workContentsID)
        {
            return dal.Delete(listingID, workContentsID);
        }


        /// <summary>
        /// Deletes the encumbrance.
        /// </summary>
        /// <returns></returns>
        public bool DeleteEncumbrance()
        {
            return dal.DeleteEncumbrance();
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <returns></returns>
        public bool DeleteList(string IDlist, string listingID)
        {
            // Normalises separators before the data layer sees the list: " 3，5、7 " becomes
            // "3,5,7", though spaces after commas are not removed. A null IDlist throws here,
            // before the data layer is called, and listingID passes through untouched.
            IDlist = IDlist.Trim().Replace("，", ",").Replace("、", ",");
            return dal.DeleteList(IDlist, listingID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ListingWorkContents GetModel(string listingID, string workContentsID)
        {
            return dal.GetModel(listingID, workContentsID);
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
        public List<ListingWorkContents> GetModelList(string strWhere)
        {
            // Only Tables[0] is converted, so GetList must return a DataSet with at least one
            // table.
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<ListingWorkContents> DataTableToList(DataTable dt)
        {
            // Rows go through the data layer's DataRowToModel in table order. Null results are
            // dropped, and an empty table gives an empty list rather than null.
            List<ListingWorkContents> modelList = new List<ListingWorkContents>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                ListingWorkContents model;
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
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Goes through GetList with an empty condition, whereas GetAllModelList calls the data
            // layer's own GetAllList.
            return GetList("");
        }



        public DataSet GetWorkContentsByListingID(string listingID)
        {
            return this.dal.GetWorkContentsByListingID(listingID);
        }

        public bool IsExsistListingByWorkContentsID(string workContentsID)
        {
            return this.dal.IsExsistListingByWorkContentsID(workContentsID);
        }

        public bool IsExsistListingWorkContentsByWIDAndLID(string workContentsID, string listingID)
        {
            return this.dal.IsExsistListingWorkContentsByWIDAndLID(workContentsID, listingID);
        }

        public DataSet GetListingWorkContentsByListingID(string listingID)
        {
            return this.dal.GetListingWorkContentsByListingID(listingID);
        }

        /// <summary>
        /// 根据清单编号删除数据
        /// </summary>
        /// <param name="qdbhs"></param>
        /// <returns></returns>
        public bool DeleteListByListingId(string qdbhs)
        {
            // qdbhs is passed as given, without the separator normalisation that DeleteList
            // applies.
            return dal.DeleteListByListingId(qdbhs);

        }



        public List<CustomListingWorkContents> GetAllModelList()
        {
            List<CustomListingWorkContents> modelList = new List<CustomListingWorkContents>();
            // Like GetModelList, this reads only the first table.
            DataSet ds = this.dal.GetAllList();
            int rowsCount = ds.Tables[0].Rows.Count;
            if (rowsCount > 0)
            {
                CustomListingWorkContents model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = DataRowToCustomModel(ds.Tables[0].Rows[n]);
                    if (model != null)
                    {
                        modelList.Add(model);
                    }
                }
            }
            return modelList;
        }







        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        private CustomListingWorkContents DataRowToCustomModel(DataRow row)
        {
            // A null row returns this model with none of the fields below set.
            CustomListingWorkContents model = new CustomListingWorkContents();
            int I;
            if (row != null)
            {
                // Indexing a column the row's table lacks throws ArgumentException, so every
                // column read below must exist. A database NULL arrives as DBNull, which passes
                // the null check and converts to an empty string, so TryParse fails and the field
                // gets 0. For example "12" gives 12, while NULL or "abc" gives 0.
                if (row["ID"] != null && int.TryParse(row["ID"].ToString(), out I))
                {
                    model.ID = int.Parse(row["ID"].ToString());
                }
                else
                {
                    model.ID = 0;
                }
                // String columns take the cell's ToString, so a database NULL becomes "" through
                // DBNull rather than through the else branch.
                if (row["ListingID"] != null)
                {
                    model.ListingID = row["ListingID"].ToString();
                }
                else
                {
                    model.ListingID = "";
                }
                if (row["Idx"] != null && int.TryParse(row["Idx"].ToString(), out I))
                {
                    model.Idx = int.Parse(row["Idx"].ToString());
                }
                else
                {
                    model.Idx = 0;
                }
                if (row["XH"] != null)
                {
                    model.XH = row["XH"].ToString();
                }
                else
                {
                    model.XH = "";
                }
                if (row["WorkContentsID"] != null)
                {
                    model.WorkContentsID = row["WorkContentsID"].ToString();
                }
                else
                {
                    model.WorkContentsID = "";
                }
                if (row["ListingUnit"] != null)
                {
                    model.ListingUnit = row["ListingUnit"].ToString();
                }
                else
                {
                    model.ListingUnit = "";
                }
                if (row["EngContent"] != null)
                {
                    model.EngContent = row["EngContent"].ToString();
                }
                else
                {
                    model.EngContent = "";
                }
            }
            return model;
        }
    }
}
