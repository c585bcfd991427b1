/*
 * PerformAction looks up material library rows for the current ZpsClItem. It builds a SQL query
 * against [dbo].[装材库] from the item's code and optional period, hands it to a ShowToolDlg through
 * the parent workspace dictionary, and on OK picks matching result rows. It writes 规格型号, plus 单方数量
 * when present, into the item or each of its children. EscapeSql doubles single quotes in values
 * placed inside SQL literals and DataTable.Select filters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Media;
using System.Windows.Forms;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using RaldaZa.QD2013.QDCommon;
using MyDataSet = System.Data.DataSet;
using RaldaZa.QD2013.Actions;
using DevExpress.XtraBars;
using RaldaZa.QD2013.计价依据.Actions;

namespace RaldaZa.QD2013.装材汇总.Actions.Derived_Actions
{
    [Cmd("装材汇总.装材库")]
    public class 装材库 : ZchzViewAction
    {
        //********************找装材库

        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {

            // The item is first searched in 之后Newdic by Bkid equal to 调整所需CurZcsBkId, then taken
            // from GetCurZcsBkItem.
            ZpsClItem currentItem = 之后Newdic.Values.Find(item => item.Bkid == 调整所需CurZcsBkId);
            if (currentItem == null)
            {
                currentItem = GetCurZcsBkItem();
                if (currentItem == null)
                {
                    // Answering Yes returns null; No returns Common.Global.DefaultMemento.
                    if (MessageBox.Show("查找的价表不存在,是否继续?", "Message", MessageBoxButtons.YesNo,
                                         MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        return null;
                    }
                    else
                      return Common.Global.DefaultMemento;
                }

            }
            if (!currentItem.CanAddMaterial())
                return null;
            string ydh = currentItem.XmBh;
            string value = currentItem.BH;
            string xh = currentItem.根据取定价表关联取Xh2;

            string sampperiod;
            // With an invalid link the period stays empty, so both period filters below become
            // empty strings.
            if (!currentItem.Link.IsValid)
                sampperiod = "";
            else
            {
                sampperiod = currentItem.Link.period;
            }

            // 清除期数 is appended to the HAVING clause. 清除期数_ begins with a closing quote, so it
            // continues the 编号 literal: with period P the filter reads 编号='XZB…' and period<='P'
            // and tableType=…, and without one 编号='XZB…' and tableType=….
            string 清除期数 = sampperiod == "" ? "" : " and period<='" + currentItem.根据取定价表关联取Period + "' ";
            string 清除期数_ = sampperiod == "" ? "" : "' and period<='" + currentItem.根据取定价表关联取Period;

            // The code searched is "XZB" + ydh without its first two characters + BH; ydh "AB12"
            // with BH "34" gives "XZB1234". The bkId filter is added only when 调整所需CurZcsBkId is
            // above 0, and HAVING sum(1)=1 keeps groups of exactly one row.
            string sql = "SELECT 编号,名称,规格型号,单位,period,sampprice as 单方数量,iiiii" 
                + ", bigclass as 专业类  from [dbo].[装材库] where 编号='" +
                        "XZB" + EscapeSql(ydh.Substring(2) + value) + 清除期数_ + "' and tableType='" + ch +
                        "' " + (调整所需CurZcsBkId <= 0 ? "" : " and bkId=" + 调整所需CurZcsBkId) + " group by 编号 , 名称,规格型号,单位,period,sampprice,iiiii,bigclass having sum(1)=1  " + 清除期数 + " order by 编号";

            // The first part lists rows with the normalized code and null period and quantity; {1}
            // is replaced by the query built above.
            string unionSql = "" +
                   @"SELECT 编号,名称,规格型号,单位,NULL as period, NULL as 单方数量,'' as iiiii
                    , '' as 专业类  from [dbo].[装材库] where 编号='{0}' group by 编号 , 名称,规格型号,单位
                    union
                    {1}";
            sql = string.Format(unionSql,
                     EscapeSql(XmItem.NormalizeXh(value)), sql);
            IDictionary dictionary = ParentWorkspace as IDictionary;
            // The query is stored under this key of ParentWorkspace, cast to IDictionary, before
            // the dialog opens.
            dictionary["装材库.根据编号查找用sql"] = sql;
            ShowToolDlg sdr = new ShowToolDlg(47, false);
            if (sdr.ShowDialog(this.ParentTabPage) == DialogResult.OK)

            {
                DataRow[] drr = null;
                DataTable dtt = sdr.GetQueryResult();
                DataRow[] drr2;
                // For each result row's name, rows with the normalized code and that name are
                // selected. Exactly one row ends the search. Two rows with different periods are
                // retried by 专业类, and that result is accepted if it has one row or two with the
                // same period. If no break happens, drr keeps the last iteration's rows.
                for (int i = 0; i < dtt.Rows.Count; i++)
                {
                    drr = dtt.Select("编号='" + EscapeSql(XmItem.NormalizeXh(value)) + "' and 名称='" + EscapeSql(dtt.Rows[i][1].ToString()) + "'");
                    if (drr.Length == 2 && drr[0]["period"].ToString() != drr[1]["period"].ToString())
                    {
                        drr2 = dtt.Select("编号='" + EscapeSql(XmItem.NormalizeXh(value)) + "' and 专业类='" + EscapeSql(清除专业类( drr[0]["专业类"].ToString())) + "'");
                        if (drr2.Length == 1 || drr2.Length == 2 && drr2[0]["period"].ToString() == drr2[1]["period"].ToString())
                        {
                            drr = drr2;
                            break;
                        }
                    }
                    else if (drr.Length == 1)
                        break;
                }
                if (drr == null || drr.Length == 0)
                    return Common.Global.DefaultMemento;

                // A single child receives 规格型号, followed by "," and 单方数量 when that is a non-blank
                // string; "M10" and "2.5" give "M10,2.5".
                if (currentItem.CurChildCount == 1)
                {
                    DataRow dr = drr[0] as DataRow;
                    currentItem.CurClItem.UpdateClItemInfo(dr["规格型号"].ToString() + (dr["单方数量"] is string && string.IsNullOrWhiteSpace((string)dr["单方数量"]) == false ? "," + dr["单方数量"] : ""));
                    if (Common.ZxSetting.彩钢板变百叶窗 && currentItem.LjClmc != null && currentItem.LjClmc.StartsWith("百叶窗"))
                        currentItem.LjClmc = currentItem.LjClmc;
                }
                else
                    currentItem.ForEachChildAll(
                        delegate(ZpsClItem item)
                        {
                            DataRow dr = null;
                            // The child whose xh equals the linked Xh takes the first row. Others
                            // need a row whose 编号 equals XmBh without two characters plus Bh, and
                            // get UpdateClItemInfo_Sl0 when none matches.
                            if (item.xh == xh)
                            {
                                dr = drr[0] as DataRow;
                            }
                            else
                            {
                                foreach (DataRow drx in drr)
                                {
                                    if (drx["编号"].ToString() == item.XmBh.Substring(2) + item.Bh)
                                    {
                                        dr = drx;
                                        break;
                                    }
                                }
                                if (dr == null)
                                {
                                    item.CurClItem.UpdateClItemInfo_Sl0();
                                    return;
                                }
                            }
                            item.CurClItem.UpdateClItemInfo(dr["规格型号"].ToString() + (dr["单方数量"] is string && string.IsNullOrWhiteSpace((string)dr["单方数量"]) == false ? "," + dr["单方数量"] : ""));
                            if (Common.ZxSetting.彩钢板变百叶窗 && item.LjClmc != null && item.LjClmc.StartsWith("百叶窗"))
                                item.LjClmc = item.LjClmc;
                        },
                        delegate(ZpsClItem item)
                        {
                        });
            }

            return 计价依据得到刷新memento
                 ();
        }

        /// <summary>
        /// Returns null for null input; otherwise each ' becomes '', so a value like O'K is written
        /// as O''K inside a quoted literal.
        /// </summary>
        static string EscapeSql(string s)
        {
            return s == null ? null : s.Replace("'", "''");
        }


    }
}
