/*
 * Read-only queries over a material library file: materials, their mix parts and conversions by
 * code, main materials, and the catalog tree. Each method opens the file for a single query. The
 * Json variants serialize the same DataTable that the plain variants return, so both forms share
 * one statement.
 */
using System.Data;

namespace RaldaZa.QD2013.Data.Core.Standard.Model.MaterialModel
{
    /// <summary>
    /// 材料库的材料表（Material，按 CLBH）、配比表（MaterialPart：ID、PARENT_ID 指向材料 ID、CLID、CLTYPE、CLBH、CLMC、
    /// CLDW、RATE ...，即 RationNavigationManager 读取的列）与换算表（MaterialConvert，按 CLBH）的查询
    /// </summary>
    public class JsMaterialDataObject : FileDataObject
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
            return Query(path, "select * from Material order by CLBH");
        }

        public DataTable SelectMethod(string path, string clbh)
        {
            return Query(path, "select * from Material where CLBH=@clbh", Param("@clbh", clbh));
        }

        public DataTable SelectConvertMethod(string path, string clbh)
        {
            return Query(path, "select * from MaterialConvert where CLBH=@clbh", Param("@clbh", clbh));
        }

        /// <summary>
        /// 编号为 clbh 的材料的配比
        /// </summary>
        public DataTable SelectPartMethod(string path, string clbh)
        {
            // Parts are found through the parent material's ID, so a code shared by several
            // materials returns all their parts, ordered by part ID.
            return Query(path, "select p.* from MaterialPart p inner join Material m on p.PARENT_ID=m.ID where m.CLBH=@clbh order by p.ID",
                Param("@clbh", clbh));
        }

        /// <summary>
        /// ID 为 clid 的材料的配比
        /// </summary>
        public DataTable SelectPartMethod(string path, int clid)
        {
            return Query(path, "select * from MaterialPart where PARENT_ID=@clid order by ID", Param("@clid", clid));
        }
    }

    /// <summary>
    /// 材料库的主材表（MaterialZc）
    /// </summary>
    public class JsMaterialZcDataObject : FileDataObject
    {
        public string SelectMethodJson(string path)
        {
            return ToJson(SelectMethod(path));
        }

        public string SelectMethodJson(string path, string key)
        {
            // Unlike the one-argument form, this filters on CLBH; an unknown code gives an empty
            // JSON array.
            return ToJson(Query(path, "select * from MaterialZc where CLBH=@key", Param("@key", key)));
        }

        public DataTable SelectMethod(string path)
        {
            return Query(path, "select * from MaterialZc order by CLBH");
        }

        /// <summary>
        /// 主材连同材料表中同编号材料的各列
        /// </summary>
        public DataTable SelectMethodNew(string path)
        {
            // The left join keeps main materials with no matching material, with the material
            // columns NULL.
            return Query(path, "select z.*, m.* from MaterialZc z left join Material m on m.CLBH=z.CLBH order by z.CLBH");
        }
    }

    /// <summary>
    /// 材料库的目录表（MaterialCatalog：ID、ParentID、Idx ...）
    /// </summary>
    public class JsMaterialCatalogDataObject : FileDataObject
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
            // Only the direct children of one parent are returned, in Idx then ID order.
            return ToJson(Query(path, "select * from MaterialCatalog where ParentID=@key order by Idx,ID", Param("@key", key)));
        }

        public DataTable SelectMethod(string path)
        {
            // Ordering by ParentID first keeps siblings together, in the same Idx then ID order as
            // the per-parent query.
            return Query(path, "select * from MaterialCatalog order by ParentID,Idx,ID");
        }
    }
}
