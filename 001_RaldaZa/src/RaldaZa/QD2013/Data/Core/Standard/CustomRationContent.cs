/*
 * Builds and runs the SQL for ration content rows and their ZC sub-rows, extending RationContent
 * so that every insert, update and delete also rewrites the stored totals. Inserts gather
 * statements in a local list passed to executeSqlList. Updates and deletes queue statements in the
 * shared SqlList and flush it with RunBatchSql. In both cases sort shifts, row changes and total
 * recomputes run together. Content changes end by recomputing the ration's DEHJ, and ZC changes
 * end by recomputing the content's SLZJHJ. ID lookups run while statements are being queued,
 * before the batch runs, so they still see the rows being changed.
 */
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CxXxjLib;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    public class CustomRationContent : RationContent
    {
        /// <summary>
        /// 定额体重新插入后，不做任何相关工料机分析修正，不对相关表格的金额合计做修正
        /// 修改后的自己的方法，插入定额体时修正定额总价
        /// </summary>
        /// <param name="baseModel"></param>
        /// <returns></returns>
        public override int Insert(BaseModel baseModel)
        {
            // The single-model path keeps the base behaviour; totals are recomputed only by the
            // list overload below.
            return base.Insert(baseModel);
        }
        //插入整个创建的表格，基本上是打开时需要插入的内容
        public List<string> GetInsertList(List<Model.CustomRationContent> list,int ratId,ref int RationContentId)
        {
            // Renumbers a freshly opened set of rows for ratId and returns INSERT statements for
            // every row except 子框 header rows. Each row, headers included, takes the next
            // RationContentId, so the caller's counter ends on the last ID used. For example,
            // starting at 10, a header gets 11, a top-level row 12 and its child 13, leaving the
            // counter at 13.
            int zcSort = 0;
            List<Model.CustomRationContent> tmList = new List<Model.CustomRationContent>();
            List<string> insertSqlList = new List<string>();
            Model.CustomRationContent crc;
            int lastTm_Id = 0;
           
            // Iterating over a copy lets header rows be removed from list inside the loop without
            // breaking the enumeration.
            foreach (var item in list.ToArray())
            {
                if (item.BigType.Value == "子框")
                {
                    zcSort++;
                    crc = new Model.CustomRationContent();
                    // A header becomes a new object with a fresh ID, and lastTm_Id keeps that ID
                    // so the rows after it attach to this header.
                    crc.ID.Value = (++RationContentId).ToString();
                    crc.RatId.Value = $"={ratId}";
                    lastTm_Id = int.Parse(crc.ID.Value);
                    crc.BelongTo.Value = item.BelongTo.Value;
                    crc.BigType.Value = "子框";
                    crc.Contents.Value = item.Contents.Value;
                    crc.ContentId.Value =item.ContentId.Value;
                    crc.TypeSign.Value = "子框";
                    crc.SortValue.Value = zcSort.ToString();
                    tmList.Add(crc);
                    list.Remove(item);//移除表头数据
                }
                else
                {
                    if (item.Parent_Id.Value == "0")
                    {
                        // A top-level row takes the ID it is about to receive as lastTm_Id, so the
                        // child rows that follow point at it. Its sort shifts only after a header
                        // has been seen: with zcSort 2, a SortValue of 3 becomes 5.
                        lastTm_Id = RationContentId + 1;
                        item.SortValue.Value = zcSort == 0 ? item.SortValue.Value : (zcSort + item.SortValue.IntValue).ToString();//更改定额体中子框应用子框排序
                        item.Parent_Id.Value = $"={lastTm_Id}";//父id为头id
                        item.BelongTo.Value = $"子框 {list[0].ItemNumber.Value}";
                    }
                    else
                    {
                        // Children are always shifted by zcSort, so with no header seen yet
                        // (zcSort 0) their sort stays unchanged.
                        item.SortValue.Value = (zcSort + item.SortValue.IntValue).ToString();
                        item.Parent_Id.Value = $"={lastTm_Id}";//父id为头id
                    }
                    item.RatId.Value = $"={ratId}";//属于新添加的定额
                    item.ID.Value =(++RationContentId).ToString();
                    // The statement is built only after ID, RatId, Parent_Id and SortValue are
                    // rewritten, so it carries the new values.
                    insertSqlList.Add(base.GenergalInsertSql(item));
                }
            }
            // The rebuilt headers go back into the caller's list without INSERT statements of
            // their own. TypeSign is then cleared on every row whose Parent_Id is not exactly "0",
            // and the rows are ordered with FunctionItemComparer.
            list.AddRange(tmList);
            List<Model.CustomRationContent> l = new List<Model.CustomRationContent>();
            foreach (var item in list)
            {
                if (item.Parent_Id.Value != "0")
                {
                    item.TypeSign.Value = null;
                }

                l.Add(item);
            }
            l.Sort(new FunctionItemComparer());
            list = l;
            return insertSqlList;
        }
        /// <summary>
        /// Adds count to SORT on rows whose SORT is at least beginSort, or on every row when
        /// beginSort is null. With beginSort 4 and count 3, rows at 4 and 5 move to 7 and 8,
        /// leaving 4 to 6 free.
        /// </summary>
        private string GenergalUpdateSortSql(int? beginSort,int count)
        {
            return $"update {XConstContainer.RationContentTable} set {XConstContainer.RATIONCONTENTSortValue}={XConstContainer.RATIONCONTENTSortValue}+{count} {(beginSort==null?null:$"where {XConstContainer.RATIONCONTENTSortValue}>={beginSort}")}";
        }
        private string GenergalUpdateZcSortSql(int? beginSort, int count)
        {
            // Same shift on the ZC sort field, limited to rows whose ZCLZT column equals ZT_YES.
            // The ternary emits either "where" or "where ... and", so the ZT_YES test joins
            // correctly in both cases.
            return $"update {XConstContainer.RationContentZcTable} set {XConstContainer.RATIONCONTENTZCSORTFIELD}={XConstContainer.RATIONCONTENTZCSORTFIELD}+{count} {(beginSort == null ? "where" : $"where {XConstContainer.RATIONCONTENTZCSORTFIELD}>={beginSort} and")} {XConstContainer.RATIONCONTENTZCLZT}={XConstContainer.ZT_YES}";
        }
        /// <summary>
        /// Returns 1 when executeSqlList succeeds, and 0 on failure or for an empty list. The last
        /// item is the reference: when its ParentId is above -10, its Sort and ZcSort open a gap of
        /// list.Count positions before the inserts, and its RatId picks the ration whose DEHJ is
        /// recomputed afterwards.
        /// </summary>
        public override int Insert(List<BaseModel> list)
        {
            //增加了更新修正工料机相关表格及总计表格的敬意合计
            if (list.Count == 0) return 0;
            List<string> sqlList = new List<string>();
            var m = (Model.CustomRationContent)list[list.Count - 1];
            if (m.ParentId > -10)
            {
                // The shifts are queued before the inserts so existing rows have already left the
                // positions the new rows take.
                sqlList.Add(GenergalUpdateSortSql(m.Sort, list.Count));
                sqlList.Add(GenergalUpdateZcSortSql(m.ZcSort, list.Count));
            }
            foreach (var item in list)
            {
                sqlList.Add(GenergalInsertSql(item));
            }
            // Recomputed last so the sum includes the rows just inserted.
            sqlList.Add(GenergalUpdateRationJgInfoSql(m.RatId.IntValue));
            return executeSqlList(sqlList) == true ? 1 : 0;
        }
        /// <summary>
        /// Same flow as Insert but for ZC rows, with the first item as the reference. Its Sort and
        /// ZcSort drive the shifts, and its ContentId picks the content rows whose SLZJHJ is
        /// recomputed after the inserts.
        /// </summary>
        public override int InsertZc(List<BaseModel> list)
        {
            if (list.Count == 0) return 0;
            List<string> sqlList = new List<string>();
            var m = (Model.CustomRationContent)list[0];
            if (m.ParentId>-10)
            {
                sqlList.Add(GenergalUpdateSortSql(m.Sort, list.Count));
                sqlList.Add(GenergalUpdateZcSortSql(m.ZcSort, list.Count));
            }
            foreach (var item in list)
            {
                sqlList.Add(GenergalInsertZcSql(item));
            }
            sqlList.Add(GenergalUpdateRationContentJgInfoSql(((Model.CustomRationContent)list[0]).ContentId.IntValue));
            return executeSqlList(sqlList) == true ? 1 : 0;
        }
        /// <summary>
        /// 因为多表组合，增加sql语句，用来修正总计表中定额合价的合金
        /// </summary>
        /// <param name="deid"></param>
        /// <returns></returns>
        private string GenergalUpdateRationJgInfoSql(int? deid)
        {
            // DEHJ of ration deid becomes the sum of the eight money columns over its content rows
            // of type TYPEDE, correlated on ration_id. If no content row matches, SQL SUM yields
            // NULL, so DEHJ is set to NULL, not 0.
            return $"update {XConstContainer.RationTable} set DEHJ=(select sum(t.lyjj+t.cbjj+t.tzhj+t.glf+t.qt+t.gljhj+t.jsyhj+t.zjf) from {XConstContainer.RationContentTable} t where t.ration_id={XConstContainer.RationTable}.id and t.RATIONTYPE={XConstContainer.TYPEDE}) where id={deid}";
        }
        private string GenergalUpdateRationContentJgInfoSql(int? contentid)
        {
            // Sets SLZJHJ on content rows whose THEID or THEPID column equals contentid and whose
            // LZT column is ZT_YES. The value is the sum of slzj over that content's ZC rows with
            // ZCLZT equal to ZT_YES.
            return $"update {XConstContainer.RationContentTable} set {XConstContainer.RATIONCONTENTSLZJHJ}=(select sum(t.slzj) from {XConstContainer.RationContentZcTable} t where t.rc_id={contentid} and t.{XConstContainer.RATIONCONTENTZCLZT}={XConstContainer.ZT_YES}) where ({XConstContainer.RATIONCONTENTTHEID}={contentid} or {XConstContainer.RATIONCONTENTTHEPID}={contentid}) and {XConstContainer.RATIONCONTENTLZT}={XConstContainer.ZT_YES}";
        }
        /// <summary>
        /// 工料机表格的更新
        /// </summary>
        /// <param name="baseModel"></param>
        /// <returns></returns>
        private string GenergalInsertZcSql(BaseModel baseModel)
        {
            // The sixteen columns and sixteen values must stay in the same order. Text fields are
            // quoted after EscapeLiteral, while RC_ID, Parent_Id, UnitMoney, Amount, AllMoney and
            // Sort go in unquoted. SORTFIELD is filled from Sort, not SortValue.
            Model.CustomRationContent model = (Model.CustomRationContent)baseModel;
            string sql;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into " + XConstContainer.RationContentZcTable + " (");
            strSql.Append("ID,RC_ID,PARENT_ID,BELONGTO,TYPESIGN,ITEMNO,ITEM,UNIT,UNITMONEY,AMOUNT,ALLMONEY,WORKCONTENT,REMARK,SORTFIELD,ZCLZT,RESOURCE)");
            strSql.Append(" values (");
            strSql.Append("'" + EscapeLiteral(model.ID.Value) + "',");
            strSql.Append("" + model.RC_ID.Value + ",");
            strSql.Append("" + model.Parent_Id.Value + ",");
            strSql.Append("'" + EscapeLiteral(model.BelongTo.Value) + "',");
            strSql.Append("'" + EscapeLiteral(model.TypeSign.Value) + "',");
            strSql.Append("'" + EscapeLiteral(model.ItemNo.Value) + "',");
            strSql.Append("'" + EscapeLiteral(model.Item.Value) + "',");
            strSql.Append("'" + EscapeLiteral(model.Unit.Value) + "',");
            strSql.Append("" + model.UnitMoney.Value + ",");
            strSql.Append("" + model.Amount.Value + ",");
            strSql.Append("" + model.AllMoney.Value + ",");
            strSql.Append("'" + EscapeLiteral(model.WorkContent.Value) + "',");
            strSql.Append("'" + EscapeLiteral(model.Remark.Value) + "',");
            strSql.Append("" + model.Sort.Value + ",");
            strSql.Append("'" + EscapeLiteral(model.RONT_FIELDZCLZT.Value) + "',");
            strSql.Append("'" + EscapeLiteral(model.Resource.Value) + "')");
            sql = strSql.ToString();
            return sql;
        }
        private static string EscapeLiteral(string value)
        {
            // Doubles each single quote, so ab'c becomes ab''c. Null stays null, and because C#
            // concatenation treats null as empty, a null field is written as ''.
            return value == null ? null : value.Replace("'", "''");
        }
        public int GetMaxZCId()
        {
            var pp = new PoorProvider();
            return pp.GetMaxId(XConstContainer.RationContentZcTable);
        }
        public override string GenergalInsertSql(BaseModel baseModel)
        {
            // The 42 columns and the 42 appended values line up one for one, so a new column needs
            // its value at the same position. Quoted fields pass through EscapeLiteral, and
            // unquoted ones are inserted as their raw text.
            Model.CustomRationContent model = (Model.CustomRationContent)baseModel;
            string sql;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into " + XConstContainer.RationContentTable + " (");
            strSql.Append("ID,RATION_ID,PARENT_ID,CONTENTS,ENGINEERNUMBER,DEBH,ITEMNUMBER,BELONGTO,BIGTYPE,TYPESIGN,SN,UNIT,GCLS,EXPLAN,JXS,");
            strSql.Append("LYJJ,LYJJRATE,LYJJRMONEY,CBJJ,CBJJRATE,CBJJRMONEY,TZHJ,TZHJRATE,TZHJRMONEY,GLF,GLFRATE,GLFRMONEY,QT,QTRATE,QTRMONEY,SORT,ZCSORT,");
            strSql.Append("GLJHJ,JSYHJ,ZJF,RATIONJSFS,RATIONBFJSFS,STATE,REMARK,RATIONYLLZT,RATIONTYPE,LINECOUNT)");
            strSql.Append(" values (");
            strSql.Append("'" + EscapeLiteral(model.ID.Value) + "',");
            strSql.Append("" + model.RatId.Value + ",");
            strSql.Append("" + model.Parent_Id.Value + ",");
            strSql.Append("'" + EscapeLiteral(model.Contents.Value) + "',");
            strSql.Append("" + model.EngineerNumber.Value + ",");
            // ItemNumber fills both DEBH, quoted, and ITEMNUMBER, unquoted on the next line.
            strSql.Append("'" + EscapeLiteral(model.ItemNumber.Value) + "',");
            strSql.Append("" + model.ItemNumber.Value + ",");
            strSql.Append("'" + EscapeLiteral(model.BelongTo.Value) + "',");
            strSql.Append("'" + EscapeLiteral(model.BigType.Value) + "',");
            strSql.Append("'" + EscapeLiteral(model.TypeSign.Value) + "',");
            strSql.Append("'" + EscapeLiteral(model.Sn.Value) + "',");
            strSql.Append("'" + EscapeLiteral(model.Unit.Value) + "',");
            strSql.Append("" + model.Gcls.Value + ",");
            strSql.Append("'" + EscapeLiteral(model.Explan.Value) + "',");
            strSql.Append("'" + EscapeLiteral(model.Jxs.Value) + "',");
            strSql.Append("" + model.Lyjj.Value + ",");
            strSql.Append("" + model.LyjjRate.Value + ",");
            strSql.Append("" + model.LyjjRmoney.Value + ",");
            strSql.Append("" + model.Cbjj.Value + ",");
            strSql.Append("" + model.CbjjRate.Value + ",");
            strSql.Append("" + model.CbjjRmoney.Value + ",");
            strSql.Append("" + model.Tzhj.Value + ",");
            strSql.Append("" + model.TzhjRate.Value + ",");
            strSql.Append("" + model.TzhjRmoney.Value + ",");
            strSql.Append("" + model.Glf.Value + ",");
            strSql.Append("" + model.GlfRate.Value + ",");
            strSql.Append("" + model.GlfRmoney.Value + ",");
            strSql.Append("" + model.Qt.Value + ",");
            strSql.Append("" + model.QtRate.Value + ",");
            strSql.Append("" + model.QtRmoney.Value + ",");
            // The insert stores SortValue and ZcSortValue, while Insert(list) shifts positions
            // using Sort and ZcSort.
            strSql.Append("" + model.SortValue.Value + ",");
            strSql.Append("" + model.ZcSortValue.Value + ",");
            strSql.Append("" + model.Gljhj.Value + ",");
            strSql.Append("" + model.Jsyhj.Value + ",");
            strSql.Append("" + model.Zjf.Value + ",");
            strSql.Append("'" + EscapeLiteral(model.JFS.Value) + "',");
            strSql.Append("'" + EscapeLiteral(model.BFJFS.Value) + "',");
            strSql.Append("'" + EscapeLiteral(model.State.Value) + "',");
            strSql.Append("'" + EscapeLiteral(model.Remark.Value) + "',");
            strSql.Append("'" + EscapeLiteral(model.YLLZT.Value) + "',");
            strSql.Append("'" + EscapeLiteral(model.RationType.Value) + "',");
            strSql.Append("" + model.LineCount.Value + ")");
            sql = strSql.ToString();
            return sql;
        }
        public override DataSet GetList(string strWhere)
        {
            // An empty strWhere leaves out WHERE; otherwise the text is placed after WHERE as
            // given. Rows come ordered by ration_id descending, then by the DEBH column, parent_id
            // and sort.
            string listSql =
                $"select * from {XConstContainer.RationContentTable} {(strWhere != "" ? $" where {strWhere}" : null)} order by ration_id desc,{XConstContainer.RATIONCONTENTDEBH},parent_id,sort";
            return DbProvider.Query(listSql);
        }
        public List<string> GetDeleteSqlByRatId(string ratIdList)
        {
            // Returns the statements without running them; anything already queued in SqlList
            // comes first. ratIdList is a comma-separated ID list placed inside IN (...).
            List<string> sqlList = new List<string>();
            sqlList.AddRange(SqlList);
            sqlList.Add($"delete from {XConstContainer.RationContentTable} where {XConstContainer.RATIONCONTENYRATIONID} in ({ratIdList})");
            sqlList.Add($"delete from {XConstContainer.RationContentZcTable} where {XConstContainer.RATIONCONTENTZCRATCONTENTID} in (select ID from {XConstContainer.RationContentTable} where {XConstContainer.RATIONCONTENYRATIONID} in ({ratIdList}))");
            return sqlList;
        }
        public override BaseModel DataRowToModel(DataRow row)
        {
            // A null row yields an empty model, not null. Sn is read from SN and then overwritten
            // from DEBH, so it ends up holding DEBH. Every column named here, CONTENTID included,
            // must exist in the row or the DataRow indexer throws. DBNull values become empty
            // strings.
            Model.CustomRationContent model = new Model.CustomRationContent();
            if (row != null)
            {
                model.ID.Value=row["ID"].ToString();
                model.RatId.Value = row["RATION_ID"].ToString();
                model.BigType.Value = row["BIGTYPE"].ToString();
                model.Sn.Value = row["SN"].ToString();
                model.Parent_Id.Value = row["parent_id"].ToString();
                model.Contents.Value = row["contents"].ToString();
                model.TypeSign.Value = row["TYPESIGN"].ToString();
                model.EngineerNumber.Value = row["ENGINEERNUMBER"].ToString();
                model.BelongTo.Value = row["BELONGTO"].ToString();
                model.BigType.Value = row["BIGTYPE"].ToString();
                model.TypeSign.Value = row["TYPESIGN"].ToString();
                model.ItemNumber.Value = row["ITEMNUMBER"].ToString();
                model.Sn.Value = row["DEBH"].ToString();
                model.Unit.Value = row["UNIT"].ToString();
                model.Gcls.Value = row["GCLS"].ToString();
                model.Explan.Value = row["EXPLAN"].ToString();
                model.Jxs.Value = row["JXS"].ToString();
                model.Lyjj.Value = row["LYJJ"].ToString();
                model.LyjjRate.Value = row["LYJJRATe"].ToString();
                model.LyjjRmoney.Value = row["LYJJRMONEY"].ToString();
                model.Cbjj.Value = row["CBJJ"].ToString();
                model.CbjjRate.Value = row["CBJJRATE"].ToString();
                model.CbjjRmoney.Value = row["CBJJRMONEY"].ToString();
                model.Tzhj.Value = row["TZHJ"].ToString();
                model.TzhjRate.Value = row["TZHJRATE"].ToString();
                model.TzhjRmoney.Value = row["TZHJRMONEY"].ToString();
                model.Glf.Value = row["GLF"].ToString();
                model.GlfRate.Value = row["GLFRATE"].ToString();
                model.GlfRmoney.Value = row["GLFRMONEY"].ToString();
                model.Qt.Value = row["QT"].ToString();
                model.QtRate.Value = row["QTRATE"].ToString();
                model.QtRmoney.Value = row["QTRMONEY"].ToString();
                model.SortValue.Value = row["SORT"].ToString();
                model.ZcSortValue.Value = row["ZCSORT"].ToString();
                model.Gljhj.Value = row["GLJHJ"].ToString();
                model.Jsyhj.Value = row["JSYHJ"].ToString();
                model.Zjf.Value = row["ZJF"].ToString();
                model.JFS.Value = row["RATIONJSFS"].ToString();
                model.BFJFS.Value = row["RATIONBFJSFS"].ToString();
                model.State.Value = row["STATE"].ToString();
                model.Remark.Value = row["REMARK"].ToString();
                model.YLLZT.Value = row["RATIONYLLZT"].ToString();
                model.RationType.Value = row["RATIONTYPE"].ToString();
                model.LineCount.Value = row["LINECOUNT"].ToString();
                model.ContentId.Value=row["CONTENTID"].ToString();
            }
            return model;
        }
        public override DataSet GetZcList(string strWhere)
        {
            // An empty strWhere returns every ZC row. Results are ordered by content reference
            // descending, then by the sort field.
            string sql =
                strWhere == ""
                    ? $"select * from {XConstContainer.RationContentZcTable}"
                    : $"select * from {XConstContainer.RationContentZcTable} where {strWhere}";

            sql += $" order by {XConstContainer.RATIONCONTENTZCRATCONTENTID} desc,{XConstContainer.RATIONCONTENTZCSORTFIELD} ";

            return DbProvider.Query(sql);
        }
        public override BaseModel DataZcRowToModel(DataRow row)
        {
            // ZC columns land on content-model properties: RC_ID into RatId, ITEMNO into
            // ItemNumber, ITEM into Sn and RCID into ContentId.
            Model.CustomRationContent model = new Model.CustomRationContent();
            if (row != null)
            {
                model.ID.Value =  row["ID"].ToString();
                model.RatId.Value = row["RC_ID"].ToString();
                model.Parent_Id.Value =row["PARENT_ID"].ToString();
                model.BelongTo.Value = row["BELONGTO"].ToString();
                model.BigType.Value = row["BIGTYPE"].ToString();
                model.TypeSign.Value = row["TYPESIGN"].ToString();
                model.ItemNumber.Value =row["ITEMNO"].ToString();
                model.Sn.Value = row["ITEM"].ToString();
                model.Unit.Value = row["UNIT"].ToString();
                model.UnitPrice.Value = row["UNITMONEY"].ToString();
                model.Quantity.Value = row["AMOUNT"].ToString();
                model.TotalPrice.Value = row["ALLMONEY"].ToString();
                model.WorkContent.Value = row["WORKCONTENT"].ToString();
                model.Remark.Value = row["REMARK"].ToString();
                model.SortValue.Value = row["SORTFIELD"].ToString();
                model.RONT_FIELDZCLZT.Value = row["ZCLZT"].ToString();
                model.Resource.Value = row["RESOURCE"].ToString();
                model.ContentId.Value=row["RCID"].ToString();
            }
            return model;
        }
       /// <summary>
       /// 获得插入定额的对应的id，对于一个定额而言，虽然定额体id与子框id不相同，但两者之间有映射关系在其中
       /// 获得的状是否，却没有任何意义
       /// </summary>
       /// <param name="IDlist"></param>
       /// <returns></returns>
        public int GetRationId(string IDlist)
        {
            // The ration of the first row returned stands for the whole IDlist. If nothing
            // matches, Rows[0] throws IndexOutOfRangeException.
            string sql = $"select {XConstContainer.RATIONCONTENYRATIONID} from {XConstContainer.RationContentTable} where id in ({IDlist})";
            return int.Parse(DbProvider.Query(sql).Tables[0].Rows[0][0].ToString());
        }
        public List<int> GetContentId(string IDlist)
        {
            // Returns an empty list when there is no result, no table or no rows. int.Parse throws
            // on a value that is not an integer, including the empty string that DBNull gives.
            List<int> idList = new List<int>();
            string sql = $"select {XConstContainer.RATIONCONTENTTHEID} from {XConstContainer.RationContentTable} where id in ({IDlist})";
            DataSet ds = DbProvider.Query(sql);
            if (ds == null) return idList;
            if (ds.Tables.Count == 0) return idList;
            DataTable dt = ds.Tables[0];
            if (dt.Rows.Count == 0) return idList;
            foreach (DataRow item in dt.Rows)
            {
                idList.Add(int.Parse(item[0].ToString()));
            }
            return idList;
        }
        private List<int> GetZcContentId(string IDlist)
        {
            // Reads each ZC row's content reference. A table with no rows simply skips the loop
            // and returns an empty list.
            List<int> idList = new List<int>();
            string sql = $"select {XConstContainer.RATIONCONTENTZCRATCONTENTID} from {XConstContainer.RationContentZcTable} where id in ({IDlist})";
            DataSet ds = DbProvider.Query(sql);
            if (ds == null || ds.Tables.Count == 0) return idList;
            foreach (DataRow item in ds.Tables[0].Rows)
            {
                idList.Add(int.Parse(item[0].ToString()));
            }
            return idList;
        }
        /// <summary>
        /// Queues the content delete, the ZC delete matched on the same IDlist, and the DEHJ
        /// recompute, then runs the batch. GetRationId is called before RunBatchSql, so it still
        /// finds the rows; if nothing matches, it throws after the two deletes are queued.
        /// </summary>
        public override bool Delete(string IDlist)
        {
            SqlList.Add($"delete from {XConstContainer.RationContentTable} where id in ({IDlist})");
            SqlList.Add($"delete from {XConstContainer.RationContentZcTable} where {XConstContainer.RATIONCONTENTZCRATCONTENTID} in ({IDlist})");
            SqlList.Add(GenergalUpdateRationJgInfoSql(GetRationId(IDlist)));
            return base.RunBatchSql();
        }
        public override bool DeleteZc(string idlist)
        {
            SqlList.Add($"delete from {XConstContainer.RationContentZcTable} where id in ({idlist})");
            // Only the first content reference is used. An idlist matching no ZC row throws
            // ArgumentOutOfRangeException after the delete is queued.
            SqlList.Add(GenergalUpdateRationContentJgInfoSql(GetZcContentId(idlist)[0]));
            return base.RunBatchSql();
        }
        public override bool Update(BaseModel baseModel)
        {
            // The content ID is looked up while model.ID still holds the plain ID, then ID gets a
            // leading "=" before ConstructEditSql. The edit, the DEHJ recompute and an UPDATE
            // applying PercentScaleSetSql's clause to this content's ZC rows with ZCLZT equal to
            // ZT_YES all run in one batch.
            Model.CustomRationContent model = (Model.CustomRationContent)baseModel;
            var rationId = model.RatId.IntValue;
            var contentid = GetContentId(model.ID.Value)[0];
            model.ID.Value=$"={model.ID.Value}";
            string update = base.ConstructEditSql(model);
            SqlList.Add(update);
            string zf = PercentScaleSetSql(rationId);
            SqlList.Add(GenergalUpdateRationJgInfoSql(rationId));
            SqlList.Add($"update {XConstContainer.RationContentZcTable} set {zf} where rc_id={contentid} and {XConstContainer.RATIONCONTENTZCLZT}={XConstContainer.ZT_YES}");
            return base.RunBatchSql();
        }
        public override bool UpdateZc(BaseModel baseModel)
        {
            // The edit is queued before the SLZJHJ recompute so the sum reads the edited values.
            // The content is found from the ZC ID before anything runs.
            Model.CustomRationContent model = (Model.CustomRationContent)baseModel;
            string update = base.ConstructEditSql(model);
            SqlList.Add(update);
            SqlList.Add(GenergalUpdateRationContentJgInfoSql(GetZcContentId(model.ID.Value)[0]));
            return base.RunBatchSql();
        }
        private string PercentScaleSetSql(int id)
        {
            // Builds only a SET clause, with no UPDATE or WHERE, that multiplies 22 columns by
            // id/100. With id 80, a LYJJ of 200 becomes 200*80/100 = 160, because each term
            // multiplies before it divides.
            string sql = $@"LYJJ=LYJJ*{id}/100,
LYJJRMONEY=LYJJRMONEY*{id}/100,
CBJJ=CBJJ*{id}/100,
CBJJRMONEY=CBJJRMONEY*{id}/100,
tzhj=tzhj*{id}/100,
tzhjRmoney=tzhjRmoney*{id}/100,
glf=glf*{id}/100,
glfRmoney=glfRmoney*{id}/100,
QT=QT*{id}/100,
QTRMONEY=QTRMONEY*{id}/100,
GCLS=GCLS*{id}/100,
explan=explan*{id}/100,
jxs=jxs*{id}/100,
GLJHJ=GLJHJ*{id}/100,
jsyhj=jsyhj*{id}/100,
zjf=zjf*{id}/100,
SlZJ=SlZJ*{id}/100,
LYJJE=LyJje*{id}/100,
CbJJE=CbJje*{id}/100,
fygf=fygf*{id}/100,
dwje=dwje*{id}/100,
sjyj=sjyj*{id}/100";
            return sql;
        }
    }
}
