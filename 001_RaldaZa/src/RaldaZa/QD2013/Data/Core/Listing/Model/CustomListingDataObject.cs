/*
 * Data access for one custom listing SQLite file; the stored path is passed to the inherited query
 * and execute helpers on every call. Reads return DataTables or rows mapped to model types. Writes
 * build parameterised SQL for updates, inserts and deletes. SubtreeIds walks the catalog tree in
 * memory after a single catalog read, and SubtreeIdsOfListing starts that walk from a listing's
 * catalog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Data.Core.Listing.Model
{
    /// <summary>
    /// 自定义清单库：清单（CustomListing，列同清单表）、目录（CustomListingCatalog）、工作内容（CustomListingWorkContents）、
    /// 特征（CustomListingProperties），列名即模型的属性名
    /// </summary>
    public class CustomListingDataObject : FileDataObject
    {
        private readonly string _path;

        public CustomListingDataObject(string path)
        {
            _path = path;
        }

        public DataTable SelectAll()
        {
            // ID breaks ties between equal idx values, so the order is repeatable.
            return Query(_path, "select * from CustomListing order by idx,ID");
        }

        /// <summary>
        /// 编号、名称或拼音码含 key 的清单
        /// </summary>
        public DataTable SelectByKey(string key)
        {
            // The key is wrapped in % so it matches anywhere in the text, and any % or _ inside
            // key also acts as a wildcard; for example, key "01" matches BH "010203".
            return Query(_path, "select * from CustomListing where BH like @key or MC like @key or PYM like @key order by idx,ID", Param("@key", "%" + key + "%"));
        }

        public DataTable SelectById(string id)
        {
            return Query(_path, "select * from CustomListing where ID=@id", Param("@id", id));
        }

        public List<Listing> Listings()
        {
            // Reads the whole table and builds one Listing from each row.
            return SelectAll().Rows.Cast<DataRow>().Select(p => new Listing(p)).ToList();
        }

        /// <summary>
        /// 名称含 filter 的目录；filter 为空时全部
        /// </summary>
        public List<CustomListingCatalog> Catalogs(string filter = null)
        {
            // A null filter gives "%%", which matches every non-null Name; ordering by ParentID
            // keeps siblings together.
            return ReadRows<CustomListingCatalog>(Query(_path, "select * from CustomListingCatalog where Name like @filter order by ParentID,Idx,ID",
                Param("@filter", "%" + filter + "%")));
        }

        public List<CustomListingWorkContents> WorkContents()
        {
            return ReadRows<CustomListingWorkContents>(Query(_path, "select * from CustomListingWorkContents order by ListingID,idx"));
        }

        public List<ListingProperties> Properties()
        {
            return ReadRows<ListingProperties>(Query(_path, "select * from CustomListingProperties order by ListingID,idx"));
        }

        /// <summary>
        /// 清单的工作内容（表 0：wcmc 名称、wcjs 说明）与特征（表 1：mc 名称、wcms 描述）
        /// </summary>
        public DataSet WorkContentsAndProperties(string listingId)
        {
            DataSet dataSet = new DataSet();
            // These are two separate queries on the same file; the aliases let callers read the
            // columns under fixed short names.
            dataSet.Tables.Add(Query(_path, "select WorkType as wcmc, Content as wcjs from CustomListingWorkContents where ListingID=@id order by idx", Param("@id", listingId)));
            dataSet.Tables.Add(Query(_path, "select PropertiesName as mc, PropertiesValue as wcms from CustomListingProperties where ListingID=@id order by idx", Param("@id", listingId)));
            return dataSet;
        }

        /// <summary>
        /// 上级为 parentId、排序号大于 idx 的目录
        /// </summary>
        public DataTable BiggerIdxs(int parentId, int idx)
        {
            // The comparison is strict: parentId 3 with idx 2 returns siblings at Idx 3, 4 and so
            // on, never the catalog at Idx 2 itself.
            return Query(_path, "select * from CustomListingCatalog where ParentID=@parentId and Idx>@idx order by Idx", Param("@parentId", parentId), Param("@idx", idx));
        }

        /// <summary>
        /// 目录 id 与其下各级目录的编号，先根后子，逗号分隔
        /// </summary>
        public string SubtreeIds(int id)
        {
            List<CustomListingCatalog> catalogs = Catalogs();
            List<int> ids = new List<int>();
            Action<int> visit = null;
            // Declared as null first so that the lambda can call itself recursively.
            visit = current =>
            {
                // The starting id is always added, even when no catalog has that id.
                ids.Add(current);
                // Skips children without an ID and any catalog naming itself as its parent. The
                // walk is depth first: 1 with children 2 and 4, where 2 has child 3, gives
                // "1,2,3,4".
                foreach (CustomListingCatalog child in catalogs.Where(p => p.ParentID == current && p.ID.HasValue && p.ID != current))
                    visit(child.ID.Value);
            };
            visit(id);
            return string.Join(",", ids);
        }

        /// <summary>
        /// 清单所在目录与其下各级目录的编号；清单没有目录时为空串
        /// </summary>
        public string SubtreeIdsOfListing(string listingId)
        {
            object catalogId = Scalar(_path, "select CatalogID from CustomListing where ID=@id", Param("@id", listingId));
            // No matching listing and a NULL CatalogID both give "".
            return catalogId == null || catalogId == DBNull.Value ? string.Empty : SubtreeIds(Convert.ToInt32(catalogId));
        }

        /// <summary>
        /// 模型按 ID 更新；kept 中的列不动
        /// </summary>
        public bool Update(object model, string table, params string[] kept)
        {
            return Update(_path, table, model, kept);
        }

        public bool Insert<T>(IEnumerable<T> models, string table)
        {
            // Statements and parameter sets are paired by index and passed to Execute together; an
            // empty models sequence gives empty lists.
            List<string> sqls = new List<string>();
            List<IDataParameter[]> parameters = new List<IDataParameter[]>();
            foreach (T model in models)
                AddInsert(table, model, sqls, parameters);
            return Execute(_path, sqls, parameters);
        }

        /// <summary>
        /// 项目中的清单存为自定义清单：编号、名称、单位；排序号在 sort 不小于 0 时依次由 sort 起，目录为 rcid
        /// </summary>
        public bool InsertItems(List<XmItem> items, int sort, int rcid)
        {
            // Only BH, MC and DW are copied. For example, sort 10 with three items gives Idx 10,
            // 11 and 12, while sort -1 leaves Idx null. Every row gets CatalogID rcid.
            return Insert(items.Select((p, i) => new Listing
            {
                BH = p.BH,
                MC = p.MC,
                DW = p.DW,
                Idx = sort < 0 ? (int?)null : sort + i,
                CatalogID = rcid
            }), "CustomListing");
        }

        public bool SetValue(string table, string column, object value, string whereColumn, object whereValue)
        {
            // The value and the where value are bound as parameters; the table and column names go
            // into the text as given.
            return Execute(_path, "update " + table + " set " + column + "=@value where " + whereColumn + "=@where", Param("@value", value), Param("@where", whereValue));
        }

        /// <summary>
        /// 按 whereColumn 的值删行（idList 为逗号分隔的编号）
        /// </summary>
        public bool DeleteIn(string table, string whereColumn, string idList)
        {
            List<SQLiteParameter> ids = new List<SQLiteParameter>();
            string condition = IdsCondition(whereColumn, idList, ids);
            // When IdsCondition returns null, nothing is executed and false is returned.
            return condition != null && Execute(_path, "delete from " + table + " where " + condition, ids.ToArray());
        }

        public bool Delete(string table, params KeyValuePair<string, object>[] where)
        {
            // Each pair becomes Key=@Key, joined by and, so ListingID and idx give
            // "ListingID=@ListingID and idx=@idx", with the values bound as parameters.
            return Execute(_path, "delete from " + table + " where " + string.Join(" and ", where.Select(p => p.Key + "=@" + p.Key)),
                where.Select(p => Param("@" + p.Key, p.Value)).ToArray());
        }
    }
}
