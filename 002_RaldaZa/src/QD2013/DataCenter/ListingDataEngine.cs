/*
 * Reads and writes one listing library, a SQLite file that Path picks on every call. Path is the
 * file given to the constructor, SetDbHelper or SetState, or else the file of the first opened
 * library of type CGCQD. Each member builds a fresh bll, CustomListingDataObject or SqLiteDbHelper
 * for that path when it runs. A change of _path therefore takes effect on the next call, and the
 * engine keeps no helper between calls. Custom-listing members name their tables and columns as
 * strings, such as CustomListing and CatalogID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Core.Listing;
using RaldaZa.QD2013.Data.Core.Listing.Model;
using RaldaZa.QD2013.Data.Resources.ComposeResource;
using RaldaZa.QD2013.DataCenter.DataCache;
using RaldaZa.QD2013.Model;
using ListingProperties = RaldaZa.QD2013.Data.Core.Listing.Model.ListingProperties;

namespace RaldaZa.QD2013.DataCenter
{
    public class ListingDataEngine
    {

        private static ListingDataEngine _instance = null;


        #region 清单库

        private string _path;

        /// <summary>
        /// 用打开的自定义清单库（库种类 CGCQD）
        /// </summary>
        public ListingDataEngine()
        {
        }

        /// <summary>
        /// 用给定的清单库文件
        /// </summary>
        public ListingDataEngine(string path)
        {
            // A non-null path pins the engine to this file, whatever libraries are open, while
            // null behaves like the parameterless constructor.
            _path = path;
        }

        /// <summary>
        /// 清单库文件：给定的，或打开的自定义清单库的；都没有时为 null
        /// </summary>
        public string Path
        {
            // Evaluated on every read. With _path null, the first library in GetOpenedLibraries
            // order whose LibraryType is CGCQD supplies the file. When no such library is open, ?.
            // yields null, and that null is what the bll objects and helpers receive.
            get { return _path ?? DataEngine.GetOpenedLibraries().FirstOrDefault(p => p.LibraryType == LibraryTypeEnum.CGCQD)?.Path; }
        }

        /// <summary>
        /// A new ListingBll is made for the current Path on each read, as with the four properties
        /// below. Two reads in one method see the same file only if _path is not changed in
        /// between.
        /// </summary>
        private ListingBll Listings { get { return new ListingBll(Path, null); } }

        private CatalogBll Catalogs { get { return new CatalogBll(Path, null); } }

        private ListingWorkContentsBll WorkContents { get { return new ListingWorkContentsBll(Path, null); } }

        private ListingPropertiesBll Properties { get { return new ListingPropertiesBll(Path, null); } }

        private CustomListingDataObject Custom { get { return new CustomListingDataObject(Path); } }

        /// <summary>
        /// Runs one statement with optional parameters against Path and returns its table. The
        /// helper is made per call and closed in finally, so a failing query still closes it before
        /// the exception leaves.
        /// </summary>
        private DataTable Query(string sql, params SQLiteParameter[] parameters)
        {
            SqLiteDbHelper helper = new SqLiteDbHelper(Path);
            try
            {
                return helper.ExecuteDataTable(sql, parameters);
            }
            finally
            {
                helper.Close();
            }
        }

        /// <summary>
        /// A fixed name only: the SQL text in this class spells Listing itself, so changing this
        /// return value moves none of those queries.
        /// </summary>
        public string GetListListingTableName() { return "Listing"; }

        /// <summary>
        /// 编号为 bh 的清单的描述性属性：一行，gznr 列为它的各条工作内容（每条一行）；没有这条清单时为 null
        /// </summary>
        public DataRow GetListingPropertiesByBh(string bh)
        {
            // When several listings share bh, only the first row's ID is used. An empty result
            // returns null before any table is built.
            DataTable listing = Listings.GetListByBH(bh);
            if (listing.Rows.Count == 0)
                return null;
            // The returned row belongs to a one-column table built here, not to the Listing table,
            // so gznr is the only column that can be read from it.
            DataTable table = new DataTable();
            table.Columns.Add("gznr", typeof(string));
            // gznr holds the work contents joined by \r\n, so contents A and B give "A\r\nB". A
            // listing with no work contents gives an empty string, not null.
            table.Rows.Add(GetOneWorkContentByListingId(listing.Rows[0]["ID"].ToString()));
            return table.Rows[0];
        }

        /// <summary>
        /// 清单目录；filter 为给定的筛选条件
        /// </summary>
        public DataTable GetCatalogData(string filter) { return Catalogs.GetList(filter); }

        /// <summary>
        /// 不含造价的目录（工程分解结构）
        /// </summary>
        public DataTable GetWbsData() { return Catalogs.GetListExceptCost(); }

        /// <summary>
        /// Makes the same call as GetListingDataByCatalogId, passing classId on as the catalog id.
        /// </summary>
        public DataTable GetListingData(string classId) { return Listings.GetListByCatalogId(classId); }

        public DataTable GetListingDataByCatalogId(string catalogId) { return Listings.GetListByCatalogId(catalogId); }

        public DataTable GetListingDataByBHList(string bhList) { return Listings.GetAllListByBHList(bhList); }

        public DataTable GetListByCatalogAndDq(string code, string dq) { return Listings.GetListByCodeAndDq(code, dq); }

        /// <summary>
        /// 清单表中满足给定条件的行的给定列
        /// </summary>
        public DataTable GetDataTableByConditionAndSelect(string select, string condition)
        {
            // select and condition go into the statement unchanged, without parameters, so each
            // must already be valid SQL. For example, "ID, MC" and "DW='m'" give select ID, MC
            // from Listing where DW='m'. An empty condition leaves a bare where, and the statement
            // fails.
            return Query("select " + select + " from Listing where " + condition);
        }

        public DataTable GetAllList() { return Listings.GetAllList().Tables[0]; }

        public DataTable GetListingDataByCondition(string condition) { return Listings.GetListByCondition(condition); }

        public DataTable GetListingDataByBetweenCondition(string condition) { return Listings.GetListByQDBHRange(condition); }

        public DataTable GetListingDataByWholeBH(string bh) { return Listings.GetListByBH(bh); }

        /// <summary>
        /// Forwards bh unchanged to GetListByCondition, exactly as GetListingDataByCondition
        /// forwards its condition, and builds no like-pattern from bh here.
        /// </summary>
        public DataTable GetListingDataByLikeBh(string bh) { return Listings.GetListByCondition(bh); }

        public DataTable GetListingDataByMc(string mc) { return Query("select * from Listing where MC=@mc order by idx", new SQLiteParameter("@mc", mc)); }

        public DataTable GetListingDataByMcAndDw(string mc, string dw)
        {
            return Query("select * from Listing where MC=@mc and DW=@dw order by idx", new SQLiteParameter("@mc", mc), new SQLiteParameter("@dw", dw));
        }

        /// <summary>
        /// 名称、单位相同且所属专业（ZYID 指向的目录）名为 major 的清单
        /// </summary>
        public DataTable GetListingDataByMcAndDwAndMajor(string mc, string dw, string major)
        {
            // ZYID must equal the ID of some Catalog row named major. If several catalogs share
            // that name, listings under any of them match, and an unknown name matches no row.
            return Query("select * from Listing where MC=@mc and DW=@dw and ZYID in (select ID from Catalog where Name=@major) order by idx",
                new SQLiteParameter("@mc", mc), new SQLiteParameter("@dw", dw), new SQLiteParameter("@major", major));
        }

        public DataTable GetListingDataById(string id) { return Query("select * from Listing where ID=@id", new SQLiteParameter("@id", id)); }

        /// <summary>
        /// 编号在 bhs（'a','b' 形式）中的清单
        /// </summary>
        public DataTable GetYzGjListingData(string bhs) { return Listings.GetAllListByBHList(bhs); }

        public DataTable GetWorkContents(string listingId) { return WorkContents.GetWorkContentsByListingID(listingId).Tables[0]; }

        public DataTable GetListingPropertiesDataByListtingId(string listingId) { return Properties.GetPropertiesByListingID(listingId).Tables[0]; }

        /// <summary>
        /// 清单的工作内容：WorkType 为名称，Content 为说明
        /// </summary>
        public List<GcWorkContentSignModel> GetListingWorkContentSignModelsByListingId(string listingId)
        {
            // Makes one model per work-content row: WorkType becomes WorkName and Content becomes
            // WorkJs. A DBNull value becomes an empty string through ToString.
            return GetWorkContents(listingId).Rows.Cast<DataRow>()
                .Select(p => new GcWorkContentSignModel { WorkName = p["WorkType"].ToString(), WorkJs = p["Content"].ToString() }).ToList();
        }

        /// <summary>
        /// 清单的工作内容：mc 为名称（WorkType），ljxl 为说明（Content）
        /// </summary>
        public DataTable ListingWrokContentsByListingId(string listingId)
        {
            // Reads ListingWorkContents directly rather than through the bll, renames WorkType to
            // mc and Content to ljxl, and orders by idx.
            return Query("select WorkType as mc, Content as ljxl from ListingWorkContents where ListingID=@id order by idx", new SQLiteParameter("@id", listingId));
        }

        /// <summary>
        /// 清单的各条特征，每条一行（名称：值）
        /// </summary>
        public string GetOneListingPropertiesByListingId(string listingId)
        {
            // A property with an empty value contributes its name alone; otherwise it gives name,
            // full-width colon and value. For example, rows (Size, 10) and (Grade, empty) give
            // "Size：10\r\nGrade", and no properties give an empty string.
            return string.Join("\r\n", GetListingPropertiesDataByListtingId(listingId).Rows.Cast<DataRow>()
                .Select(p => string.IsNullOrEmpty(p["PropertiesValue"].ToString()) ? p["PropertiesName"].ToString() : p["PropertiesName"] + "：" + p["PropertiesValue"]));
        }

        /// <summary>
        /// 清单的各条工作内容，每条一行
        /// </summary>
        public string GetOneWorkContentByListingId(string listingId)
        {
            // Takes only the Content column, one line per row in table order, and gives an empty
            // string when there are none.
            return string.Join("\r\n", GetWorkContents(listingId).Rows.Cast<DataRow>().Select(p => p["Content"].ToString()));
        }

        #endregion

        #region 自定义清单

        /// <summary>
        /// Every member of this region creates a new CustomListingDataObject for the current Path
        /// and forwards to it.
        /// </summary>
        public DataTable GetAllCustomList() { return Custom.SelectAll(); }

        public DataTable GetListingDataByCustomCondition(string condition) { return Custom.SelectByKey(condition); }

        public DataTable GetCustomListingDataByListId(string listingId) { return Custom.SelectById(listingId); }

        public List<Data.Core.Listing.Model.Listing> GetCustomListingData() { return Custom.Listings(); }

        public List<CustomListingCatalog> GetCustomListingCatalogData(string filter) { return Custom.Catalogs(filter); }

        public List<CustomListingCatalog> GetCustomListingCatalog() { return Custom.Catalogs(); }

        public List<CustomListingWorkContents> GetCustomListingWorkContentsData() { return Custom.WorkContents(); }

        public List<ListingProperties> GetCustomListingScData() { return Custom.Properties(); }

        public DataSet GetCustomListWorkContentsData(string listingId) { return Custom.WorkContentsAndProperties(listingId); }

        /// <summary>
        /// 更新清单自身的各列；所属目录另由 UpdateCustomListingCatalogID* 改，这里不动
        /// </summary>
        public bool UpdateCustomListing(Data.Core.Listing.Model.Listing listing) { return Custom.Update(listing, "CustomListing", "CatalogID"); }

        /// <summary>
        /// Moves one listing by setting CatalogID to catalogId on the CustomListing row whose ID is
        /// listingId.
        /// </summary>
        public bool UpdateCustomListingCatalogIDByListingID(string listingId, int catalogId) { return Custom.SetValue("CustomListing", "CatalogID", catalogId, "ID", listingId); }

        /// <summary>
        /// Moves every listing of oriCatalogId to newCatalogId in one update; a catalog with no
        /// listings changes nothing.
        /// </summary>
        public bool UpdateCustomListingCatalogIDByCatalogID(string oriCatalogId, string newCatalogId) { return Custom.SetValue("CustomListing", "CatalogID", newCatalogId, "CatalogID", oriCatalogId); }

        public bool UpdateCustomListingCatalog(CustomListingCatalog model) { return Custom.Update(model, "CustomListingCatalog"); }

        public bool UpdateCustomListingCatalogIdx(int id, int idx) { return Custom.SetValue("CustomListingCatalog", "Idx", idx, "ID", id); }

        public bool UpdateListingCatalogName(int id, string name) { return Custom.SetValue("CustomListingCatalog", "Name", name, "ID", id); }

        public bool UpdateCustomListingProperties(ListingProperties model) { return Custom.Update(model, "CustomListingProperties"); }

        public bool UpdateCustomListingWorkContents(CustomListingWorkContents model) { return Custom.Update(model, "CustomListingWorkContents"); }

        public bool AddCustomListings(List<Data.Core.Listing.Model.Listing> list) { return Custom.Insert(list, "CustomListing"); }

        public bool InsertCustomListings(List<XmItem> list, int sort, int rcid) { return Custom.InsertItems(list, sort, rcid); }

        /// <summary>
        /// 存入给定的清单库文件；结果为是否存入与存入的条数
        /// </summary>
        public Tuple<bool, int> InsertCustomListings(string path, List<XmItem> list, int sort, int rcid)
        {
            // Uses the given path, not Path, so _path and the opened libraries play no part here.
            bool inserted = new CustomListingDataObject(path).InsertItems(list, sort, rcid);
            // The count is list.Count when InsertItems reports success, and 0 otherwise. For
            // example, 5 stored items give (true, 5) and a failed store gives (false, 0). It is
            // the input size, not a count read back from the file.
            return Tuple.Create(inserted, inserted ? list.Count : 0);
        }

        public bool InsertCustomListingCatalog(CustomListingCatalog model) { return Custom.Insert(new[] { model }, "CustomListingCatalog"); }

        public bool InsertCustomListingsWorkContents(List<CustomListingWorkContents> list) { return Custom.Insert(list, "CustomListingWorkContents"); }

        public bool InsertCustomListingsProperties(List<ListingProperties> list) { return Custom.Insert(list, "CustomListingProperties"); }

        public DataTable GetBiggerIdxsInSameParentID(int parentId, int idx) { return Custom.BiggerIdxs(parentId, idx); }

        public string GetIDListByDeptTraversalID(int id) { return Custom.SubtreeIds(id); }

        public string GetIDListByDeptTraversalListingId(string listingId) { return Custom.SubtreeIdsOfListing(listingId); }

        /// <summary>
        /// idList is handed to DeleteIn as one string that names the ID values to delete.
        /// </summary>
        public bool DeleteCustomListings(string idList) { return Custom.DeleteIn("CustomListing", "ID", idList); }

        public bool DeleteCustomListingCatalogByID(int catalogId) { return Custom.DeleteIn("CustomListingCatalog", "ID", catalogId.ToString()); }

        public bool DeleteCustomListingsByCatalogIDList(string catalogIdList) { return Custom.DeleteIn("CustomListing", "CatalogID", catalogIdList); }

        public bool DeleteCustomListingsWorkContents(string listingId, string workContentsId)
        {
            // Both ListingID and ID must match, so a work-content id that belongs to another
            // listing removes nothing.
            return Custom.Delete("CustomListingWorkContents", new KeyValuePair<string, object>("ListingID", listingId), new KeyValuePair<string, object>("ID", workContentsId));
        }

        public bool DeleteCustomListingsWorkContentsList(string idList) { return Custom.DeleteIn("CustomListingWorkContents", "ID", idList); }

        public bool DeleteCustomListingsProperties(string listingId, string propertiesId)
        {
            return Custom.Delete("CustomListingProperties", new KeyValuePair<string, object>("ListingID", listingId), new KeyValuePair<string, object>("ID", propertiesId));
        }

        public bool DeleteCustomListingsPropertiesList(string idList) { return Custom.DeleteIn("CustomListingProperties", "ID", idList); }

        public bool DeleteCustomListingsProperties(string listingId) { return Custom.Delete("CustomListingProperties", new KeyValuePair<string, object>("ListingID", listingId)); }

        #endregion

        #region 清单指引（ListingGuideManager）

        /// <summary>
        /// 此后的查询用 helper 的库
        /// </summary>
        public void SetDbHelper(SqLiteDbHelper helper)
        {
            // Keeps only the helper's DbPath and does not store the helper itself, so later
            // queries open their own. Null clears _path, and Path then falls back to the opened
            // CGCQD library.
            _path = helper == null ? null : helper.DbPath;
        }

        /// <summary>
        /// 清单指引表（ListingGuide）中 id 的一行；没有时为 null
        /// </summary>
        public DataRow GetListingGuideById(string id)
        {
            DataTable table = Query("select * from ListingGuide where id=@id", new SQLiteParameter("@id", id));
            return table == null || table.Rows.Count == 0 ? null : table.Rows[0];
        }

        /// <summary>
        /// 编号为 bh 的第一条清单；没有时为 null
        /// </summary>
        public Data.Core.Listing.Model.Listing GetEntityById(string bh)
        {
            // BH may repeat, and ordering by idx makes the row with the lowest idx the one
            // returned.
            DataTable table = Query("select ID, BH, MC, DW from Listing where BH=@bh order by idx", new SQLiteParameter("@bh", bh));
            if (table == null || table.Rows.Count == 0)
                return null;
            DataRow row = table.Rows[0];
            return new Data.Core.Listing.Model.Listing { ID = Convert.ToInt32(row["ID"]), BH = row["BH"].ToString(), MC = row["MC"].ToString(), DW = row["DW"].ToString() };
        }

        /// <summary>
        /// 引擎所用的库（SetState 还原）
        /// </summary>
        public string GetListTable()
        {
            // Returns _path itself rather than the resolved Path, so the result is null while the
            // engine follows the opened library. Handing it back to SetState restores the same
            // choice.
            return _path;
        }

        public void SetState(string state)
        {
            // Restores a value taken from GetListTable, and null sends the engine back to the
            // opened CGCQD library.
            _path = state;
        }

        #endregion
    }
}
