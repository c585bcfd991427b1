/*
 * Business-layer wrapper over ICLB, always backed by a CLB built from the given path and password,
 * that forwards most calls unchanged and adds search helpers. The search helpers build
 * where-clause text from a single value. Text columns are compared against a quoted copy from
 * SqlText, and the other columns against SqlValue's form, which stays unquoted when the value
 * parses as a number. That text goes through GetListByWhere to CLB.GetList, so results share its
 * SortId, IDX order. DataTableToList then turns the rows into models through the data layer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using RaldaZa.QD2013.Data.Core.Material.Model;
using RaldaZa.QD2013.Data.Core.Material.Interface;

namespace RaldaZa.QD2013.Data.Core.Material
{
    public class CLBBll
    {
        /// <summary>
        /// Set once in the constructor, and every method here goes through it.
        /// </summary>
        private readonly ICLB dal = null;
        public CLBBll(String path, String pwd)
        {
            dal = new CLB(path, pwd);
        }
        /// <summary>
        /// Null becomes an empty string and single quotes are doubled, so the result can sit
        /// between single quotes in a where clause.
        /// </summary>
        private static String SqlText(String value)
        {
            return (value ?? "").Replace("'", "''");
        }
        /// <summary>
        /// Returns value unchanged when it parses as a number in invariant culture, so "12.5" or
        /// "1e3" compare numerically. Anything else becomes a quoted, escaped literal, so "abc"
        /// becomes 'abc'. The check uses a dot as decimal separator whatever the current culture,
        /// so "12,5" is quoted.
        /// </summary>
        private static String SqlValue(String value)
        {
            double number;
            if (value != null && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return value;
            }
            return "'" + SqlText(value) + "'";
        }
        public String GetMaxCLBH(String clbh)
        {
            return dal.GetMaxCLBH(clbh);
        }
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }
        public int Insert(BaseModel model)
        {
            return  dal.Insert(model);
        }
        public String InsertAndSelectLastId(BaseModel model)
        {
            return  dal.InsertAndSelectLastId(model);
        }
        public int Insert(List<BaseModel> list)
        {
            return dal.Insert(list);
        }
        public bool Update(BaseModel model)
        {
           return dal.Update(model);
        }
        public bool Update(String fieldName,String fieldValue,String id)
        {
            return dal.Update(fieldName,fieldValue,id);
        }
        public bool Delete(int ID)
        {
           return dal.Delete(ID);
        }
        public bool Delete(String IDlist )
        {
            return dal.Delete(IDlist );
        }
        public BaseModel GetModel(int ID)
        {
            return dal.GetModel(ID);
        }
        public List<BaseModel> GetModelList(string strWhere)
        {
            // strWhere reaches CLB.GetList unchanged, and each resulting row is converted to a
            // model.
            DataTable dt = dal.GetList(strWhere);
            return DataTableToList(dt);
        }
        /// <summary>
        /// Produces one model per row through the data layer's DataRowToModel. Null results are
        /// dropped, and an empty table gives an empty list, never null.
        /// </summary>
        public List<BaseModel> DataTableToList(DataTable dt)
        {
            List<BaseModel> modelList = new List<BaseModel>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BaseModel model;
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
        public DataTable GetAllList()
        {
            // An empty filter makes GetList skip the WHERE, so every CLB row is returned.
            return  GetListByWhere("");
        }
        public DataTable GetAllList2012()
        {
            return dal.GetList2012("");
        }
        public DataTable GetListByCLBH(string clbh)
        {
            // Exact CLBH match. Null is treated as an empty code, and quotes are doubled before
            // the value goes into the literal.
            return GetListByWhere(CLBModel.CLBH + "='" + (clbh ?? "").Replace("'", "''")+"'"                        );
        }
        /// <summary>
        /// Returns rows where any listed column equals param. CLMC, GGXH and DW are compared
        /// against the quoted text, and the rest against SqlValue's form. For param "5" the clause
        /// holds CLMC='5' and DJ=5, so both a name of "5" and a price of 5 match.
        /// </summary>
        public DataTable GetListByCondition(string  param)
        {
            String text = SqlText(param);
            param = SqlValue(param);
            return GetListByWhere(CLBModel.CLMC + "='"+text+"' or "+
                                    CLBModel.GGXH + "='"+text+"' or "+
                                    CLBModel.DW + "='"+text+"' or "+
                                    CLBModel.DJ + "="+param+" or "+
                                    CLBModel.SJDJ + "="+param+" or "+
                                    CLBModel.ZZSL + "="+param+" or "+
                                    CLBModel.ZCYQ + "="+param+" or "+
                                    CLBModel.ZCFS + "="+param+" or "+
                                    CLBModel.ZCZDL + "="+param+" or "+
                                    CLBModel.ZCMS + "="+param+" or "+
                                    CLBModel.ZCJJ + "="+param+" or "+
                                    CLBModel.ZCBMID + "="+param+" or "+
                                    CLBModel.JLPZ + "="+param+" or "+
                                    CLBModel.HSL + "="+param+" or "+
                                    CLBModel.HSLBX + "="+param+" or "+
                                    CLBModel.HSMS + "="+param+" or "+
                                    CLBModel.BZ + "="+param+" or "+
                                    CLBModel.BZJJ + "="+param + " or " +
                                    CLBModel.CLLY + "="+param + " or "+
                                    CLBModel.CSSR + "="+param + " or "+
                                    CLBModel.CPC + "="+param + " or "+
                                    CLBModel.BYID + "="+param + " or "+
                                    CLBModel.BYZD + "="+param+" or "+
                                    CLBModel.ZY + "="+param + " or "+
                                    CLBModel.ZF + "="+param + " or "+
                                    CLBModel.CP + "="+param + " or "+
                                    CLBModel.CPID + "="+param + " or "+
                                    CLBModel.CPGLF + "="+param + " or "+
                                    CLBModel.SMSL + "="+param + " or "+
                                    CLBModel.CPBL + "="+param+" or " +
                                    CLBModel.SJDW + "="+param + " or "+
                                    CLBModel.PCF + "="+param+" or " +
                                    CLBModel.CLLSBM + "="+param + " or "+
                                    CLBModel.CLLSBMID + "="+param+" or "+
                                    CLBModel.SZZCZD + "="+param + " or "+
                                    CLBModel.CKDW + "="+param + " or "+
                                    CLBModel.CKDWID + "="+param); 
        }
        public DataTable GetListByWhere(String where)
        {
            return dal.GetList(where);
        }



        /// <summary>
        /// Uses the same OR group as GetListByCondition, wrapped in parentheses and then ANDed with
        /// an exact CLBH match. Without those parentheses, AND would bind tighter than the ORs and
        /// only the last comparison would be limited by CLBH.
        /// </summary>
        public DataTable GetListByMGDOrCLBH(String param, String clbh)
        {
            String text = SqlText(param);
            param = SqlValue(param);
            return GetListByWhere("(" + CLBModel.CLMC + "='" + text + "' or " +
                                    CLBModel.GGXH + "='" + text + "' or " +
                                    CLBModel.DW + "='" + text + "' or " +
                                    CLBModel.DJ + "=" + param + " or " +
                                    CLBModel.SJDJ + "=" + param + " or " +
                                    CLBModel.ZZSL + "=" + param + " or " +
                                    CLBModel.ZCYQ + "=" + param + " or " +
                                    CLBModel.ZCFS + "=" + param + " or " +
                                    CLBModel.ZCZDL + "=" + param + " or " +
                                    CLBModel.ZCMS + "=" + param + " or " +
                                    CLBModel.ZCJJ + "=" + param + " or " +
                                    CLBModel.ZCBMID + "=" + param + " or " +
                                    CLBModel.JLPZ + "=" + param + " or " +
                                    CLBModel.HSL + "=" + param + " or " +
                                    CLBModel.HSLBX + "=" + param + " or " +
                                    CLBModel.HSMS + "=" + param + " or " +
                                    CLBModel.BZ + "=" + param + " or " +
                                    CLBModel.BZJJ + "=" + param + " or " +
                                    CLBModel.CLLY + "=" + param + " or " +
                                    CLBModel.CSSR + "=" + param + " or " +
                                    CLBModel.CPC + "=" + param + " or " +
                                    CLBModel.BYID + "=" + param + " or " +
                                    CLBModel.BYZD + "=" + param + " or " +
                                    CLBModel.ZY + "=" + param + " or " +
                                    CLBModel.ZF + "=" + param + " or " +
                                    CLBModel.CP + "=" + param + " or " +
                                    CLBModel.CPID + "=" + param + " or " +
                                    CLBModel.CPGLF + "=" + param + " or " +
                                    CLBModel.SMSL + "=" + param + " or " +
                                    CLBModel.CPBL + "=" + param + " or " +
                                    CLBModel.SJDW + "=" + param + " or " +
                                    CLBModel.PCF + "=" + param + " or " +
                                    CLBModel.CLLSBM + "=" + param + " or " +
                                    CLBModel.CLLSBMID + "=" + param + " or " +
                                    CLBModel.SZZCZD + "=" + param + " or " +
                                    CLBModel.CKDW + "=" + param + " or " +
                                    CLBModel.CKDWID + "=" + param + ") and (" +
                                    CLBModel.CLBH + "='" + SqlText(clbh) + "')");     
        }
        /// <summary>
        /// Same column set and comparison rules as GetListByCondition, with no CLBH restriction.
        /// </summary>
        public DataTable GetListByMGD(String param)
        {
            String text = SqlText(param);
            param = SqlValue(param);
            return GetListByWhere(
                                    CLBModel.CLMC + "='" + text + "' or " +
                                    CLBModel.GGXH + "='" + text + "' or " +
                                    CLBModel.DW + "='" + text + "' or " +
                                    CLBModel.DJ + "=" + param + " or " +
                                    CLBModel.SJDJ + "=" + param + " or " +
                                    CLBModel.ZZSL + "=" + param + " or " +
                                    CLBModel.ZCYQ + "=" + param + " or " +
                                    CLBModel.ZCFS + "=" + param + " or " +
                                    CLBModel.ZCZDL + "=" + param + " or " +
                                    CLBModel.ZCMS + "=" + param + " or " +
                                    CLBModel.ZCJJ + "=" + param + " or " +
                                    CLBModel.ZCBMID + "=" + param + " or " +
                                    CLBModel.JLPZ + "=" + param + " or " +
                                    CLBModel.HSL + "=" + param + " or " +
                                    CLBModel.HSLBX + "=" + param + " or " +
                                    CLBModel.HSMS + "=" + param + " or " +
                                    CLBModel.BZ + "=" + param + " or " +
                                    CLBModel.BZJJ + "=" + param + " or " +
                                    CLBModel.CLLY + "=" + param + " or " +
                                    CLBModel.CSSR + "=" + param + " or " +
                                    CLBModel.CPC + "=" + param + " or " +
                                    CLBModel.BYID + "=" + param + " or " +
                                    CLBModel.BYZD + "=" + param + " or " +
                                    CLBModel.ZY + "=" + param + " or " +
                                    CLBModel.ZF + "=" + param + " or " +
                                    CLBModel.CP + "=" + param + " or " +
                                    CLBModel.CPID + "=" + param + " or " +
                                    CLBModel.CPGLF + "=" + param + " or " +
                                    CLBModel.SMSL + "=" + param + " or " +
                                    CLBModel.CPBL + "=" + param + " or " +
                                    CLBModel.SJDW + "=" + param + " or " +
                                    CLBModel.PCF + "=" + param + " or " +
                                    CLBModel.CLLSBM + "=" + param + " or " +
                                    CLBModel.CLLSBMID + "=" + param + " or " +
                                    CLBModel.SZZCZD + "=" + param + " or " +
                                    CLBModel.CKDW + "=" + param + " or " +
                                    CLBModel.CKDWID + "=" + param );                                    
        }
        /// <summary>
        /// Narrower search: GGXH and DW are compared as text, and DJ and SJDJ in SqlValue's form.
        /// CLMC is not compared here.
        /// </summary>
        public DataTable GetListByMOrGOrD(String param)
        {
            String text = SqlText(param);
            param = SqlValue(param);
            return GetListByWhere( CLBModel.GGXH + "='" + text + "' or " +
                                    CLBModel.DW + "='" + text + "' or " +
                                    CLBModel.DJ + "=" + param + " or " +
                                    CLBModel.SJDJ + "=" + param);               
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>    
        public DataTable GetAbnormalList(string strWhere)
        {

            // The filter passes through unchanged, and CLB.GetAbnormalList ignores filters shorter
            // than 7 characters.
            return dal.GetAbnormalList(strWhere);

        }

        /// <summary>
        ///获取存量定价
        /// </summary>    
        public decimal GetCLDJ(int parentId)
        {

            return dal.GetCLDJ(parentId);

        }

        /// <summary>
        /// 获得转换系数数据列表
        /// </summary>    
        public DataTable GetMaterialConvertList(string strWhere)
        {

            // Only rows with a conversion set up come back, that is, HSL or HSLBX not 1 and HSMS
            // not 0.
            return dal.GetConvertList(strWhere);

        }

        public BaseModel  DataRowToModel(DataRow dr)
        {
            return dal.DataRowToModel(dr);
        }

        //------开始----自研类相关功能--------------
        public string GetNewCLBHByLb(String cllb)
        {
            // Returns the next code in cllb's 1000–1999 range, or cllb + "1001" when that range is
            // empty.
            return dal.GetNewCLBHByLb(cllb);
        }
        //------结束----自研类相关功能-------------- 


        public DataTable UpdataIsTongByCLBH(string clbh)
        {
            // Sets IsTong = 1 on every row with this exact CLBH. The data layer returns null,
            // which is passed on.
            return dal.UpdataIsTong("CLBH='" + (clbh ?? "").Replace("'", "''") + "'");
        }

        public DataTable UpdataIsNotTongByCLBH(string clbh)
        {
            // Sets IsTong = 0 on every row with this exact CLBH, with the quotes in clbh doubled
            // first.
            return dal.UpdataIsNotTong("CLBH='" + (clbh ?? "").Replace("'", "''") + "'");
        }
        public DataTable UpdataZZSL(string clbh,double zzssl)
        {
            // Writes zzssl into ZZSL for every row with this exact CLBH.
            return dal.UpdataZZS("CLBH='" + (clbh ?? "").Replace("'", "''") + "'",zzssl);
        }
    }
}
