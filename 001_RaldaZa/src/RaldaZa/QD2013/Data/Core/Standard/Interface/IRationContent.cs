/*
 * Declares the data-access contract for ration content rows. It covers inserts and updates from a
 * BaseModel or a list of them, deletes by ID, by ID list or by code range, and reads that take a
 * filter string and return a DataSet or IDataReader. It also maps a DataRow to a BaseModel. The Zc
 * members (InsertZc, GetZcList, DeleteZc, UpdateZc, DataZcRowToModel) form a parallel set over the
 * same BaseModel type.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using System.Data;

namespace RaldaZa.QD2013.Data.Core.Standard.Interface
{
    public interface IRationContent
    {
        int GetMaxId();

        int GetMaxIdx(string deID);

        int Insert(BaseModel model);

        int InsertNew(BaseModel model);

        int Insert(List<BaseModel > list);

        int InsertZc(List<BaseModel> list);

        bool Update(BaseModel model);

        bool Update(string fieldName, string fieldValue, string id);

        bool Delete(int ID);

        bool Delete(string IDlist);

        bool DeleteByDEBHRange(string DEBHRange);

        BaseModel GetModel(int ID);

        BaseModel GetModelNew(int ID);

        BaseModel GetModel(string clbh, string deid);

        BaseModel DataRowToModel(DataRow row);

        BaseModel DataRowToModelNew(DataRow row);

        BaseModel DataZcRowToModel(DataRow row);

        DataSet GetList(string strWhere);

        DataSet GetZcList(string strWhere);

        bool DeleteZc(string idlist);

        bool DeleteEncumbrance();

        bool UpdateZc(BaseModel model);

        IDataReader GetReader(string strWhere);

        IDataReader GetFullRationContent(string strWhere);

        DataSet GetListWithoutClb(string strWhere);

        bool UpdatePrice();
    }
}
