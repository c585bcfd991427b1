/*
 * Loads the list of pricing resource records from a database opened through DbTools and keeps the
 * result in static fields shared by the whole process. LoadResInfos reads the first table and
 * turns each row whose bz value splits into three dash-separated parts into a DBInfo, with one
 * entry from DBInfoUtils placed first. It stores the list in Resources and the joined bz values in
 * ResourceStr, and AllDbs returns that stored list. GetTemplateKind and GetPriceModel answer fixed
 * strings for the pricing module.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using RaldaZa.QD2013.Data.Common.Utils;

#pragma warning disable 1591

namespace RaldaZa.QD2013.Data.Resources.ComposeResource
{
    /// <summary>
    /// 系统部件信息识别
    /// </summary>
    public class ResourceInfo
    {
        #region 属性

        public static List<DBInfo> Resources;
        public static string ResourceStr;
        public static string TemplateKindStr;
        public static string PriceModelStr;
        #endregion
        #region 方法
        /// <summary>
        /// 接口类型
        /// 这是计价库模块需要的功能
        /// </summary>
        /// <param name="fileDir"></param>
        /// <returns></returns>
        public static string GetTemplateKind(string fileDir)
        {
            // The comparison is exact and case-sensitive on the file name alone; any other name,
            // including an empty or null path, yields the second value.
            if (Path.GetFileName(fileDir) == "ResourceInfoSqlite.dat")
            {
                return "SQLite";
            }

            return "Vzion3";
        }

        /// <summary>
        /// 获取计价方式
        /// 这是计价库模块需要的功能
        /// </summary>
        /// <param name="fileDir"></param>
        /// <returns></returns>
        public static string GetPriceModel(string fileDir)
        {
            // The argument is not read; the fixed value is also stored in PriceModelStr.
            PriceModelStr = "PriceInfos";
            return "PriceInfos";
        }

        /// <summary>
        /// 返回系统所有部件资源
        /// </summary>
        /// <returns></returns>
        public static List<DBInfo> AllDbs()
        {
            // Null until a LoadResInfos call gets past its empty-data check, because only that
            // path assigns Resources.
            return Resources;
        }

        /// <summary>
        /// 加载相关信息
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static List<DBInfo> LoadResInfos(string path)
        {
            return LoadResInfos(path, RaldaZaDbInfoUtils.RaldaZaReaderProvider);
        }

        /// <summary>
        /// 加载计价资源数据
        /// 在各个专业的应用里必须重写该方法
        /// </summary>
        /// <returns></returns>
        public static List<DBInfo> LoadResInfos(string path, IDbInfoReaderProvider readers)
        {
            // When the open yields no DataSet or no tables, an empty list is returned and the
            // static fields keep their earlier values.
            var ds = DbTools.getDbInfoSetByOpen(path);
            if (ds == null || ds.Tables.Count == 0) return new List<DBInfo>();

            var res = new List<DBInfo>();
            var resStr = "";

            var dt = ds.Tables[0];
            // This entry always sits at index 0, ahead of every row-based record, and is present
            // even when the table has no rows.
            res.Add(DBInfoUtils.GetInfoFromDatabase(""));
            var id = 0;
            foreach (DataRow dr in dt.Rows)
            {
                // id advances before the format check, so skipped rows still use up a number: bz
                // values 'a-1-b', 'bad' and 'c-2-d' give IDs 1 and 3.
                ++id;
                var column = dr["bz"] + "";
                var strArr = column.Split('-');
                // For 'X-12-Y' the parts become YEAR 'X', PERIOD 12 and Bz 'Y'. A middle part,
                // CountRecord or UserId that int.Parse cannot read throws, and the static fields
                // are left unchanged.
                if (strArr.Length != 3) continue;
                res.Add(new DBInfo
                {
                    ID = id,
                    FileName = dr["FileName"] + "",
                    YEAR = strArr[0],
                    PERIOD = int.Parse(strArr[1]),
                    Bz = strArr[2],
                    THINAREA = dr["THINAREA"] + "",
                    CONDITION = dr["CONDITION"] + "",
                    EXPLAINTO = dr["EXPLAINTO"] + "",
                    CONSTITUTE = dr["CONSTITUTE"] + "",
                    ENGINEERING = dr["ENGINEERING"] + "",
                    COMPENSATION = dr["COMPENSATION"] + "",
                    COMMENT = dr["COMMENT"] + "",
                    CountRecord = int.Parse(dr["CountRecord"] + ""),
                    CityID = dr["CityID"] + "",
                    ParentID = dr["ParentID"] + "",
                    ReferenceBasis = dr["ReferenceBasis"] + "",
                    PriceInfos = dr["PriceInfos"] + "",
                    MatPath = dr["MatPath"] + "",
                    SJcalCstr = dr["SJcalCstr"] + "",
                    ProjectType = dr["ProjectType"] + "",
                    UserId = int.Parse(dr["UserId"] + "")
                });
                // The whole raw bz value is kept, followed by '~', and only for rows that produced
                // a record.
                resStr += column + "~";
            }

            Resources = res;
            // The trailing separator is trimmed, so two rows give 'p~q' and no rows give an empty
            // string.
            ResourceStr = resStr.TrimEnd('~');
            return res;
        }

        #endregion
    }
}
#pragma warning restore 1591
