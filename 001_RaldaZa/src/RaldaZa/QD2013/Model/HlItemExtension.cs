/*
 * Extension helpers over HLItem lists and items that test and collect their 定额编号 codes and set an
 * item's LB category. Code lists are filtered by leading letter and joined with commas. LB comes
 * from the owning 清单类 row through JudgeLB, which either queries the category table by 项目编码 or
 * takes the category passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model.工程精度;
using RaldaZa.QD2013.Model;
using System.Data;
using RaldaZa.Data;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 混凝土Item使用的扩展方法
    /// </summary>
    public static partial class HlItemExtension
    {

        /// <summary>
        /// 是否计算水泥用量
        /// </summary>
        /// <param name="list"></param>
        /// <param name="exp"></param>
        /// <param name="hsId"></param>
        /// <returns></returns>
        public static bool BaseHs(this IEnumerable<HLItem> list, string exp, long hsId)
        {
            // Every non-empty 定额编号 must parse as a long, or long.Parse throws. The result is true
            // only when neither LowerRange(exp, hsId) nor the number after it is among the codes:
            // with codes 100 and 205 and LowerRange 99, 100 is present, so the result is false.
            HashSet<long> hashSet = new HashSet<long>();
            foreach (string rang in list.Select(x => x.定额编号))
            {
                if (!string.IsNullOrEmpty(rang))
                {
                    hashSet.Add(long.Parse(rang));
                }
            }
            long lowerRange = LowerRange(exp, hsId);
            if (!hashSet.Contains(lowerRange) && !hashSet.Contains(lowerRange + 1))
            {
                return true;
            }
            return false;
        }

        public static string GetDjList(this IEnumerable<HLItem> hlItems)
        {
            List<string> list = new List<string>();
            foreach (var p in hlItems.Select(x => x.定额编号))
            {
                // Keeps only codes whose first character is an upper-case D, in list order and
                // with duplicates kept; no match gives an empty string.
                if (!string.IsNullOrEmpty(p) && p.Substring(0, 1) == "D")
                    list.Add(p);
            }
            return string.Join(",", list.ToArray());
        }

        public static string GetSlList(this IEnumerable<HLItem> hlItems)
        {
            List<string> list = new List<string>();
            foreach (var p in hlItems.Select(x => x.定额编号))
            {
                if (!string.IsNullOrEmpty(p) && p.Substring(0, 1) == "S")
                    list.Add(p);
            }
            return string.Join(",", list.ToArray());
        }

        /// <summary>
        /// 用于清单
        /// </summary>
        /// <param name="hlItem"></param>
        /// <param name="rbnLb"></param>
        public static void SetLB(this HLItem hlItem, string rbnLb)
        {
            // Owner must be a 清单类; for any other owner the as-cast gives null and the property
            // read throws.
            string bh = (hlItem.Owner as 清单类).项目编码;
            string mc = (hlItem.Owner as 清单类).项目名称;
            string dw = (hlItem.Owner as 清单类).计量单位;
            string lb = (hlItem.Owner as 清单类).项目特征;
            hlItem.LB = JudgeLB(bh, mc, dw, lb, rbnLb);
        }

        /// <summary>
        /// 判断类别
        /// </summary>
        /// <param name="bh"></param>
        /// <param name="mc"></param>
        /// <param name="dw"></param>
        /// <param name="lb"></param>
        /// <param name="rbnLb"></param>
        /// <returns></returns>
        public static string JudgeLB(string bh, string mc, string dw, string lb, string rbnLb)
        {
            string retLb;

            // An empty rbnLb means the category table is queried by bh, with single quotes doubled
            // and a null bh sent as empty. Otherwise an empty mc gives an empty category, and any
            // other mc gives rbnLb itself: rbnLb A with mc x gives A.
            if (string.IsNullOrEmpty(rbnLb))
            {
                var conn = DbConnectionPool.LaborConnInfos.LaborSearchBaseInfo;
                var ds = DataAccess.SQLHelper.ExecuteDataset(conn.GetConnection(), CommandType.Text,
                        string.Format("select * from category where bh = '{0}'", (bh ?? string.Empty).Replace("'", "''")));

                var dt = ds.Tables[0];

                // No matching row gives an empty category; with several rows, only the first row's
                // category column is used.
                if (dt.Rows.Count == 0)
                    retLb = "";
                else
                    retLb = dt.Rows[0]["category"].ToString();
            }
            else if (string.IsNullOrEmpty(mc))
                retLb = "";
            else
                retLb = rbnLb;

            return retLb;
        }
    }
}
