/*
 * Business-layer wrapper over the Ration data access class. Each instance opens its own Ration on
 * the given database and forwards calls through IRation, under a few different names: GetMaxSort
 * maps to GetMaxIdx, Delete(string) to DeleteList and DeleteLikeBh to DeleteByBh. Its own logic
 * builds quoted WHERE fragments for the lookup methods and turns DataTable results into Ration
 * models. Every list method returns the first table of the DataSet built by the data layer.
 */
using System.Data;
using System.Collections.Generic;
using RaldaZa.QD2013.Data;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard;
using System.Linq;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    /// <summary>
    /// 材料表业务处理类
    /// </summary>
    public class RationBll 
    {
        /// <summary>
        /// Always the Ration created in the constructor; typed as IRation, so only interface
        /// members are reachable.
        /// </summary>
        private readonly IRation dal;

        public RationBll(string path, string pwd)
        {
            // A dedicated Ration per wrapper, which also brings the default LB filter into every
            // list method here.
            this.dal = new RaldaZa.QD2013.Data.Core.Standard.Ration(path,pwd) ;
        }

        private static string EscapeSql(string value)
        {
            // Same quote doubling as Ration.EscapeSql; % and _ are not escaped, so inside the LIKE
            // patterns below they still act as wildcards.
            return value == null ? null : value.Replace("'", "''");
        }

        #region IBaseSqliteDbDal 成员

        /// <summary>
        /// 得到最大ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            return this.dal.GetMaxId();
        }
        
        public int GetMaxSort(string deid)
        {
            // Next Idx within one DEID group.
            return this.dal.GetMaxIdx(deid);
        }

        public int GetMaxSort(string from, string to)
        {
           // Next Idx for a BH window; both bounds are inclusive, a single bound is strict.
           return this.dal.GetMaxIdx(from, to);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(BaseModel model)
        {
            // Returns the new ID, 0 when CanInsert refuses the model, or -1 on failure.
            return this.dal.Insert(model);
        }

        public int Insert(List<BaseModel> list)
        {
            return this.dal.Insert(list);
        }

        public int InsertNew(List<BaseModel> list)
        {
            // Needs a non-empty list whose first item names an existing catalog, since the
            // catalog's WORKID is read from it.
            return this.dal.InsertNew(list);
        }

        public int InsertNewWithoutNewId(List<BaseModel> list)
        {
            return this.dal.InsertNewWithoutNewId(list);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(BaseModel model)
        {
            return this.dal.Update(model);
        }

        public bool UpdateMcByBh(List<Model.Ration> list)
        {
            return this.dal.UpdateMcByBh(list);
        }

        public bool UpdateDwByBh(List<Model.Ration> list)
        {
            return this.dal.UpdateDwByBh(list);
        }

        /// <summary>
        /// 更新某一字段
        /// </summary>
        /// <returns></returns>
        public bool Update(string fieldName, string fieldValue, string id)
        {
            return this.dal.Update(fieldName, fieldValue, id);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {
            return this.dal.Delete(ID);
        }

        public bool DeleteByCatalogId(int catalogId)
        {
            return this.dal.DeleteByCatalogId(catalogId);
        }

        //批量删除数据
        public bool Delete(string IDlist)
        {
            // Takes a comma-separated ID string, not a single ID.
            return this.dal.DeleteList(IDlist);
        }

        /// <summary>
        /// 按编号删除数据
        /// </summary>
        /// <param name="bh"></param>
        /// <returns></returns>
        public bool DeleteLikeBh(string bh)
        {
            // Exact BH match despite the name; no LIKE pattern is built.
            return this.dal.DeleteByBh(bh);
        }


        //得到一个对象实体
        public BaseModel GetModel(int ID)
        {
            return this.dal.GetModel(ID);
        }


        public List<BaseModel> GetModelList(string strWhere)
        {
            // Goes through GetList, so the condition is combined with the default LB filter before
            // the rows are mapped.
            DataSet ds = this.dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }

        public List<BaseModel> DataTableToList(DataTable dt)
        {
            // Differs from Ration.DataRowToModel: ID is parsed without an emptiness check, so a
            // row with a null ID throws, and DeId is always assigned, becoming an empty string for
            // null.
            List<BaseModel> modelList = new List<BaseModel>();
            foreach (DataRow row in dt.Rows)
            {
                Model.Ration model =new Model.Ration();
                model.ID = int.Parse(row["ID"].ToString());
                model.BH = row["BH"].ToString();
                model.Mc = row["Mc"].ToString();
                model.Dw = row["Dw"].ToString();
                if (!string.IsNullOrEmpty(row["Gcl"].ToString()))
                {
                    model.Gcl = decimal.Parse(row["Gcl"].ToString());
                }
                if (!string.IsNullOrEmpty(row["Rgf"].ToString()))
                {
                    model.Rgf = decimal.Parse(row["Rgf"].ToString());
                }
                if (!string.IsNullOrEmpty(row["Clf"].ToString()))
                {
                    model.Clf = decimal.Parse(row["Clf"].ToString());
                }
                if (!string.IsNullOrEmpty(row["Jxf"].ToString()))
                {
                    model.Jxf = decimal.Parse(row["Jxf"].ToString());
                }
                if (!string.IsNullOrEmpty(row["Qtf"].ToString()))
                {
                    model.Qtf = decimal.Parse(row["Qtf"].ToString());
                }
                if (!string.IsNullOrEmpty(row["Zcf"].ToString()))
                {
                    model.Zcf = decimal.Parse(row["Zcf"].ToString());
                }
                if (!string.IsNullOrEmpty(row["Fl"].ToString()))
                {
                    model.Fl = double.Parse(row["Fl"].ToString());
                }
                if (!string.IsNullOrEmpty(row["KBRgf"].ToString()))
                {
                    model.KbRgf = decimal.Parse(row["KBRgf"].ToString());
                }
                if (!string.IsNullOrEmpty(row["KBClf"].ToString()))
                {
                    model.KbClf = decimal.Parse(row["KBClf"].ToString());
                }
                if (!string.IsNullOrEmpty(row["KBJxf"].ToString()))
                {
                    model.KbJxf = decimal.Parse(row["KBJxf"].ToString());
                }
                if (!string.IsNullOrEmpty(row["KBQtf"].ToString()))
                {
                    model.KbQtf = decimal.Parse(row["KBQtf"].ToString());
                }
                if (!string.IsNullOrEmpty(row["KBZcf"].ToString()))
                {
                    model.KbZcf = decimal.Parse(row["KBZcf"].ToString());
                }
                if (!string.IsNullOrEmpty(row["Suttle"].ToString()))
                {
                    model.Suttle = int.Parse(row["Suttle"].ToString());
                }
                model.SuttleType = row["SuttleType"].ToString();

                model.DeId = row["DeID"].ToString();

                if (!string.IsNullOrEmpty(row["Idx"].ToString()))
                {
                    model.Idx = int.Parse(row["Idx"].ToString());
                }
                model.Memo = row["Memo"].ToString();

                modelList.Add(model);
            }
            return modelList;
        }

        /// <summary>
        /// 获得所有定额列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllList()
        {
            // An empty condition leaves only SetWhereCondition, so every ration is listed except
            // those with the excluded LB value.
            return this.dal.GetList("").Tables[0];
        }


        public DataTable GetListByLeftJoinCatalog(string strWhere)
        {
            return this.dal.GetListByLeftJoinCatalog(strWhere).Tables[0];
        }

        public DataTable GetList(string strWhere)
        {
            return this.dal.GetList(strWhere).Tables[0];
        }

        public DataTable GetListWithoutPT(string strWhere)
        {
            return this.dal.GetListWithoutPT(strWhere).Tables[0];
        }

        public DataTable GetListByDEBH(string debh)
        {
            string strWhere = "RationCatalog.BH='" + EscapeSql(debh) + "'";
            return this.dal.GetList(strWhere).Tables[0];
        }

        /// <summary>
        /// 通过定额编号获取材料组成关系表的数据
        /// </summary>
        /// <param name="debh"></param>
        /// <returns></returns>
        public DataTable GetRationZcByBh(string debh)
        {
            return this.dal.GetRationZcByBh(debh);
        }

        public DataTable GetListByMCAndDw(string mc)
        {
            // The same value is compared with both Mc and Dw; the Ration. already on Mc stops
            // GetList from adding its own prefix.
            string strWhere = string.Format("(Ration.Mc='{0}' OR Ration.Dw='{0}')", EscapeSql(mc));
            return this.dal.GetList(strWhere).Tables[0];
        }

        public DataTable GetListByMcOrDwOrBH(string mc)
        {
            // Matches one value against Mc, Dw or BH and goes through GetListWithoutPT.
            string sqlWhere = string.Format("Mc='{0}' OR Dw='{0}' OR BH='{0}'", EscapeSql(mc));
            return this.dal.GetListWithoutPT(sqlWhere).Tables[0];
        }

        public DataTable GetListByDEBHRange(string from, string to)
        {
            string strWhere = string.Empty;
            // Both bounds give an inclusive range on RationCatalog.BH, one bound a strict
            // comparison, and neither leaves the condition empty.
            if (!string.IsNullOrEmpty(from) && !string.IsNullOrEmpty(to))
            {
                strWhere = string.Format("RationCatalog.BH>='{0}' AND RationCatalog.BH<='{1}'", EscapeSql(from), EscapeSql(to));
            }
            else if (!string.IsNullOrEmpty(from) && string.IsNullOrEmpty(to))
            {
                strWhere = string.Format("RationCatalog.BH>'{0}'", EscapeSql(from));
            }
            else if (string.IsNullOrEmpty(from) && !string.IsNullOrEmpty(to))
            {
                strWhere = string.Format("RationCatalog.BH<'{0}'", EscapeSql(to));
            }
            return this.dal.GetList(strWhere).Tables[0];
        }

        public DataTable GetListByDEBHRange(string str)
        {
            // Prefix match, e.g. 01 matches 01, 010 and 01-2; an empty str gives no condition.
            string strWhere = !string.IsNullOrEmpty(str) ? string.Format("RationCatalog.BH like '{0}%'", EscapeSql(str)) : string.Empty;

            return this.dal.GetList(strWhere).Tables[0];
        }
        
        public DataTable GetListByDEBHRangePW(string str)
        {
            // Same prefix condition, sent through GetListWithoutPT.
            string strWhere = !string.IsNullOrEmpty(str) ? string.Format("RationCatalog.BH like '{0}%'", EscapeSql(str)) : string.Empty;

            return this.dal.GetListWithoutPT(strWhere).Tables[0];
        }
        //按编号前4个字访问数据库
        public DataTable GetListByDEBHRangePW4(string str)
        {
            // Builds the same prefix condition as GetListByDEBHRangePW; the length of str is not
            // checked here.
            string strWhere = !string.IsNullOrEmpty(str) ? string.Format("RationCatalog.BH like '{0}%'", EscapeSql(str)) : string.Empty;

            return this.dal.GetListWithoutPT(strWhere).Tables[0];
        }
        //按编号前5个字访问数据库
        public DataTable GetListByDEBHRangePW5(string str)
        {
            // Builds the same prefix condition as GetListByDEBHRangePW; the length of str is not
            // checked here.
            string strWhere = !string.IsNullOrEmpty(str) ? string.Format("RationCatalog.BH like '{0}%'", EscapeSql(str)) : string.Empty;

            return this.dal.GetListWithoutPT(strWhere).Tables[0];
        }

        public DataTable GetAbnormalList(string strWhere)
        {
            return this.dal.GetAbnormalList(strWhere);
        }

        /// <summary>
        /// 用来查询定额名称（不分区大小写，只要包含就可以
        /// </summary>
        /// <param name="demc"></param>
        /// <returns></returns>
        public DataTable GetListByCondition(string demc)
        {
            // Substring match on DEMC with COLLATE NOCASE, which in SQLite folds only ASCII
            // letters, e.g. abc finds XABCY.
            string strWhere = string.Format("DEMC COLLATE NOCASE like '%{0}%'",EscapeSql(demc));
            return this.dal.GetList(strWhere).Tables[0];
        }

        /// <summary>
        /// 通过sql条件，获取定额
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetListByWhere(string where)
        {
            // The condition goes to GetList unchanged, so the prefix rule and LB filter still
            // apply.
            return this.dal.GetList(where).Tables[0];
        }

        public decimal GetCLF(string deid)
        {
            // Sum of Gcl*Clf for one catalog, 0 when it has no rations.
            return this.dal.GetCLF(deid);
        }

        public decimal GetRGF(string deid)
        {
            return this.dal.GetRGF(deid);
        }

        public decimal GetJXF(string deid)
        {
            return dal.GetJXF(deid);
        }

        public List<string> GetWorkId()
        {
           // Flat WORKID and Name pairs for the top-level catalog rows.
           return dal.GetWorkId();
        }


        #endregion
    }
}
