/*
 * Adds hand-written Dapper queries and commands to the nested table class of MySqliteDb, all run
 * on the connection and TableName inherited from Dapper.Rainbow's Table<T>. InsertWithList is the
 * one multi-step routine. It clears plrybkb_zzbjb, then derives one clzc row per "R<id>_<MATBH>"
 * entry by reading rationworkcontents, rationcontents and plryjsrb and computing rounded
 * quantities and totals. The other members are single statements or statement batches over
 * products, ration, rationworkcontents, plryjsrb, xxjb, clzc, clzbjb and rm_Info. Only
 * InsertXxjbByList uses a transaction; ExcuteBySqlList and Update run statements one at a time, so
 * earlier ones stay applied when a later one fails. InsertWithList and ExcuteBySqlList show errors
 * through MsgBox instead of throwing, so callers learn of a failure only from the return value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper.Rainbow.Sqlite;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Core.Utility;
using System.Windows.Forms;
using Dapper;
using RaldaZa.Framework.Core.Net;
using RaldaZa.Framework.Core.Net.DataProcesser;
using RaldaZa.Framework.Core.PresentationUtility.Uc;

namespace RaldaZa.QD2013.Data
{
    /// <summary>
    /// 定制化的database类,用于数据访问和事务操作。
    ///泛型T是个确定类型(可以是object),泛型TDatabase是个不确定类型,
    ///MySqliteDb<object>就可以实例化一个类包含指定的T类型,和不确定的数据集合
    /// </summary>
    public partial class MySqliteDb<TDatabase> : SqliteDatabase<TDatabase> where TDatabase : Database<TDatabase>, new()
    {
        /// <summary>
        /// 定制化的表类。可以进行CRUD操作。
        /// </summary>
        public class MyTable<T> : Database<TDatabase>.Table<T>
        {
            /// <summary>
            /// 更新初始化表（插入表的时候就对此方法调用）
            /// </summary>
            /// <param name="id">判断是指条目的唯一要素ID</param>
            /// <param name="idx">更新成这个新的IDX</param>
            /// <returns>影响的行数</returns>
            public int UpdateIdx(long id, int idx)
            {
                // Writes idx on one products row and flags it with change_flag 'true'. The result
                // is the affected row count, which is 0 when the ID does not exist.
                return connection.Execute("update products set idx = @idx,change_flag = 'true' where ID  = @id", new { idx, id });
            }

            /// <summary>
            /// 更新细节限额
            /// </summary>
            /// <param name="id">判断是指条目的唯一要素ID</param>
            /// <param name="workid">更新ID</param>
            /// <returns>影响的行数</returns>
            public int UpdateRationId(long id, int workid)
            {
                // Uses the same flagging pattern to write WORK_ID on one rationworkcontents row.
                return connection.Execute("update rationworkcontents set WORK_ID = @workid,change_flag = 'true' where ID  = @id", new { workid, id });
            }
            /// <summary>
            /// 再次编辑此表格
            /// </summary>
            /// <param name="id">判断条目的id唯一要素</param>
            /// <param name="property">属性</param>
            /// <param name="value">值</param>
            /// <returns>影响的行数</returns>
            public int UpdateRation(long id, string property, string value)
            {
                // property is spliced into the SQL text as the column name and must be an existing
                // ration column; only value and id are bound.
                return connection.Execute("update ration set " + property + "  = @value,Change_flag = 'true' where ID  = @id", new { value, id });
            }

            /// <summary>
            /// 再次修改表内数据
            /// </summary>
            /// <param name="ListingID">判断条目的ListingID唯一要素</param>
            /// <param name="PropertiesID">需要的PropertiesID</param>
            /// <param name="data">属性</param>
            /// <param name="without">值</param>
            /// <returns>影响的行数</returns>
            public int UpdateListingProperties(string ListingID, string PropertiesID, object data, string without = null)
            {
                // The SET list includes every public property of data except one whose lower-cased
                // name equals without. For data new { CLMC = "x", IDX = 2 } and without "idx", the
                // list is "CLMC= @CLMC", so without must be lower case to exclude anything. If no
                // property remains, the SET list is empty and the statement fails.
                string parameternames = string.Join(",", from insertproperty in data.GetType().GetProperties()
                                                         where insertproperty.Name.ToLower() != without
                                                         select insertproperty.Name + "= @" + insertproperty.Name);
                // The property values come from DynamicParameters(data); ListingId and
                // PropertiesId are added for the WHERE clause.
                var parameters = new DynamicParameters(data);
                parameters.Add("ListingId", ListingID);
                parameters.Add("PropertiesId", PropertiesID);
                // Because of CONTENTS_ID<>0, a PropertiesID of "0" updates nothing even if a
                // matching row exists.
                return connection.Execute("UPDATE plryjsrb set " + parameternames + "  WHERE ID = @ListingId and CONTENTS_ID = @PropertiesId and  CONTENTS_ID<>0 ", parameters);
            }

            /// <summary>
            /// 修改工作内容
            /// </summary>
            /// <param name="ListingID">判断条目的ListingID唯一要素</param>
            /// <param name="WorkContentsID">需要的WorkContents</param>
            /// <param name="data">属性</param>
            /// <param name="without">值</param>
            /// <returns>影响的行数</returns>
            public int UpdateListingWorkContents(string ListingID, string WorkContentsID, object data, string without = null)
            {
                // Builds the SET list the same way as UpdateListingProperties, with the key
                // parameter named WorkContentsId; a WorkContentsID of "0" likewise matches no row.
                string parameternames = string.Join(",", from insertproperty in data.GetType().GetProperties()
                                                         where insertproperty.Name.ToLower() != without
                                                         select insertproperty.Name + "= @" + insertproperty.Name);
                var parameters = new DynamicParameters(data);
                parameters.Add("ListingId", ListingID);
                parameters.Add("WorkContentsId", WorkContentsID);
                return connection.Execute("UPDATE plryjsrb set " + parameternames + "  WHERE ID = @ListingId and CONTENTS_ID = @WorkContentsId and  CONTENTS_ID<>0 ", parameters);
            }

            /// <summary>
            /// 更新工作ID
            /// </summary>
            /// <param name="workId">唯一标识工作内容</param>
            /// <param name="gznr">GZNR</param>
            /// <returns>影响的行数</returns>
            public int UpdateWorkIdByNewRationWork(int workId, string gznr)
            {
                // A row matches when '工作内容-' joined to the part of MATBH cut at its first 'R' by
                // substr and instr equals gznr, and when its ration belongs to a product of one
                // fixed PROJECT_ID.
                return connection.Execute("update rationworkcontents set WORK_ID = @workId WHERE ('工作内容-' || substr(MATBH,0,instr(MATBH,'R')-1)) = @gznr  and PARENT_ID in  (SELECT id from ration where  PARENT_ID in (SELECT id from products where PROJECT_ID = 309))", new { workId, gznr });
            }
            /// <summary>
            /// 根据工作表来查找内容表
            /// </summary>
            /// <param name="tableName">查询的表</param>
            /// <returns>出参</returns>
            public IEnumerable<T> SelectFromTableName(string tableName)
            {
                try
                {
                    // Dapper's Query buffers results by default, so an unknown table or a mapping
                    // error is raised inside this try. The catch rethrows it unchanged, with its
                    // original stack trace.
                    IEnumerable<T> param = connection.Query<T>("select * from " + tableName);
                    return param;
                }
                catch (Exception)
                {

                    throw;
                }
               
            }

            /// <summary>
            /// 根据工作任务查找内容表
            /// </summary>
            /// <param name="text">工作内容</param>
            /// <returns>返回查询的对象</returns>
            public IEnumerable<T> SelectSimilar(string text)
            {
                // Compares gznr with text for exact equality on TableName; no similarity matching
                // is done.
                return connection.Query<T>("select * from " + TableName + " where gznr=@text", new { text });
            }

            /// <summary>
            /// 根据工作表的工作内容字段查找内容表
            /// </summary>
            /// <param name="where">查询条件 </param>
            /// <returns>查询结果</returns>
            public IEnumerable<T> SelectWithGznr(string where)
            {
                // where is appended as raw condition text with no parameters bound, so it must be
                // a complete condition such as "gznr='x'".
                return connection.Query<T>("select * from " + TableName + "  where " + where);
            }

            /// <summary>
            /// 查找聚集索函数（最大的work_id）
            /// </summary>
            /// <returns>查询结果</returns>
            public IEnumerable<T> SelectMaxRationWorkId()
            {
                // The aggregate is aliased WORK_ID so that Dapper maps it onto that T property. An
                // empty table still yields one row, with a null value.
                return connection.Query<T>("select max(work_id) WORK_ID from rationworkcontents");
            }
            /// <summary>
            /// 查找聚集索函数（最大的ID）
            /// </summary>
            /// <returns>查询结果</returns>
            public IEnumerable<T> SelectMaxId()
            {
                
                // Uses the alias ID so that the maximum lands on T's ID.
                return connection.Query<T>("select max(id) ID from xxjb");
            }

            /// <summary>
            /// 查找聚集索函数（最大的Idx）
            /// </summary>
            /// <returns>查询结果</returns>
            public IEnumerable<T> SelectMaxIdx()
            {
                // Uses the alias IDX so that the maximum lands on T's IDX.
                return connection.Query<T>("select max(idx) IDX from xxjb");
            }

            /// <summary>
            /// 获取最大的matbh2
            /// </summary>
            /// <param name="clbh">标准材料编码</param>
            ///<returns>材料集合</returns>
            public IEnumerable<T> SelectMaxClbh(string clbh)
            {
                // Only rowtype '1' rows under the plrybkb row whose clmc is '-' count. The =
                // subquery expects at most one such plrybkb row.
                return connection.Query<T>("select max(matbh2) MATBH2 from xxjb where rowtype='1' and matbh = @clbh and parent_id=(select ID from plrybkb where clmc='-')", new { clbh }) ;
            }
            /// <summary>
            /// 查询表单内所需的项目
            /// </summary>
            /// <param name="where">查询条件</param>
            /// <returns>集合</returns>
            public IEnumerable<T> SelectPropertiesIdCount(string where)
            {
                // count(*) has no alias, so T must be a simple type such as int for Dapper to read
                // the first column. The query counts the children of where whose ID appears as
                // CONTENTS_ID on a plryjsrb row of TYPE 1 or 2.
                return connection.Query<T>("select count(*) from plryjsrb where PARENT_ID=@where  and ID in (select  CONTENTS_ID from plryjsrb where TYPE in (1,2))", new { where });
            }

            /// <summary>
            /// 查询表单内所需的项目
            /// </summary>
            /// <param name="where">查询条件</param>
            /// <returns>集合</returns>
            public IEnumerable<T> SelectWorkContentsIdCount(string where)
            {
                // Counts the children of where whose CONTENTS_ID is a rationworkcontents row under
                // a WORK_ID named by a TYPE 3 child of the same parent; the single @where value is
                // used in both places.
                return connection.Query<T>("select count(*) from plryjsrb where PARENT_ID=@where  and CONTENTS_ID in (select  ID from rationworkcontents where PARENT_ID in (SELECT  WORK_ID from plryjsrb where PARENT_ID=@where AND TYPE=3))"
                   , new { where });
            }
            /// <summary>
            /// 查询表单内所需的项目
            /// </summary>
            /// <param name="where">查询条件</param>
            /// <returns>集合</returns>
            public IEnumerable<T> SelectIdCount(string where)
            {
                // Counts all plryjsrb rows whose TYPE equals where, regardless of parent.
                return connection.Query<T>("SELECT count(*) from plryjsrb where TYPE=@where",new { where });
            }

            /// <summary>
            /// 查询表单内所需的项目
            /// </summary>
            /// <param name="where">查询条件</param>
            /// <returns>集合</returns>
            public IEnumerable<T> SelectRation(string where)
            {
                // Returns the ration5 rows whose workguid appears on plryjsrb rows with the given
                // rationworkid, ordered by RATIDX.
                return connection.Query<T>("select * from ration5 where  workguid in (select workguid from plryjsrb where rationworkid=@where) order by RATIDX",
                    new { where });
            }

            /// <summary>
            /// 查询表单内所需的项目
            /// </summary>
            /// <param name="where">查询条件</param>
            /// <returns>集合</returns>
            public IEnumerable<T> SelectRationWorkIdCount(string where)
            {
                // Counts the rationworkcontents rows whose PARENT_ID equals where; as with the
                // other counts, T must be a simple numeric type.
                return connection.Query<T>("select count(*) from rationworkcontents where PARENT_ID=@where",
                    new { where });
            }

            /// <summary>
            /// 查询表单内所需的项目
            /// </summary>
            /// <param name="where">查询条件</param>
            /// <returns>集合</returns>
            public IEnumerable<T> SelectLcAndW(string where)
            {
                // Returns CONTENTS_ID and ID pairs for the children of where with TYPE 1 or 2;
                // SelectLpAndP returns those with TYPE 3.
                return connection.Query<T>("SELECT CONTENTS_ID,ID FROM plryjsrb where PARENT_ID=@where AND TYPE IN (1,2)",
                    new { where });
            }

            /// <summary>
            /// 查询表单内所需的项目
            /// </summary>
            /// <param name="where">查询条件</param>
            /// <returns>集合</returns>
            public IEnumerable<T> SelectLpAndP(string where)
            {
                return connection.Query<T>("SELECT CONTENTS_ID,ID FROM plryjsrb where PARENT_ID=@where AND TYPE IN (3)",
                    new { where });
            }

            /// <summary>
            /// 查询表单内所需的项目
            /// </summary>
            /// <param name="where">查询条件</param>
            /// <returns>集合</returns>
            public IEnumerable<T> SelectRationContentById(string where)
            {
                // Returns every rationcontents row with that matbh, not a single row by ID.
                return connection.Query<T>("SELECT * FROM rationcontents where matbh = @where",
                    new { where });
            }

            /// <summary>
            /// 查询表单内所需的项目
            /// </summary>
            /// <param name="where">查询条件</param>
            /// <returns>集合</returns>
            public IEnumerable<T> SelectClzcByParentId(string where)
            {
                // Filters TableName by PARENT_ID and orders the rows by FID.
                return connection.Query<T>("SELECT * FROM  " + TableName + "  where PARENT_ID=@where ORDER BY FID",
                    new { where });
            }

            /// <summary>
            /// 传入进去Sql语句
            /// </summary>
            /// <param name="sql">要查询的SQL语句</param>
            /// <returns>查询结果</returns>
            public IEnumerable<T> SelectBySql(string sql)
            {
                // Executes the caller's SQL unchanged, with no parameters bound, and maps each row
                // onto T.
                return connection.Query<T>(sql);
            }

            /// <summary>
            /// 查询是否重复添加（在插入表单的时候调用）
            /// </summary>
            /// <param name="RatID">要出入的ratid</param>
            /// <param name="MatBH">matbh</param>
            /// <returns>是否已存在</returns>
            public bool ExistsRationContent(long RatID, string MatBH)
            {
                // The mapped RationContentsTable.Model is not read; only whether xxjb returns a
                // row for the RatID and MatBH pair matters.
                return connection.Query<Model.RationContentsTable.Model>("select ID from xxjb where RatID=@RatID and MATBH=@MatBH ", new { RatID, MatBH }).FirstOrDefault() != null;
            }

            /// <summary>
            /// 更新标志（在属性表为主属性）
            /// </summary>
            /// <param name="listDic">要更新的字段集合</param>
            /// <returns>是否成功</returns>
            public bool Update(List<Dictionary<string, string>> listDic)
            {
                // Each dictionary describes one row: its "ID" entry provides the key value, and
                // every other entry issues a separate UPDATE of that column on TableName. The "ID"
                // entry must be enumerated first. Before that the WHERE column is empty, the
                // statement fails, and the catch returns false. Earlier updates are not undone.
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
                            string strProperty = item.Key;
                            string strValue = item.Value;


                            // SET expressions read the row as it was before the statement, so
                            // CLASSIFY receives the previous CHANGE_FLAG. For a row at 'FALSE',
                            // the first column update leaves CLASSIFY 'FALSE' and CHANGE_FLAG
                            // 'TRUE'; a second key in the same dictionary then copies 'TRUE' into
                            // CLASSIFY.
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

            #region 发包人提供材料表

            /// <summary>
            /// 插入发包人提供材料
            /// </summary>
            /// <param name="data">发包人提供材料实体</param>
            /// <param name="listStr">发包人提供材料实体</param>
            /// <returns></returns>
            public virtual long InsertWithList(object data, List<string> listStr)
            {
                // id holds the result of the last successful Insert, or 0 when nothing was
                // inserted. Because the catch returns the same variable, a nonzero result after an
                // error does not mean every entry was stored. data must be a boxed int; a failing
                // cast is caught and reported like any other error.
                long id = 0;
                try
                {
                    string jgm = "";
                    double bfb;
                    // One clzc object is reused for every entry, and each field is reassigned
                    // before each Insert.
                    clzc clzc = new clzc();
                    // With a null list nothing is cleared or inserted and 0 is returned. With any
                    // list, including one without R_ entries, every plrybkb_zzbjb row is deleted
                    // first.
                    if (listStr != null)
                    {
                        //先清空plrybkb_zzbjb中的数据
                        connection.Execute("delete from plrybkb_zzbjb");

                        // 定额列表
                        foreach (string str in listStr)
                        {
                            if (str != null)
                            {
                                // 进行估价的入库操作
                                if (str.IndexOf("R_") != -1)
                                {
                                    object o = null;
                                    double sl;
                                    // The whole entry string serves as the rationworkcontents ID,
                                    // and a missing row reads as 0. A DBNull value turns into
                                    // empty text, which makes double.Parse throw; the catch below
                                    // reports that error.
                                    o = connection.ExecuteScalar("select D_QTY from rationworkcontents where ID=@ID", new { ID = str });
                                    sl = (o == null ? 0 : double.Parse(o.ToString()));

                                    o = connection.ExecuteScalar("select F_BFB from rationworkcontents where ID=@ID", new { ID = str });
                                    bfb = (o == null ? 0 : double.Parse(o.ToString()));

                                    // Split('R')[1] takes the text between the first and second
                                    // 'R', and Split('_')[1] the text between the first and second
                                    // '_'. So "R12_A01" gives PARENT_ID "12" and MATBH "A01".
                                    o = connection.ExecuteScalar("select CLMC from rationcontents where PARENT_ID=@PARENT_ID and MATBH=@MATBH", new { PARENT_ID = str.Split('R')[1].Split('_')[0], MATBH = str.Split('_')[1] });
                                    clzc.clmc = (o == null ? null : o.ToString());

                                    o = connection.ExecuteScalar("select ID from rationcontents where parent_id=@parent_id and MATBH=@MATBH", new { parent_id = str.Split('R')[1].Split('_')[0], MATBH = str.Split('_')[1] });
                                    clzc.FID = (o == null ? 0 : long.Parse(o.ToString()));

                                    //结算价取对应定额行上的本期发生数量
                                    o = connection.ExecuteScalar("select D_BQ_OCCURNO from rationworkcontents where ID=@ID", new { ID = str });
                                    jgm = (o == null ? null : o.ToString());

                                    //取子目的清单子目编码
                                    o = connection.ExecuteScalar("select sz.MATBH from rationworkcontents wc left join ration ra on ra.id=wc.parent_id left join rationcontents sz on sz.parent_id=ra.parent_id and sz.MATBH=wc.MATBH where wc.id=@ID", new { ID = str });
                                    clzc.mbh = (o == null ? null : o.ToString());

                                    // An empty or missing value becomes "0", so decimal.Parse
                                    // below succeeds and the sfljhj check treats it as zero; text
                                    // such as "0.00" does not match that check.
                                    if (jgm == "" || jgm == null)
                                    {
                                        jgm = "0";
                                    }

                                    clzc.clid = (int)data;
                                    // The parent always comes from listStr[0], so the first entry
                                    // must be an R_ entry. For "R12_A01", Split('R','_') gives "",
                                    // "12" and "A01", and index 1 is "12". Of the matching
                                    // plryjsrb rows, the one with the lowest idx is used, and when
                                    // none exists Convert.ToInt64 of the empty string throws.
                                    clzc.parent_id = Convert.ToInt64(Convert.ToString(connection.ExecuteScalar("select id from plryjsrb where parent_id=@parent_id order by idx", new { parent_id = listStr[0].Split('R', '_')[1] })));
                                    clzc.sl = sl;
                                    // dj is the D_BQ_OCCURNO text parsed as decimal and passed
                                    // through NoHasDigit(4).
                                    clzc.dj = (Convert.ToDecimal(decimal.Parse(jgm).NoHasDigit(4)));
                                    // jqsl is bfb percent of sl, rounded to three places away from
                                    // zero: bfb 5 and sl 200 give 10.000. jqhj is jqsl times dj,
                                    // rounded the same way, so dj 12.5 gives 125.000.
                                    clzc.jqsl = (decimal.Round(Convert.ToDecimal(bfb / 100 * sl), 3, MidpointRounding.AwayFromZero).NoHasDigit(3));
                                    clzc.jqhj = (decimal.Round(clzc.jqsl.Value * clzc.dj.Value, 3, MidpointRounding.AwayFromZero).NoHasDigit(3));
                                    // Multiplies the two sums over the rationworkcontents rows
                                    // with the same ration parent and MATBH that a TYPE 3 plryjsrb
                                    // row refers to as CONTENTS_ID. When no row qualifies, SUM
                                    // yields DBNull, which becomes 0.
                                    o = connection.ExecuteScalar("select sum(wc.F_LJCOMPLETE )*sum(sz.N_UNITPRICE ) from rationworkcontents wc left join ration ra on ra.id=wc.parent_id left join rationcontents sz on sz.parent_id=ra.parent_id and sz.MATBH=wc.MATBH where wc.PARENT_ID = @PARENT_ID and wc.MATBH=@MATBH and wc.ID IN (SELECT CONTENTS_ID FROM PLRYJSRB where TYPE = 3)", new { PARENT_ID = str.Split('R')[1].Split('_')[0], MATBH = str.Split('_')[1] });
                                    decimal sfljjq;
                                    if (o == System.DBNull.Value || o == null)
                                    {
                                        sfljjq = 0;
                                    }
                                    else
                                    {
                                        sfljjq = decimal.Parse(o.ToString());
                                    }

                                    // sfljhj is 0 when the price text is exactly "0"; otherwise it
                                    // takes the product of sums.
                                    if (jgm == null || jgm == "0")
                                    {
                                        clzc.sfljhj = 0;
                                    }
                                    else
                                    {
                                        clzc.sfljhj = (sfljjq.NoHasDigit(4));
                                    }

                                    // sfljsl divides sfljhj by sl and rounds to three places away
                                    // from zero: sfljhj 250 and sl 200 give 1.250. If sfljjq is
                                    // nonzero while sl is 0, the decimal division throws and the
                                    // catch reports it.
                                    if (sfljjq == 0 || sfljjq == null)
                                    {
                                        clzc.sfljsl = 0;
                                    }
                                    else
                                    {
                                        clzc.sfljsl = (decimal.Round(Convert.ToDecimal(clzc.sfljhj) / Convert.ToDecimal(sl), 3, MidpointRounding.AwayFromZero).NoHasDigit(3));
                                    }

                                    // Every R_ entry that reaches this point is inserted, even
                                    // when its mbh lookup found nothing. id keeps only the latest
                                    // value returned by Insert.
                                    id = connection.Insert(clzc);
                                }
                            }
                        }
                    }

                    return id;
                }
                catch (Exception ex)
                {
                    // The error text is shown in a tip dialog instead of being thrown. Rows
                    // inserted before the failure remain, since no transaction is used.
                    MsgBox.ShowTip(ex.ToString());
                    return id;
                }
            }
            #endregion

            /// <summary>
            /// 删除表
            /// </summary>
            ///  <param name="tableName">要删除的表名</param>
            public void RemoveTable(string tableName)
            {
            }

            /// <summary>
            /// 删除项目列表集合
            /// </summary>
            /// <param name="idList">项目列表ID</param>
            /// <returns>bool</returns>
            public bool DeleteInByListingId(string idList)
            {
                // idList is comma-separated, and each entry is trimmed; Dapper expands the array
                // into the IN list, so "3, 5,7" becomes three values. The result is true when at
                // least one plryjsrb row was deleted.
                return connection.Execute("delete from  plryjsrb where id IN @t", new { t = idList.Split(',').Select(s => s.Trim()).ToArray() })!=0?true:false;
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
                return connection.Execute("DELETE FROM xxjb WHERE (SELECT COUNT(*) from rationworkcontents t WHERE t.MATBH=xxjb.MATBH)=0 and D_BQ_OCCURNO=0 and (info IS null OR info='') and (INFO2 IS null OR INFO2='') and (INFO3 IS null OR INFO3='')  and parent_id = @parent_id", new { parent_id = where })!=0?true:false;
            }

            /// <summary>
            /// 删除项目列表集合
            /// </summary>
            /// <param name="id">项目列表ID</param>
            /// <returns>bool</returns>
            public bool DeleteByListingId(long id)
            {
                // As in the delete helpers that follow, false only means no row matched; database
                // errors propagate as exceptions.
                return connection.Execute("delete from  clzc where parent_id=@id",new{id})!=0?true:false;
            }

            /// <summary>
            /// 删除项目列表系数集合
            /// </summary>
            /// <param name="id">项目列表ID</param>
            /// <param name="propertiesId">系数Id</param>
            /// <returns>bool</returns>
            public bool DeleteByListingIdAndPropertieId(long id, int propertiesId)
            {
                return connection.Execute("delete from clzc where parent_id=@id and clid=@propertiesId",new{id,propertiesId})!=0?true:false;
            }

            /// <summary>
            /// 删除项目列表的工作内容
            /// </summary>
            /// <param name="id">项目Id</param>
            /// <param name="workContentsId">工作内容Id</param>
            /// <returns>bool</returns>
            public bool DeleteByListingIdAndWorkContentsid(long id, int workContentsId)
            {
                return connection.Execute("delete from clzc where parent_id=@id and clid=@workContentsId",new{id,workContentsId})!=0?true:false;
            }

            /// <summary>
            /// 删除定额库的定额行集合
            /// </summary>
            /// <param name="id">定额工料库的Id</param>
            /// <returns>bool</returns>
            public bool DeleteByParentId(long id)
            {
                return connection.Execute("delete from xxjb where parent_id=@id",new {id})!=0? true :false;
            }

            /// <summary>
            /// 删除定额库的定额行集合
            /// </summary>
            /// <param name="id">定额工料库的Id</param>
            ///  <param name="clid">定额工料库的Id</param>
            /// <returns>bool</returns>
            public bool DeleteByParentIdAndClId(long id, int clid)
            {
                return connection.Execute("delete from xxjb where parent_id=@id and clid=@clid",new{id,clid})!=0?true:false;
            }

            /// <summary>
            /// 根据项目条目id删除明细詳細定額
            /// </summary>
            /// <param name="id">清单項目條目ID</param>
            /// <returns>布尔值</returns>
            public bool DeleteRatId(long id)
            {
                return connection.Execute("delete from xxjb where ratid=@id",new{id})!=0?true:false;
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
                return connection.Query<Model.ClzcTable.Model>("select ID from xxjb where parent_id=@parentId and id=@id",new{id,parentId}).FirstOrDefault()!=null;
            }

            #region 价格表

            /// <summary>
            /// 批量入库工料表
            /// </summary>
            /// <param name="strSqls">sql语句列表</param>
            /// <returns>是否入库成功</returns>
            public virtual bool InsertXxjbByList(List<string> strSqls)
            {
                // Rebuilds xxjb in one transaction: all rows are deleted, then each statement runs
                // in list order, and the commit happens only after all succeed. On an exception
                // the uncommitted transaction is disposed by the using block, which rolls back the
                // delete too, and the exception reaches the caller.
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

            /// <summary>
            /// 插入工料表
            /// </summary>
            /// <param name="sql">查询语句</param>
            /// <returns>影响的行数</returns>
            public virtual int InsertXxjbBySql(string sql)
            {
                // Runs the given statement text unchanged, without parameters, and returns the
                // affected row count.
                return connection.Execute(sql);
            }

            /// <summary>
            /// 插入材料价格
            /// </summary>
            /// <param name="clbh">输入的参数</param>
            /// <param name="cldj">输入的参数</param>
            /// <param name="bhscldj">输入的参数</param>
            /// <param name="jgm">输入的参数</param>
            /// <param name="idx">输入的参数</param>
            /// <param name="clmc">输入的参数</param>
            /// <param name="clgg">输入的参数</param>
            /// <param name="cldw">输入的参数</param>
            /// <returns>影响的行数</returns>
            public virtual int InsertBySqlExtention(string clbh, decimal? cldj, decimal? bhscldj, string jgm, int? idx, string clmc, string clgg, string cldw)
            {
                // Inserts a clzbjb row only when no row with the same JGM exists, so repeated
                // calls with one jgm add at most one row. CLMC, CLGG and CLDW come from a single
                // rationcontents row whose matbh equals clbh, and nvl falls back to the passed
                // values. A null clbh becomes "1", a null idx an empty string, and null names
                // empty strings.
                return connection.Execute(
    "insert into clzbjb(CLBH,CLDJ,BHSCLDJ,JGM,CLMC,CLGG,CLDW,IDX) select " +
    " @clbh,@cldj,@bhscldj,@jgm,nvl((select clmc from rationcontents where matbh=@clbh and rownum=1),@clmc),nvl((select clgg from rationcontents where matbh=@clbh and rownum=1),@clgg),nvl((select cldw from rationcontents where matbh=@clbh and rownum=1),@cldw)," +
    "@idx from dual " +
    "where not exists (select id from clzbjb where JGM=@jgm)",
    new
    {
        clbh = (clbh == null) ? "1" : clbh,
        cldj,
        bhscldj,
        jgm,
        idx = idx == null ? "" : idx.ToString(),
        clmc = clmc == null ? "" : clmc,
        clgg = clgg == null ? "" : clgg,
        cldw = cldw == null ? "" : cldw
    });

            }

            /// <summary>
            /// 插入
            /// </summary>
            /// <param name="pjgc">输入的参数</param>
            /// <returns>影响的行数</returns>
            public virtual int InsertIntoPjxxbBySql(string pjgc)
            {
                // Only @pjgc is bound, as parent_name. The remaining text is sent as written and
                // selects from the dbcbase row with a fixed id.
                string sql = "insert into pjxxb select #增值税税率 DBCWORK[增值税税率]D#, #实际施工税率 DBCWORK[实际施工地税率]D#," + ":" + "PJGC_ID as id,@pjgc as parent_name  from dbcbase where id = 28";
                return connection.Execute(sql, new { pjgc });
            }

            /// <summary>
            /// 插入人员机信息
            /// </summary>
            /// <param name="ghsj">输入的参数</param>
            /// <param name="cpuxlh">输入的参数</param>
            /// <param name="ncxlh">输入的参数</param>
            /// <param name="ypxlh">输入的参数</param>
            /// <param name="mac">输入的参数</param>
            /// <param name="ip">输入的参数</param>
            /// <param name="jmsxlh">输入的参数</param>
            /// <param name="jjrjgsmc">输入的参数</param>
            /// <param name="jjrjbbh">输入的参数</param>
            /// <param name="bdmc">输入的参数</param>
            /// <param name="tbrmc">输入的参数</param>
            /// <param name="zbxmmc">输入的参数</param>
            /// <param name="jmssyrmc">输入的参数</param>
            /// <param name="jmssyrdm">输入的参数</param>
            /// <param name="jjsrjgn">输入的参数</param>
            /// <param name="jmsbgsj">输入的参数</param>
            /// <returns>影响的行数</returns>
            public int InsertRyjInfo(string ghsj, string cpuxlh, string ncxlh, string ypxlh, string mac, string ip, string jmsxlh, string jjrjgsmc, string jjrjbbh, string bdmc, string tbrmc, string zbxmmc, string jmssyrmc, string jmssyrdm, string jjsrjgn, string jmsbgsj)
            {
                // Each argument is bound to the rm_Info column of the same name, and a null
                // argument is stored as NULL. One row is inserted per call, with no check for
                // duplicates.
                return connection.Execute("insert into rm_Info(ghsj,cpuxlh,ncxlh,ypxlh,mac,ip,jmsxlh,jjrjgsmc,jjrjbbh,bdmc,tbrmc,zbxmmc,jmssyrmc,jmssyrdm,jjsrjgn,jmsbgsj)"
           + " values(@ghsj,@cpuxlh,@ncxlh,@ypxlh,@mac,@ip,@jmsxlh,@jjrjgsmc,@jjrjbbh,@bdmc,@tbrmc,@zbxmmc,@jmssyrmc,@jmssyrdm,@jjsrjgn,@jmsbgsj)",
           new
           {
               ghsj,cpuxlh,ncxlh,ypxlh,mac,ip,jmsxlh,jjrjgsmc,jjrjbbh,bdmc,tbrmc,zbxmmc,jmssyrmc,jmssyrdm,jjsrjgn,jmsbgsj
           });
            }

            /// <summary>
            /// 查找所有的人员机信息
            /// </summary>
            /// <returns>人员机集合</returns>
            public IEnumerable<T> SelectAllRyjInfo()
            {
                // Returns every rm_Info row mapped onto T, in whatever order the database yields.
                return connection.Query<T>("select * from rm_Info");
            }

            /// <summary>
            /// 根据sql语句的列表执行
            /// </summary>
            /// <param name="sqlList">sql语句列表</param>
            /// <returns>是否成功</returns>
            public bool ExcuteBySqlList(List<string> sqlList)
            {
                // Runs each statement on its own, with no transaction. The first failure shows the
                // exception text in an error dialog, stops the loop and returns false, while
                // statements that already ran stay applied.
                try
                {
                    foreach (var sql in sqlList)
                    {
                        connection.Execute(sql);
                    }
                    return true;
                }
                catch (Exception e)
                {
                    MsgBox.ShowError(e.ToString());
                    return false;
                }
             
            }
            #endregion

        }
    }
}
