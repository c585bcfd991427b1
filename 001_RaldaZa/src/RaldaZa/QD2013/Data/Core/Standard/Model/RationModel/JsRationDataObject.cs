/*
 * Runs fixed, parameterized SQL queries against a standard ration library file whose path each
 * call passes in, using the inherited Query and Param helpers, and returns DataTables. The Json
 * variants pass the same tables through ToJson. Rations link to their composition rows by
 * PARENT_ID and to their work content by Workid, and catalogs form a tree through ParentID. Every
 * query has a fixed sort order, ID for rations and Idx then ID for catalogs, so repeated calls
 * give rows in a stable order.
 */
using System.Data;

namespace RaldaZa.QD2013.Data.Core.Standard.Model.RationModel
{
    /// <summary>
    /// 标准定额库的定额表（Ration）与其构成表（rationcontent，PARENT_ID 指向定额 ID）的查询。
    /// 列名即 RationNavigationManager 读取的列（ID、RATCATID、BH、MC、DW、TYPE、CONDITION ...）。
    /// </summary>
    public class JsRationDataObject : FileDataObject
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
            return Query(path, "select * from Ration order by ID");
        }

        /// <summary>
        /// 按定额编号
        /// </summary>
        public DataTable SelectMethod(string path, string bh)
        {
            return Query(path, "select * from Ration where BH=@bh order by ID", Param("@bh", bh));
        }

        /// <summary>
        /// 定额编号下的主材构成
        /// </summary>
        public DataTable GetZcKeyMethod(string path, string bh)
        {
            // Only composition rows whose CLTYPE equals the literal 主材 are returned. When several
            // rations share the number BH, the rows of all of them come back together.
            return Query(path, "select c.* from rationcontent c inner join Ration r on c.PARENT_ID=r.ID where r.BH=@bh and c.CLTYPE=@type order by c.ID",
                Param("@bh", bh), Param("@type", "主材"));
        }

        /// <summary>
        /// 目录（RATCATID）下编号或名称含 key 的定额；key 为空时取目录下全部
        /// </summary>
        public DataTable SelectMethodByClassId(string path, string rangebh, string key)
        {
            // The key is wrapped as %key%, so an empty or null key gives %% and matches every
            // ration in the catalog whose BH or MC is not null. For key 01, a BH such as 1-01-3
            // matches.
            return Query(path, "select * from Ration where RATCATID=@rangebh and (BH like @key or MC like @key) order by ID",
                Param("@rangebh", rangebh), Param("@key", "%" + key + "%"));
        }

        public DataTable SelectMethodLikeKey(string path, string queryStr)
        {
            return Query(path, "select * from Ration where BH like @key or MC like @key order by ID", Param("@key", "%" + queryStr + "%"));
        }

        public DataTable SelectMethodByMc(string path, string mc)
        {
            return Query(path, "select * from Ration where MC=@mc order by ID", Param("@mc", mc));
        }

        public DataTable SelectMethodByMcAndDw(string path, string mc, string dw)
        {
            return Query(path, "select * from Ration where MC=@mc and DW=@dw order by ID", Param("@mc", mc), Param("@dw", dw));
        }

        public DataTable GetRationContentByDeId(string path, string deid)
        {
            return Query(path, "select * from rationcontent where PARENT_ID=@deid order by ID", Param("@deid", deid));
        }

        /// <summary>
        /// 适用条件（CONDITION）含 key 的定额
        /// </summary>
        public DataTable SelectMethodByCustomCondition(string path, string key)
        {
            return Query(path, "select * from Ration where CONDITION like @key order by ID", Param("@key", "%" + key + "%"));
        }
    }

    /// <summary>
    /// 标准定额库的目录表（RationCatalog：ID、Idx、name、ParentID、Descr、Condition）
    /// </summary>
    public class JsRationCatalogDataObject : FileDataObject
    {
        public string SelectMethodJson(string path)
        {
            return ToJson(SelectMethod(path));
        }

        /// <summary>
        /// key：上级目录的 ID
        /// </summary>
        public string SelectMethodJson(string path, string key)
        {
            // Only direct children of the given parent are returned, so walking the whole tree
            // takes one call per level.
            return ToJson(Query(path, "select * from RationCatalog where ParentID=@key order by Idx,ID", Param("@key", key)));
        }

        public DataTable SelectMethod(string path)
        {
            // Sorting by ParentID first keeps siblings together, and each group is in Idx then ID
            // order.
            return Query(path, "select * from RationCatalog order by ParentID,Idx,ID");
        }
    }

    /// <summary>
    /// 定额的工作内容（RationWork：ID、GZNR；定额的 Workid 指向它）
    /// </summary>
    public class JsRationContentDataObject : FileDataObject
    {
        /// <summary>
        /// 定额 ID 对应的工作内容；没有时取与它 HASH 相同的定额的工作内容
        /// </summary>
        public DataTable StoredProcedureSelectMethod(string path, string rationId)
        {
            // First looks up the work row that the ration itself points to through Workid.
            DataTable table = Query(path, "select w.* from RationWork w inner join Ration r on r.Workid=w.ID where r.ID=@id", Param("@id", rationId));
            // When the ration has no work row, rations sharing its HASH are searched instead.
            // Blank hashes are excluded so that rations without one do not all match each other,
            // and distinct collapses a work row shared by several such rations into one row.
            if (table.Rows.Count > 0)
                return table;
            return Query(path, "select distinct w.* from RationWork w inner join Ration r on r.Workid=w.ID " +
                "where r.HASH=(select HASH from Ration where ID=@id) and r.HASH<>''", Param("@id", rationId));
        }
    }
}
