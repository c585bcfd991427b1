/*
 * Access implementation of the material price writes behind the facade class, built on MyAccessDb,
 * with XXjMaterialData mapping the XXJB table. Each price update first tries an UPDATE matched by
 * CLBH and JGM and, where given, MC. When nothing matches, it inserts a new row with the next IDX.
 * The list methods run inside MyAction.AccessTransaction. Text values are placed into the SQL in
 * single quotes with embedded quotes doubled, and nullable prices are written as the keyword NULL.
 * Most writes are skipped when IsAccessNew() is false.
 */
using RaldaZa.QD2013.Data.Core;
using RaldaZa.QD2013.Data.Entity;
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Data
{
    public class XxjMaterialDataDbOfAccess : MyAccessDb<XxjMaterialDataDbOfAccess>
    {
        public XxjMaterialDataDbOfAccess()
        {
        }

        public XxjMaterialDataDbOfAccess(string conStr) : base(conStr)
        {
        }

        public XxjMaterialDataDbOfAccess(string file, string pwd) : base(file, pwd)
        {
        }

        /// <summary>
        /// Mapped XXJB table. The facade treats a null value as 'not an Access store', and the max
        /// IDX lookups go through it.
        /// </summary>
        public MyTable<XXJB> XXjMaterialData { get; set; }

        public void UpdateXxjbPrice(string clbh, string jgm, decimal? cldj, decimal? bhscldj, Array array = null)
        {
            // Casting to object lets ?? supply the text NULL for a missing price: cldj 12.5 with
            // bhscldj null gives 'SET CLDJ = 12.5,BHSCLDJ = NULL'.
            string sqlStr1 = $@"
UPDATE XXJB
   SET CLDJ = {(object)cldj ?? "NULL"},BHSCLDJ = {(object)bhscldj ?? "NULL"}
 WHERE CLBH = '{clbh?.Replace("'", "''")}' and JGM = '{jgm?.Replace("'", "''")}'
 ";
            // Both strings end in whitespace after the last quote, which separates it from the
            // 'and MC' condition appended later.
            string sqlStr2 = $@"
select * from XXJB where  CLBH = '{clbh?.Replace("'", "''")}' and JGM = '{jgm?.Replace("'", "''")}'
";

            // When IsAccessNew() is false, the method returns before any statement runs.
            if (!IsAccessNew())
            {
                return;
            }

            var count = 0;
            if (array != null)//针对材料库更新单价，会进行数组的匹配
            {
                foreach (var item in array)
                {
                    // Each element runs one UPDATE with an added MC condition, and the row counts
                    // are summed; every element must expose a non-null MC property.
                    string sqlStrtemp = sqlStr1 + "and MC = '" + item.GetType().GetProperty("MC").GetValue(item, null).ToString().Replace("'", "''") + "'";
                    count += Ognl(conn => conn.ExecInt32Sql(sqlStrtemp, string.Empty));
                }
            }
            if (count < 1 && array != null)
            {
                // If no element's MC matched, the update is retried on CLBH and JGM alone.
                count = Ognl(conn => conn.ExecInt32Sql(sqlStr1, string.Empty));
            }

            if (count < 1)//暂估价计算式从这里开始 没有更新到单价时进行新增操作
            {
                // Without an array, any CLBH+JGM row counts. With an array, a CLBH+JGM row with MC
                // equal to the MC of the second array element (or the only one) must also exist.
                var mcItem = array?.Length > 0 ? array.GetValue(Math.Min(1, array.Length - 1)) : null;
                // Without an array both earlier updates are skipped, so this check decides between
                // the plain update and an insert. With an array, it runs only after the unfiltered
                // update has matched nothing.
                var mcExists = (array == null && Ognl(conn => conn.ExecBoolSql(sqlStr2, string.Empty)) == true) ||
                    (array != null && Ognl(conn => conn.ExecBoolSql(sqlStr2, string.Empty)) == true && Ognl(conn => conn.ExecBoolSql(sqlStr2 + "and MC = '" + (mcItem?.GetType().GetProperty("MC").GetValue(mcItem, null) + "").Replace("'", "''") + "'", string.Empty)) == true);
                if (mcExists)
                {
                    count = Ognl(conn => conn.ExecInt32Sql(sqlStr1, string.Empty));
                }
                else//如果是新增操作
                {
                    // The new row gets only CLBH, the two prices, JGM and an IDX that the database
                    // computes as one above the current maximum; MC, DW and GG are not set.
                    string sqlStr = $@"
INSERT INTO XXJB(
   CLBH,
   CLDJ,
   BHSCLDJ,
   JGM,
   IDX
    )
VALUES(
     '{clbh?.Replace("'", "''")}',
     {(object)cldj ?? "NULL"},
     {(object)bhscldj ?? "NULL"},
     '{jgm?.Replace("'", "''")}',
     (select max(IDX) from XXJB)+1);
 ";

                    count = Ognl(conn => conn.ExecInt32Sql(sqlStr, string.Empty));
                }
            }
        }

        public void UpdateXxjbPrice(string clbh, string jgm, decimal? cldj, decimal? bhscldj, string mc, string dw,
            string gg)
        {
            string sqlStr = $@"
UPDATE XXJB
   SET CLDJ = {(object)cldj ?? "NULL"},BHSCLDJ = {(object)bhscldj ?? "NULL"}
 WHERE CLBH = '{clbh?.Replace("'", "''")}' and JGM = '{jgm?.Replace("'", "''")}' and MC = '{mc?.Replace("'", "''")}'
 ";

            string sqlhaveStr = $@"
select count(*) from XXJB where  CLBH = '{clbh?.Replace("'", "''")}' and JGM = '{jgm?.Replace("'", "''")}' and MC = '{mc?.Replace("'", "''")}'
";

            string sqlhaveStr1 = $@"
select count(*) from XXJB where  CLBH = '{clbh?.Replace("'", "''")}' and JGM = '{jgm?.Replace("'", "''")}'
";

            // The IDX in this insert comes from this Access file, and is read when the string
            // is built.
            string sqladdStr = $@"INSERT INTO XXJB(CLBH,CLDJ,BHSCLDJ,JGM,MC,DW,GG,IDX)
VALUES('{clbh?.Replace("'", "''")}',{(object)cldj ?? "NULL"},{(object)bhscldj ?? "NULL"},'{jgm?.Replace("'", "''")}','{mc?.Replace("'", "''")}','{dw?.Replace("'", "''")}','{gg?.Replace("'", "''")}'," + ((Ognl(conn => conn.XXjMaterialData.SelectMaxIdx()?.IDX) ?? 0) + 1) + ")";

            // A two-step check: rows with this CLBH and JGM are counted first, and only if some
            // exist are they counted again with MC, so the update runs only when all three match.
            // Example: a row A/J/steel exists and mc is wire, so the second count is 0 and a new
            // A/J/wire row is inserted.
            var isHave = Ognl(conn => conn.GetOne<uint?>(sqlhaveStr1, new { Id = 1 })) ?? 0;
            if (isHave > 0)
            {
                isHave = Ognl(conn => conn.GetOne<uint?>(sqlhaveStr, new { Id = 1 })) ?? 0;
            }

            if (isHave > 0)
            {
                // The IsAccessNew() check comes after the counting queries, so those reads happen
                // even when nothing is written.
                if (!IsAccessNew())
                {
                    return;
                }
                ExecuteNonquery(sqlStr);
            }
            else
            {
                if (!IsAccessNew())
                {
                    return;
                }
                // With an empty table, SelectMaxIdx gives null and the new row's IDX is 1.
                ExecuteNonquery(sqladdStr);
            }
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        public void UpdateXxjbPrice(Array array)
        {
            string sqlStr1 = "";
            string sqlStr2 = "";
            string sqlStr = "";

            // A null array returns at once, before the IsAccessNew() check.
            if (array == null)
            {
                return;
            }

            if (!IsAccessNew())
            {
                return;
            }
            foreach (var item in array)
            {
                Type type = item.GetType();
                string clbh = type.GetProperty("CLBH").GetValue(item, null).ToString();
                // Blank price text becomes 0, so an element whose CLDJ is '' and BHSCLDJ is '8.2'
                // writes CLDJ = 0 and BHSCLDJ = 8.2; a null property value would make ToString
                // throw.
                var cldj = string.IsNullOrWhiteSpace(type.GetProperty("CLDJ").GetValue(item, null).ToString()) ? 0 : Convert.ToDecimal(type.GetProperty("CLDJ").GetValue(item, null).ToString());
                var bhscldj = string.IsNullOrWhiteSpace(type.GetProperty("BHSCLDJ").GetValue(item, null).ToString()) ? 0 : Convert.ToDecimal(type.GetProperty("BHSCLDJ").GetValue(item, null).ToString());

                // Rows are matched by CLBH only, so one element updates that CLBH under every JGM.
                sqlStr1 = $@"
UPDATE XXJB
   SET CLDJ = {cldj},BHSCLDJ = {bhscldj}
 WHERE CLBH = '{clbh.Replace("'", "''")}' ";

                sqlStr2 = $@"
select * from XXJB where  CLBH = '{clbh.Replace("'", "''")}'
";
                var count = 0;
                if (array != null)//针对材料库更新单价，会进行数组的匹配
                {
                    string sqlStrtemp = sqlStr1 + "and MC = '" + type.GetProperty("MC").GetValue(item, null).ToString().Replace("'", "''") + "'";
                    count += Ognl(conn => conn.ExecInt32Sql(sqlStrtemp, string.Empty));
                }
                if (count < 1 && array != null)
                {
                    count = Ognl(conn => conn.ExecInt32Sql(sqlStr1, string.Empty));
                }

                if (count < 1)//暂估价计算式从这里开始 没有更新到单价时进行新增操作
                {
                    // The plain update runs again only if rows exist both for this CLBH and for
                    // this CLBH with the element's MC; otherwise a new row is inserted.
                    var mcExists = (array == null && Ognl(conn => conn.ExecBoolSql(sqlStr2, string.Empty)) == true) ||
                        (array != null && Ognl(conn => conn.ExecBoolSql(sqlStr2, string.Empty)) == true && Ognl(conn => conn.ExecBoolSql(sqlStr2 + "and MC = '" + type.GetProperty("MC").GetValue(item, null).ToString().Replace("'", "''") + "'", string.Empty)) == true);
                    if (mcExists)
                    {
                        count = Ognl(conn => conn.ExecInt32Sql(sqlStr1, string.Empty));
                    }
                    else//如果是新增操作
                    {
                        // The inserted row carries the fixed JGM literal written here and an IDX
                        // that the database computes as one above the maximum.
                        sqlStr = $@"
INSERT INTO XXJB(
   CLBH,
   CLDJ,
   BHSCLDJ,
   JGM,
   IDX
    )
VALUES(
     '{clbh.Replace("'", "''")}',
     {cldj},
     {bhscldj},
     '{"$B22$"}',
     (select max(IDX) from XXJB)+1);
 ";

                        count = Ognl(conn => conn.ExecInt32Sql(sqlStr, string.Empty));
                    }
                }
            }
        }

        public void UpdateBcpPrice(string clbh, decimal? cldj, decimal? bhscldj)
        {
            // Writes the clgclsl_ price columns of BCP_XXJB for every row with this CLBH, without
            // the IsAccessNew() check.
            string sqlStr = $@"
UPDATE BCP_XXJB
   SET clgclsl_CLDJ = {(object)cldj ?? "NULL"},clgclsl_BHSCLDJ = {(object)bhscldj ?? "NULL"}
 WHERE CLBH = '{clbh?.Replace("'", "''")}'
 ";
            ExecuteNonquery(sqlStr);
        }

        public bool UpdateXxjbMcGgDwByList(List<Dictionary<string, string>> listDic)
        {
            // The whole list is processed inside one AccessTransaction call, and the lambda always
            // returns true, so the result reflects what AccessTransaction makes of it.
            return MyAction.AccessTransaction(m =>
             {
                 foreach (var dic in listDic)
                 {
                     // Each dictionary must hold CLDJ, BHSCLDJ, MC, DW and GG, plus CLBH and LB
                     // when an insert follows; a missing key throws KeyNotFoundException. Blank
                     // prices become 0.
                     var cldj = Convert.ToDecimal(String.IsNullOrWhiteSpace(dic["CLDJ"]) ? "0" : dic["CLDJ"]);
                     var bhscldj = Convert.ToDecimal(String.IsNullOrWhiteSpace(dic["BHSCLDJ"]) ? "0" : dic["BHSCLDJ"]);
                     var clmc = dic["MC"];
                     var cldw = dic["DW"];
                     var clgg = dic["GG"];
                     int count = 0;

                    //根据单价修改对应材料的名称、单位、规格
                    count = Ognl(conn => conn.Excute($"UPDATE XXJB SET MC = '{clmc?.Replace("'", "''")}',DW = '{cldw?.Replace("'", "''")}',GG = '{clgg?.Replace("'", "''")}' WHERE CLDJ = {cldj} and BHSCLDJ = {bhscldj}"));

                     // Rows are found by their price pair, not by CLBH: every row with CLDJ 5 and
                     // BHSCLDJ 0 gets the new MC, DW and GG. Only when none match is a row
                     // inserted, with CLBH and LB defaulting to '0' and IDX one above the current
                     // maximum.
                     if (count == 0)
                     {
                        var clbh = string.IsNullOrEmpty(dic["CLBH"]) ? "0" : dic["CLBH"];
                        var lb = string.IsNullOrEmpty(dic["LB"]) ? "0" : dic["LB"];
                        var maxIdx = (Ognl(conn => conn.XXjMaterialData.SelectMaxIdx()?.IDX) ?? 0) + 1;
                        Ognl(conn => conn.Excute($"INSERT INTO XXJB(CLBH, MC, DW, GG, LB, CLDJ, BHSCLDJ, IDX) values ('{clbh.Replace("'", "''")}', '{clmc?.Replace("'", "''")}', '{cldw?.Replace("'", "''")}', '{clgg?.Replace("'", "''")}', '{lb.Replace("'", "''")}', {cldj},{bhscldj}, {maxIdx}) "));
                     }
                 }
                 return true;
             });
        }

        public bool InsertInfoIntoXxjbByList(List<XXJB> xxjList)
        {
            if (!IsAccessNew())
            {
                return false;
            }

            return MyAction.AccessTransaction(m =>
                 {
                     var num = 0;
                     foreach (var item in xxjList)
                     {
                         // Items with IDX 0 get the next free IDX, written back onto the caller's
                         // object before insertion.
                         if (item.IDX == 0)
                         {
                            item.IDX = (Ognl(conn => conn.XXjMaterialData.SelectMaxIdx()?.IDX) ?? 0) + 1;
                         }

                         var queryString = @"Insert into XXJB (ID,CLBH,MC,DW,GG,LB,CLDJ,BHSCLDJ,JGM,IDX) values (@ID, @CLBH, @MC, @DW, @GG, @LB, @CLDJ, @BHSCLDJ, @JGM, @IDX)";
                         // Each item supplies the values for the @ placeholders; the method
                         // returns true when the summed results exceed 0.
                         num += Ognl(conn => conn.GetSqlCmd(queryString, item));
                     }
                     return num > 0;
                 });
        }
    }
}
