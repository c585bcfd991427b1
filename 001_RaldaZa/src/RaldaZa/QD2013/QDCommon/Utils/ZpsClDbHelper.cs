/*
 * Queries the zcml catalog table of the database at dbPath; every method passes its SQL and the
 * path to Comm.GetXxList and returns the List<T> it gives back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.QDCommon.Utils
{
    public static class ZpsClDbHelper
    {
        /// <summary>
        /// 获取每个子目录中的信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        public static List<T> GetZcData<T>(string dbPath) where T : new()
        {
            string strSql = "select * from zcml order by xh";
            var result = Comm.GetXxList<T>(dbPath, strSql);
            return result;
        }

        /// <summary>
        /// 获取目录信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        public static List<T> GetZcCatalog<T>(string dbPath) where T : new()
        {
            // A row counts as a heading when any of the substring tests on CatalogCode finds
            // zeros. GetChildZcData uses the negation of the same test, so the two lists divide
            // between them every row for which the tests evaluate.
            string strSql = "select CatalogID,CatalogCode,CatalogName from zcml where substring(CatalogCode,5) = '0000' or substring(CatalogCode,7,2) = '00' or substring(CatalogCode,9,2) = '00' or substring(CatalogCode,11,2) = '00' or substring(CatalogCode,13,2) = '0' order by xh";
            var result = Comm.GetXxList<T>(dbPath, strSql);
            return result;
        }
        public static List<T> GetChildZcData<T>(string dbPath) where T : new()
        {
            string strSql = "select CatalogID,CatalogCode,CatalogName from zcml where not (substring(CatalogCode,5) = '0000' or substring(CatalogCode,7,2) = '00' or substring(CatalogCode,9,2) = '00' or substring(CatalogCode,11,2) = '00' or substring(CatalogCode,13,2) = '0') order by xh";
            var result = Comm.GetXxList<T>(dbPath, strSql);
            return result;
        }

        /// <summary>
        /// 根据主键编号获取
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="CatalogID"></param>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        public static List<T> GetZcFwByCatalogID<T>(string CatalogID,string dbPath) where T : new()
        {
            // The id is compared with the ZcmlID column. Single quotes are doubled so the value
            // stays inside the SQL literal, and null becomes an empty string.
            string strSql = "select zje as 浙江材料价格,zjf as 浙江未计价材料从新加入 ,zmldm as 浙江常规材料编码,zmlmc as 浙江常规材料名称,zmm as 浙江常规材料序余价格 ,zje as 浙江级别材料,zha as 浙江材料编码,zhau as 浙江材料名称,zhauzr as 本体定额材料,zhauzy as 本体定额材料全新英应,zmz as 浙江机械台班,zmzo as 怀响机械台班工种,zj_rlu as 二级单位,zj_rlu_lu as 全新关键材料,zj_rlu_lu_lu as 浙江商材料编码,zj_rlu_lu_si as 分类编辑英余,bz as 未知,bzz as 四川蓬价素材料编码,sczh from zcml where ZcmlID = '"+(CatalogID ?? "").Replace("'", "''")+"'";
            var result = Comm.GetXxList<T>(dbPath, strSql);
            return result;
        }

        public static List<T> GetZcFwByCLMcOrGg<T>(string clmc, string dbPath) where T : new()
        {
            // The search text is quote-escaped the same way and matched as a substring in five
            // name columns. Empty or null text makes every pattern '%%'.
            var safeClmc = (clmc ?? "").Replace("'", "''");
            string strSql = "select zje as 浙江材料价格,zjf as 浙江未计价材料从新加入 ,zmldm as 浙江常规材料编码,zmlmc as 浙江常规材料名称,zmm as 浙江常规材料序余价格 ,zje as 浙江级别材料,zha as 浙江材料编码,zhau as 浙江材料名称,zhauzr as 本体定额材料,zhauzy as 本体定额材料全新英应,zmz as 浙江机械台班,zmzo as 怀响机械台班工种,zj_rlu as 二级单位,zj_rlu_lu as 全新关键材料,zj_rlu_lu_lu as 浙江商材料编码,zj_rlu_lu_si as 分类编辑英余,bz as 未知,bzz as 四川欓材料编码,sczh from zcml where zjf like '%"+safeClmc+"%' or zmlmc like '%"+safeClmc+"%' or zhau like '%"+safeClmc+"%' or zmzo like '%"+safeClmc+"%' or zj_rlu_lu_si like '%"+safeClmc+"%'";
            var result = Comm.GetXxList<T>(dbPath, strSql);
            return result;
        }

    }
}
