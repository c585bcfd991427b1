/*
 * Declares the data-access contract for RationWork records: the max ID, single and list inserts,
 * updates by model or by one named field, deletes by ID, ID list or range, lookups by ID or
 * typeName, DataRow mapping and a filtered DataSet list.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using System.Data;

namespace RaldaZa.QD2013.Data.Core.Standard.Interface
{
    public interface IRationWork
    {
        int GetMaxId();

        int Insert(RationWork model);

        int Insert(List<RationWork> list);

        int InsertNew(List<RationWork > list);

        bool Update(RationWork model);

        bool Update(string fieldName, string fieldValue, string id);

        bool Delete(int ID);

        bool DeleteList(string IDlist);

        bool DeleteByDeRange(string IDlist);

        bool DeleteEncumbrance();

        RationWork GetModel(int ID);

        RationWork GetModel(string typeName);

        RationWork DataRowToModel(DataRow row);

        List<string> GetWorkId(string typeName);

        DataSet GetList(string strWhere);
    }
}
