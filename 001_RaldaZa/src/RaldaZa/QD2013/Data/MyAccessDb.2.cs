/*
 * Adds hand-written SQL operations to the nested table class of MyAccessDb, run through Dapper on
 * the connection and TableName inherited from Dapper.Rainbow's Table<T>. InsertClzc is the one
 * multi-step routine. It deletes the plzc rows for a parent and clid, then turns each
 * "R<id>_<MATBH>" entry into a plzc row by reading rationworkcontents, rationcontents and plryjsrb
 * and computing rounded quantities and totals. The other members are single UPDATE, DELETE or
 * SELECT statements over products, ration, rationworkcontents, plryjsrb, xxjb, clzc and clzbjb. No
 * member keeps state between calls. Only InsertXxjbByList uses a transaction, so the other batch
 * methods leave earlier statements applied when a later one fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper.Rainbow.Access;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Core.Utility;
using System.Data.OleDb;
using System.Data;
using RaldaZa.Framework.Core.Model.Jlgg;
using Dapper;
namespace RaldaZa.QD2013.Data
{
    /// <summary>
    /// 定制化的database类,用于数据访问和事务操作。
    ///泛型T是个确定类型(可以是object),泛型TDatabase是个不确定类型,
    ///MyAccessDb<object>就可以实例化一个类包含指定的T类型,和不确定的数据集合
    /// </summary>
    public partial class MyAccessDb<TDatabase> : AccessDatabase<TDatabase> where TDatabase : Database<TDatabase>, new()
    {
        /// <summary>
        /// 定制化的表类。可以进行CRUD操作。
        /// </summary>
        public class MyTable<T> : Database<TDatabase>.Table<T>
        {
            /// <summary>
            /// Replaces the plzc rows for one clid under one plryjsrb parent and returns the number
            /// of deleted rows plus the number of inserted rows. data must be a boxed int, because
            /// the cast unboxes it and throws for any other type. Each R_ entry of listStr has the
            /// form R&lt;ration parent id&gt;_&lt;MATBH&gt; and is also used whole as a
            /// rationworkcontents ID. One plzc object is reused for every entry, and each field is
            /// reassigned before each insert.
            /// </summary>
            public virtual long InsertClzc(object data, List<string> listStr)
            {
                // A null list is treated as empty, so no entry is read and only the delete runs,
                // with parent_id left as the new plzc object holds it.
                if (listStr == null)
                    listStr = new List<string>();
                string jgm = "";
                long count = 0;
                double bfb;
                decimal sfljjq;
                plzc clzc = new plzc();
                clzc.clid = (int)data;
                // The parent is looked up from the first list entry only, so listStr[0] must
                // itself be an R_ entry whenever any entry is. For "R12_A01", Split('R','_') gives
                // "", "12" and "A01", and index 1 is "12". ExecuteScalar returns the id of the
                // lowest-idx plryjsrb row; if there is none, Convert.ToString yields an empty
                // string and Convert.ToInt64 throws.
                if (listStr.Exists(s => s != null && s.IndexOf("R_") != -1))
                {
                    clzc.parent_id = Convert.ToInt64(Convert.ToString(connection.ExecuteScalar("select id from plryjsrb where parent_id=@parent_id order by idx", new { parent_id = listStr[0].Split('R', '_')[1] })));
                }
                // The delete runs before the loop, so calling again for the same parent and clid
                // replaces the rows instead of adding a second set; its affected count seeds the
                // returned total.
                count = connection.Execute("delete from plzc where parent_id = @parent_id and clid = @clid",
                        new { clzc.parent_id, clzc.clid });
                // Entries that are null or lack "R_" are skipped, and each remaining entry yields
                // at most one inserted row.
                foreach (string str in listStr)
                {
                    if (str == null || str.IndexOf("R_") == -1)
                    {
                        continue;
                    }
                    double sl;

                    // Each column is read by its own scalar query, keyed by the whole entry
                    // string; when no row exists the result is null and is treated as 0.
                    object result = connection.ExecuteScalar("select D_QTY from rationworkcontents where ID=@ID", new { ID = str });
                    sl = result == null ? 0 : Convert.ToDouble(result);

                    result = connection.ExecuteScalar("select F_BFB from rationworkcontents where ID=@ID", new { ID = str });
                    bfb = result == null ? 0 : Convert.ToDouble(result);

                    // Split('R')[1] takes the text between the first and second 'R', and
                    // Split('_')[1] the text between the first and second '_'. So "R12_A01" gives
                    // PARENT_ID "12" and MATBH "A01".
                    result = connection.ExecuteScalar("select CLMC from rationcontents where PARENT_ID=@PARENT_ID and MATBH=@MATBH",
                        new { PARENT_ID = str.Split('R')[1].Split('_')[0], MATBH = str.Split('_')[1] });
                    clzc.clmc = result == null ? null : result.ToString();

                    result = connection.ExecuteScalar("select ID from rationcontents where parent_id=@parent_id and MATBH=@MATBH",
                        new { parent_id = str.Split('R')[1].Split('_')[0], MATBH = str.Split('_')[1] });

                    clzc.FID = result == null ? 0 : Convert.ToInt64(result);

                    //结算价取对应定额行上的本期发生数量
                    result = connection.ExecuteScalar("select D_BQ_OCCURNO from rationworkcontents where ID=@ID", new { ID = str });
                    jgm = result == null ? null : result.ToString();

                    //取子目的清单子目编码
                    result = connection.ExecuteScalar("select sz.MATBH from rationworkcontents wc left join ration ra on ra.id=wc.parent_id left join rationcontents sz on sz.parent_id=ra.parent_id and sz.MATBH=wc.MATBH where wc.id=@ID", new { ID = str });
                    clzc.mbh = result == null ? null : result.ToString();

                    // An empty or missing D_BQ_OCCURNO becomes "0", so Convert.ToDecimal below
                    // succeeds and the sfljhj check further down treats it as zero; text such as
                    // "0.00" does not match that later check.
                    if (jgm == "" || jgm == null)
                    {
                        jgm = "0";
                    }

                    clzc.clid = (int)data;
                    // parent_id is looked up again for each entry with the same listStr[0] key, so
                    // every inserted row gets the parent that was found before the delete.
                    clzc.parent_id = Convert.ToInt64(Convert.ToString(connection.ExecuteScalar("select id from plryjsrb where parent_id=@parent_id order by idx", new { parent_id = listStr[0].Split('R', '_')[1] })));
                    clzc.sl = sl;
                    // dj is the D_BQ_OCCURNO text converted to decimal and passed through
                    // NoHasDigit(4).
                    clzc.dj = Convert.ToDecimal(jgm).NoHasDigit(4);
                    // jqsl is bfb percent of sl, rounded to three places away from zero: bfb 5 and
                    // sl 200 give 10.000. jqhj multiplies jqsl by dj and rounds the same way, so
                    // dj 12.5 gives 125.000.
                    clzc.jqsl = decimal.Round(Convert.ToDecimal(bfb / 100.0 * sl), 3, MidpointRounding.AwayFromZero).NoHasDigit(3);
                    clzc.jqhj = (decimal.Round(clzc.jqsl * clzc.dj.Value, 3, MidpointRounding.AwayFromZero)).NoHasDigit(3);
                    // Multiplies the two sums over the rationworkcontents rows with the same
                    // ration parent and MATBH whose ID a TYPE 3 plryjsrb row refers to as
                    // CONTENTS_ID. When no row qualifies, SUM yields DBNull, which the next check
                    // turns into 0.
                    result = connection.ExecuteScalar("select sum(wc.F_LJCOMPLETE )*sum(sz.N_UNITPRICE ) from rationworkcontents wc left join ration ra on ra.id=wc.parent_id left join rationcontents sz on sz.parent_id=ra.parent_id and sz.MATBH=wc.MATBH where wc.PARENT_ID = @PARENT_ID and wc.MATBH=@MATBH and wc.ID IN (SELECT CONTENTS_ID FROM PLRYJSRB where TYPE = 3)",
                        new { PARENT_ID = str.Split('R')[1].Split('_')[0], MATBH = str.Split('_')[1] });
                    if (result == System.DBNull.Value || result == null)
                    {
                        sfljjq = 0;
                    }
                    else
                    {
                        sfljjq = Convert.ToDecimal(result);
                    }

                    // sfljhj is set to 0 when the price text is exactly "0"; otherwise it takes
                    // the product of sums.
                    if (jgm == null || jgm == "0")
                    {
                        clzc.sfljhj = 0;
                    }
                    else
                    {
                        clzc.sfljhj = (sfljjq).NoHasDigit(4);
                    }

                    // A zero sfljjq or a zero dj gives sfljsl 0, which also keeps the division
                    // below from dividing by zero. Otherwise sfljsl = sfljhj / dj; for example,
                    // 250 / 12.5 = 20.
                    if (sfljjq == 0 || sfljjq == null || clzc.dj.Value == 0)
                    {
                        clzc.sfljsl = 0;
                    }
                    else
                    {
                        clzc.sfljsl = (Convert.ToDecimal(clzc.sfljhj.Value) / clzc.dj.Value).NoHasDigit(3);
                    }

                    // A row whose mbh lookup found nothing is not inserted and adds nothing to the
                    // count; otherwise the value returned by Insert is added.
                    if (clzc.mbh == null || clzc.mbh == "")
                    {
                        count += 0;
                    }
                    else
                    {
                        count += connection.Insert(clzc);
                    }
                }

                return count;
            }

            public virtual int InsertXxjbBySql(string sql)
            {
                // Runs the given statement text unchanged, without parameters, and returns the
                // affected row count.
                return connection.Execute(sql);
            }

            public virtual int InsertIntoPjxxbBySql(string pjgc)
            {
                // Only @pjgc is bound, as parent_name. The rest of the text goes to the database
                // as written and selects from the dbcbase row with a fixed id.
                string sql = "insert into pjxxb select #增值税税率 DBCWORK[增值税税率]D#, #实际施工税率 DBCWORK[实际施工地税率]D#," + ":" + "PJGC_ID as id,@pjgc as parent_name  from dbcbase where id = 28";
                return connection.Execute(sql, new { pjgc });
            }

            public virtual int InsertBySqlExtention(string clbh, decimal? cldj, decimal? bhscldj, string jgm, int? idx, string clmc, string clgg, string cldw)
            {
                // Inserts a clzbjb row only when no row with the same JGM exists, so repeated
                // calls with one jgm add at most one row. CLMC, CLGG and CLDW come from a single
                // rationcontents row whose matbh equals clbh, and nvl falls back to the passed
                // values. A null clbh is sent as "1", a null idx as an empty string, and null
                // names as empty strings.
                return connection.Execute(
                    "insert into clzbjb(CLBH,CLDJ,BHSCLDJ,JGM,CLMC,CLGG,CLDW,IDX) select " + " @clbh,@cldj,@bhscldj,@jgm,nvl((select clmc from rationcontents where matbh=@clbh and rownum=1),@clmc),nvl((select clgg from rationcontents where matbh=@clbh and rownum=1),@clgg),nvl((select cldw from rationcontents where matbh=@clbh and rownum=1),@cldw)," + "@idx from dual where not exists (select id from clzbjb where JGM=@jgm)",
                    new { clbh = (clbh == null) ? "1" : clbh, cldj, bhscldj, jgm, idx = idx == null ? "" : idx.ToString(), clmc = clmc == null ? "" : clmc, clgg = clgg == null ? "" : clgg, cldw = cldw == null ? "" : cldw });
            }

            public virtual bool InsertXxjbByList(List<string> strSqls)
            {
                // Rebuilds xxjb inside one transaction: all existing rows are deleted, then each
                // statement in strSqls runs in list order. The commit happens only after every
                // statement succeeds. On an exception the transaction stays uncommitted and is
                // disposed by the using block, which rolls back the delete as well before the
                // exception reaches the caller.
                using (var tran = connection.BeginTransaction())
                {
                    connection.Execute("delete from xxjb", null, tran);
                    try
                    {
                        foreach (var item in strSqls)
                        {
                            connection.Execute(item, null, tran);
                        }
                        tran.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }

            public int UpdateIdx(long id, int idx)
            {
                // Sets idx on one products row and flags the row with change_flag 'true'. The
                // result is the affected row count, which is 0 when the ID does not exist.
                return connection.Execute("update products set idx = @idx,change_flag = 'true' where ID  = @id", new { idx, id });
            }

            public int UpdateRationId(long id, int workid)
            {
                // Uses the same flagging pattern to write WORK_ID on one rationworkcontents row.
                return connection.Execute("update rationworkcontents set WORK_ID = @workid,change_flag = 'true' where ID  = @id", new { workid, id });
            }

            public int UpdateRation(long id, string property, string value)
            {
                // property is placed into the SQL text as the column name, so it must be an
                // existing ration column; only value and id are bound as parameters.
                return connection.Execute("update ration set " + property + "  = @value,Change_flag = 'true' where ID  = @id", new { value, id });
            }

            public int UpdateListingProperties(string ListingID, string PropertiesID, object data, string without = null)
            {
                // The SET list is built from every public property of data except one whose
                // lower-cased name equals without. For data new { CLMC = "x", IDX = 2 } and
                // without "idx", the list is "CLMC= @CLMC". without therefore has to be lower case
                // to match anything, and at least one property must remain or the SET list is
                // empty.
                string parameternames = string.Join(",", (from insertproperty in data.GetType().GetProperties()
                                                          where insertproperty.Name.ToLower() != without
                                                          select insertproperty.Name + "= @" + insertproperty.Name));
                // DynamicParameters(data) supplies the values for the SET names, and ListingId and
                // PropertiesId are added next to them for the WHERE clause.
                var parameters = new DynamicParameters(data);
                parameters.Add("ListingId", ListingID);
                parameters.Add("PropertiesId", PropertiesID);
                // Because of CONTENTS_ID<>0, a PropertiesID of "0" matches no row even if such a
                // row exists.
                return connection.Execute("UPDATE plryjsrb set " + parameternames + "  WHERE ID = @ListingId and CONTENTS_ID = @PropertiesId and  CONTENTS_ID<>0 ", parameters);
            }

            public int UpdateListingWorkContents(string ListingID, string WorkContentsID, object data, string without = null)
            {
                // Builds the SET list the same way as UpdateListingProperties; only the name of
                // the second key parameter differs, and a WorkContentsID of "0" likewise updates
                // nothing.
                string parameternames = string.Join(",", (from insertproperty in data.GetType().GetProperties()
                                                          where insertproperty.Name.ToLower() != without
                                                          select insertproperty.Name + "= @" + insertproperty.Name));
                var parameters = new DynamicParameters(data);
                parameters.Add("ListingId", ListingID);
                parameters.Add("WorkContentsId", WorkContentsID);
                return connection.Execute("UPDATE plryjsrb set " + parameternames + "  WHERE ID = @ListingId and CONTENTS_ID = @WorkContentsId and  CONTENTS_ID<>0 ", parameters);
            }

            public int UpdateWorkIdByNewRationWork(int workId, string gznr)
            {
                // A row matches when '工作内容-' joined to the leading part of MATBH, cut at its first
                // 'R' by substr and instr, equals gznr, and when its ration belongs to a product
                // of one fixed PROJECT_ID.
                return connection.Execute("update rationworkcontents set WORK_ID = @workId WHERE ('工作内容-' || substr(MATBH,0,instr(MATBH,'R')-1)) = @gznr  and PARENT_ID in  (SELECT id from ration where  PARENT_ID in (SELECT id from products where PROJECT_ID = 309))", new { workId, gznr });
            }

            /// <summary>
            /// 更新细节数据表的数量
            /// </summary>
            /// <param name="ID">细节表ID</param>
            /// <param name="data">增加的Da_Qty和本期发生数量</param>
            /// <returns>最后影响行数</returns>
            public int UpdateXxj(long ID, object data)
            {
                // Reads the current DA_QTY sum for ID first. When no row exists, or the sum is
                // null or empty, nothing is updated and 0 is returned.
                string value = connection.Query<QdxxjbTable.Model>("select sum(DA_QTY) DA_QTY from xxjb where ID =@ID ", new { ID }).FirstOrDefault()?.DA_QTY;
                if (!string.IsNullOrEmpty(value))
                {
                    // The new DA_QTY is the value read above plus the given amount, for example 5
                    // + 3 = 8. This fragment carries the WHERE clause, so it is always appended
                    // last.
                    string qty = "DA_QTY=@OLD_QTY+@DA_QTY where ID = @ID ";
                    string bqSql = "D_BQ_OCCURNO=D_BQ_OCCURNO+@D_BQ_OCCURNO,";
                    string sql=null;
                    // data must expose D_BQ_OCCURNO and DA_QTY properties, and a null D_BQ_OCCURNO
                    // makes ToString throw here. When its text is non-empty, D_BQ_OCCURNO is
                    // increased by that amount in the same statement.
                    var d1 = data.GetType().GetProperty("D_BQ_OCCURNO").GetValue(data, null).ToString();
                    if (!string.IsNullOrEmpty(d1))
                    {
                         sql = "update xxjb set " + bqSql + qty;
  
                    }
                    else
                    {
                         sql = "update xxjb set " + qty;
                    }
                    return connection.Execute(sql, new
                    {
                        ID = ID,
                        OLD_QTY = value,
                        DA_QTY = data.GetType().GetProperty("DA_QTY").GetValue(data, null),
                        D_BQ_OCCURNO = data.GetType().GetProperty("D_BQ_OCCURNO").GetValue(data, null)
                    });
                }
                else
                {
                    return 0;
                }
            }

            public bool ExcuteBySqlList(List<string> sqlList)
            {
                bool b;
                // Runs each statement on its own, with no transaction. The first failure stops the
                // loop and makes the method return false, while statements that already ran stay
                // applied.
                try
                {
                    foreach (var sql in sqlList)
                    {
                        connection.Execute(sql);
                    }
                    b = true;
                }
                catch (Exception e)
                {
                    b = false;
                }
                return b;
            }

            public bool DeleteIn(string idList)
            {
                // idList is comma-separated, and each entry is trimmed; Dapper expands the array
                // into the IN list, so "3, 5,7" becomes three values. The result is true when at
                // least one clzc row was deleted.
                return connection.Execute("delete from  clzc where parent_id IN @t", new { t = idList.Split(',').Select(s => s.Trim()).ToArray() }) != 0 ? true : false;
            }

            public bool DeleteInByListingId(string idList)
            {
                // Splits and trims idList the same way, but deletes from plryjsrb by id.
                return connection.Execute("delete from  plryjsrb where id IN @t", new { t = idList.Split(',').Select(s => s.Trim()).ToArray() }) != 0 ? true : false;
            }

            /// <summary>
            /// 删除未被引用的工料行
            /// </summary>
            /// <param name="where">string 输入的参数 </param>
            /// <returns>bool</returns>
            public bool DeleteLike(string where)
            {
                // Removes only the xxjb rows under parent_id whose MATBH no rationworkcontents row
                // uses, whose D_BQ_OCCURNO is 0, and whose info, INFO2 and INFO3 are all null or
                // empty.
                return connection.Execute("DELETE FROM xxjb WHERE (SELECT COUNT(*) from rationworkcontents t WHERE t.MATBH=xxjb.MATBH)=0 and D_BQ_OCCURNO=0 and (info IS null OR info='') and (INFO2 IS null OR INFO2='') and (INFO3 IS null OR INFO3='')  and parent_id = @parent_id", new { parent_id = where }) != 0 ? true : false;
            }

            /// <summary>
            /// 删除项目列表集合
            /// </summary>
            /// <param name="id">项目列表ID</param>
            /// <returns>bool</returns>
            public bool DeleteByListingId(long id)
            {
                // As in the other delete helpers, false only means no row matched; database errors
                // propagate as exceptions.
                return connection.Execute("delete from  clzc where parent_id=@id", new { id }) != 0 ? true : false;
            }

            /// <summary>
            /// 删除项目列表系数集合
            /// </summary>
            /// <param name="id">项目列表ID</param>
            /// <param name="propertiesId">系数Id</param>
            /// <returns>bool</returns>
            public bool DeleteByListingIdAndPropertieId(long id, int propertiesId)
            {
                return connection.Execute("delete from clzc where parent_id=@id and clid=@propertiesId", new { id, propertiesId }) != 0 ? true : false;
            }

            /// <summary>
            /// 删除项目列表的工作内容
            /// </summary>
            /// <param name="id">项目Id</param>
            /// <param name="workContentsId">工作内容Id</param>
            /// <returns>bool</returns>
            public bool DeleteByListingIdAndWorkContentsid(long id, int workContentsId)
            {
                return connection.Execute("delete from clzc where parent_id=@id and clid=@workContentsId", new { id, workContentsId }) != 0 ? true : false;
            }

            /// <summary>
            /// 删除定额库的定额行集合
            /// </summary>
            /// <param name="id">定额工料库的Id</param>
            /// <returns>bool</returns>
            public bool DeleteByParentId(long id)
            {
                return connection.Execute("delete from xxjb where parent_id=@id", new { id }) != 0 ? true : false;
            }

            /// <summary>
            /// 删除定额库的定额行集合
            /// </summary>
            /// <param name="id">定额工料库的Id</param>
            ///  <param name="clid">定额工料库的Id</param>
            /// <returns>bool</returns>
            public bool DeleteByParentIdAndClId(long id, int clid)
            {
                return connection.Execute("delete from xxjb where parent_id=@id and clid=@clid", new { id, clid }) != 0 ? true : false;
            }

            /// <summary>
            /// 根据项目条目id删除明细詳細定額
            /// </summary>
            /// <param name="id">清单項目條目ID</param>
            /// <returns>布尔值</returns>
            public bool DeleteRatId(long id)
            {
                return connection.Execute("delete from xxjb where ratid=@id", new { id }) != 0 ? true : false;
            }

            /// <summary>
            /// 判断明细行是否存在
            /// </summary>
            /// <param name="id">明细行ID</param>
            /// <param name="parentId">上级ID</param>
            /// <returns>布尔值</returns>
            public bool Exists(long id, int parentId)
            {
                // The query reads xxjb, although rows are mapped to ClzcTable.Model; only whether
                // a row comes back matters.
                return connection.Query<Model.ClzcTable.Model>("select ID from xxjb where parent_id=@parentId and id=@id", new { id, parentId }).FirstOrDefault() != null;
            }

            /// <summary>
            /// 查询是否重复添加
            /// </summary>
            /// <param name="RatID">查询条件</param>
            /// <param name="MatBH">查询条件</param>
            /// <returns>布尔值</returns>
            public bool ExistsRationContent(long RatID, string MatBH)
            {
                // No field of the mapped RationContentsTable.Model is read; the result depends
                // only on whether a row comes back.
                return connection.Query<Model.RationContentsTable.Model>("select ID from xxjb where RatID=@RatID and MATBH=@MatBH", new { RatID, MatBH }).FirstOrDefault() != null;
            }

            public IEnumerable<T> Select(string where)
            {
                // Filters the table this MyTable<T> is bound to (TableName) by PARENT_ID and
                // returns the rows ordered by IDX.
                return connection.Query<T>("select * from " + TableName + "   where PARENT_ID=@where ORDER BY IDX", new { where });
            }

            public IEnumerable<T> SelectFromTableName(string tableName)
            {
                // tableName goes into the SQL text unchanged and must name an existing table;
                // every column is mapped onto T.
                return connection.Query<T>("select * from " + tableName);
            }

            /// <summary>
            /// 根据工作内容查询表的内容
            /// </summary>
            /// <param name="text">要查询的工作内容</param>
            /// <returns></returns>
            public IEnumerable<T> SelectSimilar(string text)
            {
                // The comparison on gznr is an exact match against text.
                return connection.Query<T>("select * from " + TableName + " where gznr=@text", new { text }); ;
            }

            public IEnumerable<T> SelectWithGznr(string where)
            {
                // where is appended after the table name as raw condition text with no parameters
                // bound, so it must be a complete condition such as "gznr='x'".
                return connection.Query<T>("select * from " + (TableName + "  where " + where));
            }

            public IEnumerable<T> SelectMaxRationWorkId()
            {
                // The aggregate is aliased WORK_ID so that Dapper maps it onto the T property of
                // that name. An empty table still returns one row, with a null value.
                return connection.Query<T>("select max(work_id) WORK_ID from rationworkcontents");
            }

            public IEnumerable<T> SelectMaxId()
            {
                // Uses the same alias mapping as SelectMaxRationWorkId, onto T's ID, and
                // SelectMaxIdx below does the same onto IDX.
                return connection.Query<T>("select max(id) ID from xxjb");
            }

            public IEnumerable<T> SelectMaxIdx()
            {
                return connection.Query<T>("select max(idx) IDX from xxjb");
            }

            public IEnumerable<T> SelectMaxClbh(string clbh)
            {
                // Looks only at rowtype '1' rows under the plrybkb row whose clmc is '-'. The =
                // subquery expects at most one such plrybkb row.
                return connection.Query<T>("select max(matbh2) MATBH2 from xxjb where rowtype='1' and matbh = @clbh and parent_id=(select ID from plrybkb where clmc='-')",
                        new { clbh });
            }

            public IEnumerable<T> SelectPropertiesIdCount(string where)
            {
                // count(*) has no alias, so T must be a simple type such as int for Dapper to read
                // the first column. The query counts the children of where whose ID appears as
                // CONTENTS_ID on some plryjsrb row of TYPE 1 or 2.
                return connection.Query<T>("select count(*) from plryjsrb where PARENT_ID=@where  and ID in (select  CONTENTS_ID from plryjsrb where TYPE in (1,2))",
                     new { where });
            }

            public IEnumerable<T> SelectWorkContentsIdCount(string where)
            {
                // Counts the children of where whose CONTENTS_ID is a rationworkcontents row under
                // a WORK_ID named by a TYPE 3 child of the same parent; the one @where parameter
                // fills both places.
                return connection.Query<T>("select count(*) from plryjsrb where PARENT_ID=@where  and CONTENTS_ID in (select  ID from rationworkcontents where PARENT_ID in (SELECT  WORK_ID from plryjsrb where PARENT_ID=@where AND TYPE=3))",
                    new { where });
            }

            public IEnumerable<T> SelectRation(string where)
            {
                // Returns the ration5 rows whose workguid appears on plryjsrb rows with the given
                // rationworkid, ordered by RATIDX.
                return connection.Query<T>("select * from ration5 where  workguid in (select workguid from plryjsrb where rationworkid=@where) order by RATIDX",
                    new { where });
            }

            public IEnumerable<T> SelectRationWorkIdCount(string where)
            {
                return connection.Query<T>("select count(*) from rationworkcontents where PARENT_ID=@where ",
                           new { where });
            }

            public IEnumerable<T> SelectLcAndW(string where)
            {
                // Returns CONTENTS_ID and ID pairs for the children of where. This method takes
                // TYPE 1 or 2, and SelectLpAndP takes TYPE 3.
                return connection.Query<T>("SELECT CONTENTS_ID,ID FROM plryjsrb where PARENT_ID=@where AND TYPE IN (1,2)",
                    new { where });
            }

            public IEnumerable<T> SelectLpAndP(string where)
            {
                return connection.Query<T>("SELECT CONTENTS_ID,ID FROM plryjsrb where PARENT_ID=@where AND TYPE IN (3)",
                    new { where });
            }

            public IEnumerable<T> SelectRationContentById(string where)
            {
                // Returns every rationcontents row with that matbh, not a single row by ID.
                return connection.Query<T>("SELECT * FROM rationcontents where matbh = @where ",
                    new { where });
            }

            public IEnumerable<T> SelectClzcByParentId(string where)
            {
                // Uses the same TableName and PARENT_ID filter as Select, but orders by FID.
                return connection.Query<T>("select * from " + (TableName + "  where PARENT_ID=@where ORDER BY FID"),
                    new { where });
            }

            /// <summary>
            /// Each dictionary describes one row: its "ID" entry gives the key value, and every
            /// other entry issues a separate UPDATE of that column on TableName. The "ID" entry
            /// must be enumerated before the others. Until then the WHERE column is empty, the
            /// statement fails, and the catch returns false. Updates already executed stay applied
            /// after a later failure.
            /// </summary>
            public bool Update(List<Dictionary<string, string>> listDic)
            {
                try
                {
                    foreach (var dic in listDic)
                    {
                        string propertyColumnName = "";
                        string value = "";
                        foreach (var item in dic)
                        {
                            if (item.Key.Equals("ID"))
                            {
                                propertyColumnName = "ID";
                                value = item.Value;
                                continue;
                            }
                            string strProperty = @item.Key;
                            string strValue = @item.Value;

                            // Besides the named column, every statement copies CHANGE_FLAG into
                            // CLASSIFY and sets CHANGE_FLAG to 'TRUE'.
                            connection.Execute("UPDATE  " + TableName + "  SET " + strProperty + " = @strValue," +
                                " CLASSIFY=CHANGE_FLAG, CHANGE_FLAG='TRUE'   where " + propertyColumnName + "=@value", new { strValue, value });
                        }
                    }
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
