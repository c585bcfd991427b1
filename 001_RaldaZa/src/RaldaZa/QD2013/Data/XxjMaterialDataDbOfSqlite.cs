/*
 * SQLite implementation of the material price writes used by the facade class, built on
 * MySqliteDb, with XXjMaterialData mapping the XXJB table. The price updates follow the same
 * sequence as the Access class: an UPDATE narrowed by MC, then a broader UPDATE, then a lookup
 * that chooses between a final update and an insert with the next IDX. Here those steps run on a
 * connection from GetTransaction. Text values go into the SQL in single quotes with embedded
 * quotes doubled, and nullable prices become the keyword NULL. The list inserts log any exception
 * and return false.
 */
using RaldaZa.QD2013.Data.Core;
using RaldaZa.QD2013.Data.Entity;
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Data
{
    public class XxjMaterialDataDbOfSqlite: MySqliteDb<XxjMaterialDataDbOfSqlite>
    {
        public XxjMaterialDataDbOfSqlite()
        {

        }

        public XxjMaterialDataDbOfSqlite(string conStr) : base(conStr)
        {

        }

        public XxjMaterialDataDbOfSqlite(string file, string pwd) : base(file, pwd)
        {
        }

        /// <summary>
        /// Mapped XXJB table, used for the max IDX lookups and the typed Update calls.
        /// </summary>
        public MyTable<XXJB> XXjMaterialData { get; set; }

        public void UpdateXxjbPrice(string clbh, string jgm, decimal? cldj, decimal? bhscldj, Array array = null)
        {
            // cldj?.ToString() ?? "NULL" writes the keyword NULL for a missing price; the string
            // ends in whitespace so that the 'and MC' condition can be appended.
            string sqlStr1 = $@"
UPDATE XXJB
   SET CLDJ = {cldj?.ToString() ?? "NULL"},BHSCLDJ = {bhscldj?.ToString() ?? "NULL"}
 WHERE CLBH = '{clbh?.Replace("'", "''")}' and JGM = '{jgm?.Replace("'", "''")}'
 ";

            // Nothing runs unless IsSqliteNew() is true; all statements below share the con from
            // GetTransaction, which is disposed when the block ends.
            if (IsSqliteNew())
            {
                using (var con = GetTransaction())
                {
                    var count = 0;
                    if (array != null)//针对材料库更新单价，会进行数组的匹配
                    {
                        foreach (var item in array)
                        {
                            string sqlStrtemp = sqlStr1 + "and MC = '" + item.GetType().GetProperty("MC").GetValue(item, null).ToString().Replace("'", "''") + "'";
                            count += con.Excute(sqlStrtemp);
                        }
                    }
                    if (count < 1 && array != null)
                    {
                        // No MC match, or an empty array, leads to the update on CLBH and JGM
                        // alone.
                        count = con.Excute(sqlStr1);
                    }
                    if (count < 1)//暂估价计算式从这里开始 没有更新到单价时进行新增操作
                    {
                        int maxIdx = 0;
                        var MaxIdx = con.OgnlbObj(mydb => mydb.XXjMaterialData.SelectMaxIdx());
                        if (MaxIdx != null)
                        {
                            // maxIdx stays 0 when SelectMaxIdx returns null and becomes 1 when the
                            // largest IDX is 0; otherwise it is one more, so a largest IDX of 7
                            // gives 8.
                            maxIdx = MaxIdx.IDX == 0 ? 1 : MaxIdx.IDX + 1;
                        }

                        // Without an array, carInfo looks for CLBH and JGM; with one, the query is
                        // replaced by one that also requires the element's MC.
                        var carInfo = con.OgnlbObj(mydb => mydb.XXjMaterialData.Where(m => m.CLBH == clbh && m.JGM == jgm));
                        if (array != null)
                        {
                            // The MC of the second array element (or the only one) must also match.
                            var mcItem = array.Length > 0 ? array.GetValue(Math.Min(1, array.Length - 1)) : null;
                            var mc = mcItem?.GetType().GetProperty("MC").GetValue(mcItem, null) + "";
                            carInfo = con.OgnlbObj(mydb => mydb.XXjMaterialData.Where(m => m.CLBH == clbh && m.JGM == jgm && m.MC == mc));
                        }

                        if (carInfo != null)
                        {
                            // The typed update sets both prices on every CLBH and JGM row, without
                            // the MC condition used to find carInfo.
                            count = con.XXjMaterialData.Update(a => new XXJB {CLDJ = cldj, BHSCLDJ = bhscldj},
                                w => w.CLBH == clbh && w.JGM == jgm);
                        }
                        else if (carInfo == null)//如果是新增操作
                        {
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
     {cldj?.ToString() ?? "NULL"},
    {bhscldj?.ToString() ?? "NULL"},
     '{jgm?.Replace("'", "''")}',
     {maxIdx});
 ";
                            // maxIdx is already in the SQL text; MaxIdx is passed to Excute as
                            // well.
                            count = con.Excute(sqlStr, MaxIdx);
                        }

                    }
                }
            }
        }

        public void UpdateXxjbPrice(string clbh, string jgm, decimal? cldj, decimal? bhscldj, string mc, string dw,
            string gg)
        {
            // Same decision as the Access class: update the CLBH, JGM and MC row if one exists;
            // otherwise insert a new row carrying MC, DW and GG.
            string sqlStr = $@"
UPDATE XXJB
   SET CLDJ = {cldj?.ToString() ?? "NULL"},BHSCLDJ = {bhscldj?.ToString() ?? "NULL"}
 WHERE CLBH = '{clbh?.Replace("'", "''")}' and JGM = '{jgm?.Replace("'", "''")}' and MC = '{mc?.Replace("'", "''")}'
 ";

            string sqlhaveStr = $@"
select count(*) from XXJB where  CLBH = '{clbh?.Replace("'", "''")}' and JGM = '{jgm?.Replace("'", "''")}' and MC = '{mc?.Replace("'", "''")}'
";

            string sqlhaveStr1 = $@"
select count(*) from XXJB where  CLBH = '{clbh?.Replace("'", "''")}' and JGM = '{jgm?.Replace("'", "''")}'
";

            // The IDX comes from a separate GeneralClientSqliteDb() lookup made while the string
            // is built, before the existence checks.
            string sqladdStr = $@"INSERT INTO XXJB(CLBH,CLDJ,BHSCLDJ,JGM,MC,DW,GG,IDX)
VALUES('{clbh?.Replace("'", "''")}',{cldj?.ToString() ?? "NULL"},{bhscldj?.ToString() ?? "NULL"},'{jgm?.Replace("'", "''")}','{mc?.Replace("'", "''")}','{dw?.Replace("'", "''")}','{gg?.Replace("'", "''")}'," + ((int?)(GeneralClientSqliteDb().Ognl(conn => conn.XXjMaterialData.SelectMaxIdx().IDX) + 1)) + ")";

            // The counts are read on a connection from GetConnect that is disposed before the
            // write, so the check and the write do not share a connection. This overload has no
            // IsSqliteNew() check.
            uint isHave = 1;
            using (var con = GetConnect())
            {
                // The MC count is taken only when the CLBH and JGM count is positive; a null
                // result counts as 0.
                isHave = con.Ognl(conn => conn.GetOne<uint?>(sqlhaveStr1, new { Id = 1 })) ?? 0;
                if (isHave > 0)
                {
                    isHave = con.Ognl(conn => conn.GetOne<uint?>(sqlhaveStr, new { Id = 1 })) ?? 0;
                }
            }

            if (isHave > 0)
            {
                ExecuteNonquery(sqlStr);
            }
            else
            {
                ExecuteNonquery(sqladdStr);
            }
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="array"></param>
        public void UpdateXxjbPrice(Array array)
        {
            string sqlStr1 = "";
            string sqlStr = "";

            // array must not be null, because foreach starts right after this check.
            if (!IsSqliteNew())
            {
                return;
            }
            foreach (var item in array)
            {
                Type type = item.GetType();
                string clbh = type.GetProperty("CLBH").GetValue(item, null).ToString();
                // Blank price text becomes 0; each element must expose CLBH, CLDJ, BHSCLDJ and MC
                // properties with non-null values.
                var cldj = string.IsNullOrWhiteSpace(type.GetProperty("CLDJ").GetValue(item, null).ToString()) ? 0 : Convert.ToDecimal(type.GetProperty("CLDJ").GetValue(item, null).ToString());
                var bhscldj = string.IsNullOrWhiteSpace(type.GetProperty("BHSCLDJ").GetValue(item, null).ToString()) ? 0 : Convert.ToDecimal(type.GetProperty("BHSCLDJ").GetValue(item, null).ToString());

                // The UPDATE matches by CLBH only, so one element can change that CLBH under every
                // JGM.
                sqlStr1 = $@"
UPDATE XXJB
   SET CLDJ = {cldj},BHSCLDJ = {bhscldj}
 WHERE CLBH = '{clbh.Replace("'", "''")}' ";

                // Each element gets its own GetTransaction scope, opened and disposed inside the
                // loop.
                using (var con = GetTransaction())
                {
                    var count = 0;
                    if (array != null)//针对材料库更新单价，会进行数组的匹配
                    {
                        string sqlStrtemp = sqlStr1 + "and MC = '" + type.GetProperty("MC").GetValue(item, null).ToString().Replace("'", "''") + "'";
                        count += con.Excute(sqlStrtemp);
                    }
                    if (count < 1 && array != null)
                    {
                        count = con.Excute(sqlStr1);
                    }
                    if (count < 1)//暂估价计算式从这里开始 没有更新到单价时进行新增操作
                    {
                        int maxIdx = 0;
                        var MaxIdx = con.OgnlbObj(mydb => mydb.XXjMaterialData.SelectMaxIdx());
                        if (MaxIdx != null)
                        {
                            maxIdx = MaxIdx.IDX == 0 ? 1 : MaxIdx.IDX + 1;
                        }

                        var carInfo = con.OgnlbObj(mydb => mydb.XXjMaterialData.Where(m => m.CLBH == clbh));
                        if (array != null)
                            carInfo = con.OgnlbObj(mydb => mydb.XXjMaterialData.Where(m => m.CLBH == clbh && m.MC == type.GetProperty("MC").GetValue(item, null).ToString()));

                        if (carInfo != null)
                        {
                            // The typed update again matches CLBH only.
                            count = con.XXjMaterialData.Update(a => new XXJB { CLDJ = cldj, BHSCLDJ = bhscldj },
                                w => w.CLBH == clbh);
                        }
                        else if (carInfo == null)//如果是新增操作
                        {
                            // The inserted row carries the fixed JGM literal written here and the
                            // precomputed maxIdx.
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
     {maxIdx});
 ";
                            count = con.Excute(sqlStr, MaxIdx);
                        }

                    }
                }
            }
        }

        public void UpdateBcpPrice(string clbh, decimal? cldj, decimal? bhscldj)
        {
            string sqlStr = $@"
UPDATE BCP_XXJB
   SET clgclsl_CLDJ = {cldj?.ToString() ?? "NULL"},clgclsl_BHSCLDJ = {bhscldj?.ToString() ?? "NULL"}
 WHERE CLBH = '{clbh?.Replace("'", "''")}'
 ";
            // Writes the clgclsl_ price columns of BCP_XXJB for every row with this CLBH.
            ExecuteNonquery(sqlStr);
        }

        public bool UpdateXxjbMcGgDwByList(List<Dictionary<string, string>> listDic)
        {
            // A null or empty list returns false before any connection is opened.
            if (listDic == null || listDic.Count == 0)
            {
                return false;
            }

            using (var con = GetTransaction())
            {
                foreach (var dic in listDic)
                {
                    // Each dictionary must hold CLDJ, BHSCLDJ, MC, DW and GG, plus CLBH and LB
                    // when an insert follows; blank prices become 0.
                    var cldj = Convert.ToDecimal(String.IsNullOrWhiteSpace(dic["CLDJ"]) ? "0" : dic["CLDJ"]);
                    var bhscldj = Convert.ToDecimal(String.IsNullOrWhiteSpace(dic["BHSCLDJ"]) ? "0" : dic["BHSCLDJ"]);
                    var clmc = dic["MC"];
                    var cldw = dic["DW"];
                    var clgg = dic["GG"];
                    int count = 0;

                    // 根据单价修改对应材料的名称、单位、规格
                    count = con.Excute(
                        $"UPDATE XXJB SET MC = '{clmc?.Replace("'", "''")}',DW = '{cldw?.Replace("'", "''")}',GG = '{clgg?.Replace("'", "''")}' WHERE CLDJ = {cldj} and BHSCLDJ = {bhscldj}");

                    // Rows are matched by their price pair. When none match, a row is inserted
                    // with CLBH and LB defaulting to '0' and IDX one above the largest, which is 1
                    // on an empty table.
                    if (count == 0)
                    {
                        var clbh = string.IsNullOrEmpty(dic["CLBH"]) ? "0" : dic["CLBH"];
                        var lb = string.IsNullOrEmpty(dic["LB"]) ? "0" : dic["LB"];
                        var maxIdx = (con.XXjMaterialData.SelectMaxIdx()?.IDX ?? 0) + 1;
                        con.Excute(
                            $"INSERT INTO XXJB(CLBH, MC, DW, GG, LB, CLDJ, BHSCLDJ, IDX) values ('{clbh.Replace("'", "''")}', '{clmc?.Replace("'", "''")}', '{cldw?.Replace("'", "''")}', '{clgg?.Replace("'", "''")}', '{lb.Replace("'", "''")}', {cldj},{bhscldj}, {maxIdx}) ");
                    }
                }
            }


            // Returned once every dictionary has been processed; the update counts do not affect
            // it.
            return true;
        }

        public bool InsertInfoIntoXxjbByList(List<XXJB> xxjList)
        {
            try
            {
                if (!IsSqliteNew())
                {
                    return false;
                }

                using (var con = GetTransaction())
                {
                    var num = 0;
                    foreach (var item in xxjList)
                    {
                        // Items with IDX 0 get the next free IDX, written back onto the caller's
                        // object.
                        if (item.IDX == 0)
                        {
                            item.IDX = (con.XXjMaterialData.SelectMaxIdx()?.IDX ?? 0) + 1;
                        }

                        var queryString = @"Insert into XXJB (ID,CLBH,MC,DW,GG,LB,CLDJ,BHSCLDJ,JGM,IDX) values (@ID, @CLBH, @MC, @DW, @GG, @LB, @CLDJ, @BHSCLDJ, @JGM, @IDX)";
                        num += con.GetSqlCmd(queryString, item);
                    }

                    // True when the summed results of the inserts exceed 0.
                    return num > 0;
                }
            }
            catch (Exception e)
            {
                // Any exception, whether from the IsSqliteNew() check or from an insert, is logged
                // with the method name and turned into false.
                Util.DLLRunLog.FileInfoLogDAL.WriteTextLogInfoLocal("InsertInfoIntoXxjbByList" + ActionWriteInfoTxtLog.ClusterExceptionMessage(e));
                return false;
            }
        }

        public bool InsertInfoIntoXxjbByListLy(List<XXJB> xxjList)
        {
            try
            {
                if (IsSqliteNew())
                {
                    using (var con = GetTransaction())
                    {
                        var num = 0;
                        foreach (var item in xxjList)
                        {
                            if (item.IDX == 0)
                            {
                                item.IDX = (con.XXjMaterialData.SelectMaxIdx()?.IDX ?? 0) + 1;
                            }

                            // This variant leaves out ID and also writes CLBH_Length and
                            // Idx_Length from the item.
                            var queryString = @"Insert into XXJB (CLBH,MC,DW,GG,LB,CLDJ,BHSCLDJ,JGM,IDX,CLBH_Length,Idx_Length) values (@CLBH, @MC, @DW, @GG, @LB, @CLDJ, @BHSCLDJ, @JGM, @IDX,@CLBH_Length,@Idx_Length)";
                            num += con.GetSqlCmd(queryString, item);
                        }

                        return num > 0;
                    }
                }
                else
                {
                    // This exception is caught just below, so callers get false rather than an
                    // exception when IsSqliteNew() is false.
                    throw new Exception("未初始化暂估价库");
                }
            }
            catch (Exception e)
            {
                Util.DLLRunLog.FileInfoLogDAL.WriteTextLogInfoLocal(ActionWriteInfoTxtLog.ClusterExceptionMessage(e));
                return false;
            }
        }
    }
}
