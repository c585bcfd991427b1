/*
 * Reads and writes a user material library file: categories, materials under a category, and
 * component rows under a material. New IDs are chosen here from the current maximum of each table
 * rather than by the database. Multi-row inserts and deletes are sent as one batch so they apply
 * together. Reads return DataTable, and SelectModels and SelectZcModels map the same rows to typed
 * models.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using RaldaZa.QD2013.Data.Core.Material.Model;

namespace RaldaZa.QD2013.Data.Core.Standard.Model.MaterialModel
{
    using BaseModel = RaldaZa.QD2013.Data.Core.Material.Model.BaseModel;

    /// <summary>
    /// 用户补充材料库：材料类别（CLLB）、材料（CustomCLB，CLLBID 指向类别 ID）、材料组成物
    /// （CustomCLZC，ParentID 指向材料 ID）。一个模型写入与它类型同名的表，列名即属性名。
    /// </summary>
    public class CustomMaterialDataObject : FileDataObject
    {
        public DataTable SelectCatalogMethod(string path)
        {
            return Query(path, "select * from CLLB order by ParentID,Sort,ID");
        }

        public DataTable SelectMethod(string path)
        {
            return Query(path, "select * from CustomCLB order by Sort,ID");
        }

        public DataTable SelectZcMethod(string path)
        {
            return Query(path, "select * from CustomCLZC order by ParentID,Sort,ID");
        }

        public DataTable SelectZcNewMethod(string path)
        {
            // The left join keeps components whose parent material no longer exists; their
            // ParentCLBH and ParentCLMC come back NULL.
            return Query(path, "select z.*, m.CLBH as ParentCLBH, m.CLMC as ParentCLMC from CustomCLZC z left join CustomCLB m on m.ID=z.ParentID order by z.ParentID,z.Sort,z.ID");
        }

        /// <summary>
        /// 编号为 clbh 的材料的组成物
        /// </summary>
        public DataTable SelectPartMethod(string path, string clbh)
        {
            // Looks up by material code through the join; if several materials share the code, the
            // components of all of them are returned.
            return Query(path, "select z.* from CustomCLZC z inner join CustomCLB m on z.ParentID=m.ID where m.CLBH=@clbh order by z.Sort,z.ID",
                Param("@clbh", clbh));
        }

        public DataTable SelectPartMethod(string path, int clid)
        {
            return Query(path, "select * from CustomCLZC where ParentID=@clid order by Sort,ID", Param("@clid", clid));
        }

        public List<CustomCLB> SelectModels(string path)
        {
            return ReadRows<CustomCLB>(SelectMethod(path));
        }

        public List<CustomCLZC> SelectZcModels(string path)
        {
            return ReadRows<CustomCLZC>(SelectZcMethod(path));
        }

        /// <summary>
        /// 新类别：ID 为类别表最大 ID 加一；返回新 ID
        /// </summary>
        public string InsertCatalogMethod(string path, string name, int parentId, int sort)
        {
            // ID is max+1, read in its own file open before the insert, so an empty table starts
            // at 1; the ID is returned whatever Execute reports.
            int id = MaxOf(path, "select max(ID) from CLLB") + 1;
            Execute(path, "insert into CLLB (ID, LBMC, ParentID, Sort) values (@id, @name, @parentId, @sort)",
                Param("@id", id), Param("@name", name), Param("@parentId", parentId), Param("@sort", sort));
            return id.ToString();
        }

        public int GetMaxSortId(string path)
        {
            // The maximum runs over all categories, not per parent, and is 0 for an empty table.
            return MaxOf(path, "select max(Sort) from CLLB");
        }

        public bool DeleteCatalogMethod(string path, int id)
        {
            return Execute(path, "delete from CLLB where ID=@id", Param("@id", id));
        }

        /// <summary>
        /// 类别下有下级类别或材料
        /// </summary>
        public bool HasChildren(string path, int id)
        {
            // Two separate count queries; either being non-zero marks the category as having
            // children, which callers can check before DeleteCatalogMethod.
            return MaxOf(path, "select count(*) from CLLB where ParentID=@id", Param("@id", id)) > 0
                || MaxOf(path, "select count(*) from CustomCLB where CLLBID=@id", Param("@id", id)) > 0;
        }

        public bool UpdateCatalogSort(string path, int id, int sort)
        {
            return Execute(path, "update CLLB set Sort=@sort where ID=@id", Param("@sort", sort), Param("@id", id));
        }

        public bool UpdateCatalogName(string path, int id, string name)
        {
            return Execute(path, "update CLLB set LBMC=@name where ID=@id", Param("@name", name), Param("@id", id));
        }

        public bool UpdateSortByClbh(string path, string clbh, int? sort)
        {
            // A null sort is bound as NULL, and every material sharing the code is updated.
            return Execute(path, "update CustomCLB set Sort=@sort where CLBH=@clbh", Param("@sort", sort), Param("@clbh", clbh));
        }

        /// <summary>
        /// 插入模型；materialId 不为 null 时材料的 ID 由库中最大 ID 起依次给出（组成物随之改上级），返回最后一个材料的 ID
        /// </summary>
        public string InsertMethod(string path, List<BaseModel> models, List<BaseModel> zcModels, bool newIds)
        {
            List<string> sqls = new List<string>();
            List<IDataParameter[]> parameters = new List<IDataParameter[]>();
            // Both starting points are read before the batch is built; an empty table gives 0, so
            // the first new IDs are 1.
            int id = MaxOf(path, "select max(ID) from CustomCLB");
            int zcId = MaxOf(path, "select max(ID) from CustomCLZC");
            string lastId = string.Empty;
            foreach (BaseModel model in models ?? new List<BaseModel>())
            {
                CustomCLB clb = model as CustomCLB;
                // A material is renumbered when newIds is set or its ID is 0, e.g. with max 40,
                // two such materials become 41 and 42.
                if (clb != null && (newIds || clb.ID == 0))
                {
                    int oldId = clb.ID;
                    clb.ID = ++id;
                    // Components still pointing at the old ID move to the new one; an old ID of 0
                    // matches nothing, since 0 cannot tell materials apart.
                    foreach (CustomCLZC zc in (zcModels ?? new List<BaseModel>()).OfType<CustomCLZC>().Where(p => p.ParentID == oldId && oldId != 0))
                        zc.ParentID = clb.ID;
                }
                // lastId is the ID of the last material in the list, renumbered or not, and stays
                // empty when the list holds no material.
                if (clb != null)
                    lastId = clb.ID.ToString();
                // The table is the model's runtime type name, so a CustomCLB row goes to table
                // CustomCLB.
                AddInsert(model.GetType().Name, model, sqls, parameters);
            }
            // Components are handled after all materials, so their ParentID already reflects the
            // renumbering above.
            foreach (BaseModel model in zcModels ?? new List<BaseModel>())
            {
                CustomCLZC zc = model as CustomCLZC;
                // Same rule as for materials, e.g. with component max 100, new components get 101,
                // 102 and so on.
                if (zc != null && (newIds || zc.ID == 0))
                    zc.ID = ++zcId;
                AddInsert(model.GetType().Name, model, sqls, parameters);
            }
            // The batch result is not used; lastId is returned even when nothing was written.
            Execute(path, sqls, parameters);
            return lastId;
        }

        public bool UpdateMethod(string path, object model)
        {
            return Update(path, model.GetType().Name, model);
        }

        /// <summary>
        /// 删除材料连同它们的组成物
        /// </summary>
        public bool DeleteMethod(string path, List<BaseModel> models)
        {
            List<string> sqls = new List<string>();
            List<IDataParameter[]> parameters = new List<IDataParameter[]>();
            foreach (CustomCLB clb in (models ?? new List<BaseModel>()).OfType<CustomCLB>())
            {
                // Each material's components are deleted before the material in the same batch, so
                // none is left pointing at a removed ID; models that are not CustomCLB are
                // skipped.
                sqls.Add("delete from CustomCLZC where ParentID=@id");
                parameters.Add(new IDataParameter[] { Param("@id", clb.ID) });
                sqls.Add("delete from CustomCLB where ID=@id");
                parameters.Add(new IDataParameter[] { Param("@id", clb.ID) });
            }
            return Execute(path, sqls, parameters);
        }

        public bool DeleteZcMethod(string path, List<BaseModel> models)
        {
            List<string> sqls = new List<string>();
            List<IDataParameter[]> parameters = new List<IDataParameter[]>();
            foreach (CustomCLZC zc in (models ?? new List<BaseModel>()).OfType<CustomCLZC>())
            {
                // Matching both ID and ParentID deletes a component only while it still belongs to
                // the parent the model names.
                sqls.Add("delete from CustomCLZC where ID=@id and ParentID=@parentId");
                parameters.Add(new IDataParameter[] { Param("@id", zc.ID), Param("@parentId", zc.ParentID) });
            }
            return Execute(path, sqls, parameters);
        }

        /// <summary>
        /// 类别 cllb 下的新材料编号：类别编号（去掉末尾的 000）加 1001 起，已有的最大编号加一
        /// </summary>
        public string GetNewCLBHByLb(string path, string cllb)
        {
            string cllbPre = cllb ?? string.Empty;
            while (cllbPre.EndsWith("000"))
            {
                // Trailing "000" groups are stripped repeatedly, e.g. "0301000000" becomes "0301";
                // only the CLLB prefix filter uses the stripped form.
                cllbPre = cllbPre.Substring(0, cllbPre.Length - 3);
            }
            // Codes are compared as text between cllb+"1000" and cllb+"1999", e.g. cllb "0301"
            // searches "03011000" to "03011999".
            object o = Scalar(path, "select max(CLBH) from CustomCLB where CLLB like @pre and CLBH>=@min and CLBH<=@max",
                Param("@pre", cllbPre + "%"), Param("@min", cllb + "1000"), Param("@max", cllb + "1999"));
            if (o != null && o != DBNull.Value)
            {
                string clbh = o.ToString();
                // The last four characters of the highest code are parsed, incremented and
                // appended to cllb, e.g. "03011005" gives "03011006".
                return cllb + (Convert.ToInt32(clbh.Substring(clbh.Length - 4)) + 1);
            }
            // With no code in range, the series starts at 1001.
            return cllb + "1001";
        }

        private static int MaxOf(string path, string sql, params SQLiteParameter[] parameters)
        {
            object o = Scalar(path, sql, parameters);
            // Serves both max() and count(*); NULL from max() on an empty table, or no value,
            // becomes 0.
            return o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o);
        }
    }
}
