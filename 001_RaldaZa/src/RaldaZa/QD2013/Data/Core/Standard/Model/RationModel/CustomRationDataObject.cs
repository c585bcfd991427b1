/*
 * Reads and writes a custom ration library file: rations, their content rows and their ZC rows,
 * both linked to a ration by RatID, plus the ration catalog table. Writes are built as statement
 * batches through the base class, so multi-row inserts, cascaded deletes and the
 * delete-then-insert replace each go out in one Execute call. Project items are turned into
 * CustomRation models before insertion. Catalog IDs come from the caller.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Data.Core.Standard.Model.RationModel
{
    /// <summary>
    /// 自定义定额库：定额（CustomRation）、构成（CustomRationContent，RatID 指向定额 ID）、
    /// 自垫数据（CustomRationContentZc）。一个模型写入与它类型同名的表，列名即属性名。
    /// </summary>
    public class CustomRationDataObject : FileDataObject
    {
        public string SelectMethodJson(string path)
        {
            return ToJson(SelectMethod(path));
        }

        public string SelectMethodJson(string path, string key)
        {
            return ToJson(SelectMethod(path, key));
        }

        public DataTable SelectMethod(string path)
        {
            return Query(path, "select * from CustomRation order by Idx,ID");
        }

        /// <summary>
        /// 定额 key 的构成
        /// </summary>
        public DataTable SelectMethod(string path, string key)
        {
            return Query(path, "select * from CustomRationContent where RatID=@key order by Idx,ID", Param("@key", key));
        }

        /// <summary>
        /// 定额 key 的自垫数据
        /// </summary>
        public DataTable SelectZcMethod(string path, string key)
        {
            return Query(path, "select * from CustomRationContentZc where RatID=@key order by Idx,ID", Param("@key", key));
        }

        public DataTable SelectMethodByClassId(string path, string rangebh, string key)
        {
            // key is wrapped in % on both sides, so it matches anywhere in code or name; an empty
            // or null key matches every ration in the range, and % or _ inside key act as
            // wildcards.
            return Query(path, "select * from CustomRation where RCID=@rangebh and (BH like @key or MC like @key) order by Idx,ID",
                Param("@rangebh", rangebh), Param("@key", "%" + key + "%"));
        }

        public List<BaseModel> SelectRationMethod(string path)
        {
            return ReadModels<CustomRation>(SelectMethod(path));
        }

        public List<BaseModel> SelectContentMethod(string path)
        {
            return ReadModels<CustomRationContent>(Query(path, "select * from CustomRationContent order by RatID,Idx,ID"));
        }

        public List<BaseModel> SelectContentZcMethod(string path)
        {
            return ReadModels<CustomRationContentZc>(Query(path, "select * from CustomRationContentZc order by RatID,Idx,ID"));
        }

        public bool InsertMethod(string path, List<BaseModel> models)
        {
            // All three insert entry points share InsertModels, which picks the table from each
            // model's type, so a mixed list lands in several tables.
            return InsertModels(path, models);
        }

        public bool InsertMethodContents(string path, List<BaseModel> models)
        {
            return InsertModels(path, models);
        }

        public bool InsertMethodContentZcs(string path, List<BaseModel> models)
        {
            return InsertModels(path, models);
        }

        /// <summary>
        /// 项目中的子目存为自定义定额：编号、名称、单位、单价、工作内容；排序号在 sort 不小于 0 时依次由 sort 起，
        /// 否则取子目自己的（SortId）；所属目录取子目自己的（RationModel.RATCATID），不是 RationModel 时为 rcid
        /// </summary>
        public bool InsertAllMethod(string path, List<XmItem> xmItems, int sort, int rcid)
        {
            List<BaseModel> models = new List<BaseModel>();
            foreach (XmItem item in xmItems)
            {
                // Idx: a negative sort keeps each item's SortId, while sort 5 with three items
                // gives 5, 6, 7 because models.Count is the number already added. RCID comes from
                // RATCATID only for QD2016MODEL.RationModel items; other items get rcid.
                models.Add(new CustomRation
                {
                    BH = item.BH,
                    MC = item.MC,
                    DW = item.DW,
                    DJ = (decimal)item.DJ,
                    GZNR = item.GZNR,
                    Idx = sort < 0 ? item.SortId : sort + models.Count,
                    RCID = item is QD2016MODEL.RationModel ? ((QD2016MODEL.RationModel)item).RATCATID : rcid
                });
            }
            return InsertModels(path, models);
        }

        public bool UpdateMethod(string path, BaseModel model)
        {
            return Update(path, model.GetType().Name, model);
        }

        public bool UpdateContentMethod(string path, BaseModel model)
        {
            return Update(path, model.GetType().Name, model);
        }

        public bool UpdateContentZcMethod(string path, BaseModel model)
        {
            return Update(path, model.GetType().Name, model);
        }

        /// <summary>
        /// 删除定额连同它们的构成与自垫数据
        /// </summary>
        public bool DeleteMethod(string path, string idList)
        {
            List<string> sqls = new List<string>();
            List<IDataParameter[]> parameters = new List<IDataParameter[]>();
            // An empty or non-numeric list adds no statements, so Execute sees an empty batch and
            // returns false.
            AddDeletes(idList, sqls, parameters);
            return Execute(path, sqls, parameters);
        }

        /// <summary>
        /// 先删后加，在一个事务中
        /// </summary>
        public bool ReplaceMethod(string path, List<BaseModel> addList, string deleteIdList)
        {
            List<string> sqls = new List<string>();
            List<IDataParameter[]> parameters = new List<IDataParameter[]>();
            // Deletes are queued before inserts, so added models may reuse a deleted ID; if no ID
            // parses, only the inserts run.
            AddDeletes(deleteIdList, sqls, parameters);
            foreach (BaseModel model in addList ?? new List<BaseModel>())
                AddInsert(model.GetType().Name, model, sqls, parameters);
            return Execute(path, sqls, parameters);
        }

        public bool DeleteMethodContents(string path, string contentidList)
        {
            return DeleteRows(path, "CustomRationContent", contentidList);
        }

        public bool DeleteMethodContentZcs(string path, string zcidList)
        {
            return DeleteRows(path, "CustomRationContentZc", zcidList);
        }

        private static bool InsertModels(string path, List<BaseModel> models)
        {
            List<string> sqls = new List<string>();
            List<IDataParameter[]> parameters = new List<IDataParameter[]>();
            foreach (BaseModel model in models ?? new List<BaseModel>())
                AddInsert(model.GetType().Name, model, sqls, parameters);
            return Execute(path, sqls, parameters);
        }

        private static void AddDeletes(string idList, List<string> sqls, List<IDataParameter[]> parameters)
        {
            List<SQLiteParameter> ids = new List<SQLiteParameter>();
            string byId = IdsCondition("ID", idList, ids);
            if (byId == null)
                return;
            // IdsCondition names parameters from @id0 on every call, so the RatID condition gets
            // the same names as the ID condition; its throwaway list is not needed because the ID
            // values serve both.
            string byRation = IdsCondition("RatID", idList, new List<SQLiteParameter>());
            // Child rows are deleted before the rations, so no content or ZC row is left pointing
            // at a removed ration.
            sqls.Add("delete from CustomRationContentZc where " + byRation);
            sqls.Add("delete from CustomRationContent where " + byRation);
            sqls.Add("delete from CustomRation where " + byId);
            // One parameter array per statement, each a copy of ids with the same names and
            // values, e.g. list "3,7" gives three arrays of @id0=3 and @id1=7.
            for (int i = 0; i < 3; i++)
                parameters.Add(ids.ConvertAll(p => (IDataParameter)Param(p.ParameterName, p.Value)).ToArray());
        }

        private static bool DeleteRows(string path, string table, string idList)
        {
            List<SQLiteParameter> ids = new List<SQLiteParameter>();
            string byId = IdsCondition("ID", idList, ids);
            // Returns false without opening the file when no ID parses.
            return byId != null && Execute(path, "delete from " + table + " where " + byId, ids.ToArray());
        }
    }

    /// <summary>
    /// 自定义定额库的目录表（RationCatalog：ID、Idx、name、ParentID）
    /// </summary>
    public class RationCatalogDataObject : FileDataObject
    {
        /// <summary>
        /// 同一上级下最大的排序号；没有时为 0
        /// </summary>
        public int GetMaxSortId(string path, int parentId)
        {
            // Only siblings under parentId count, e.g. Idx 2 and 5 give 5; no row or NULL gives 0.
            object max = Scalar(path, "select max(Idx) from RationCatalog where ParentID=@parentId", Param("@parentId", parentId));
            return max == null || max == System.DBNull.Value ? 0 : System.Convert.ToInt32(max);
        }

        /// <summary>
        /// 新目录放在顶层（ParentID -1），编号为目录表最大 ID 加一；返回新编号
        /// </summary>
        public string InsertMethod(string path, string catalogName, int id, int sort)
        {
            // id is taken from the caller as the current largest ID and raised by one here; the
            // table is not queried. The row always goes to top level with ParentID -1, and the new
            // ID is returned whatever Execute reports.
            int newId = id + 1;
            Execute(path, "insert into RationCatalog (ID,Idx,name,ParentID) values (@id,@sort,@name,-1)",
                Param("@id", newId), Param("@sort", sort), Param("@name", catalogName));
            return newId.ToString();
        }

        public bool DeleteMethod(string path, int id)
        {
            return Execute(path, "delete from RationCatalog where ID=@id", Param("@id", id));
        }

        public bool UpdateSortMethod(string path, int id, int sort)
        {
            return Execute(path, "update RationCatalog set Idx=@sort where ID=@id", Param("@sort", sort), Param("@id", id));
        }

        public bool UpdateNameMethod(string path, int id, string name)
        {
            return Execute(path, "update RationCatalog set name=@name where ID=@id", Param("@name", name), Param("@id", id));
        }
    }
}
