/*
 * PerformAction imports an Excel workbook chosen through GetFilename and applies it to the
 * unleveled items of _fxgcs. Rows of table 0 with dwlb '子目课题行' are matched to items by position,
 * and each row is passed to 获取填写三材费表刷新ClItem3 for every sorted Fxgc. The resulting ZcYsDe is added
 * to the parent item's ZcYsQd. Item names found in the chosen list are collected and, after the
 * loop, passed to 银行保存 and 采用调整比例计价. The action always returns null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;

using RaldaZa.UIControl;

using MyDataSet = System.Data.DataSet;

namespace RaldaZa.QD2013.装材汇总.Actions.Derived_Actions
{
    [Cmd("装材汇总.批量设置")]
    public class 批量设置 : ZchzViewAction
    {
        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            Common.Utils.EnsureTempLogo();
            StringCollection strs;
            string path = GetFilename(out strs);
            // An empty path ends the action with null.
            if (path == "")
                return null;            
            // When sm is not null, only rows whose top item's current tree node is among sm's
            // selected items are applied.
            SelectZcItemsMonitor sm = TempMonitor<ZpsClItem>.Create(大类Lv0Name, AllNodes);
            using (MyDataSet ds = ExcelHandler.CreateFromXls(path))
            {
                ArrayList arrFlag = new ArrayList();
                ArrayList arrFlag2 = new ArrayList();
                Hashtable ht1 = null, ht2 = null;
                // ht1 and ht2 are built only when 布价钱 is false, the only branch that uses them.
                if (!布价钱)
                {
                    ht1 = 三材费Grid_JsonService.Singleton.GetSamp3(fxgcs.SortedFxgcs);
                    ht2 = 三材费Grid_JsonService.Singleton.GetSamp3(_fxgcs);
                }

                DataRow[] drs = ds.Tables[0].Select("dwlb='子目课题行'");
                int count = drs.Length;
                // Row i goes to item i in the order of _fxgcs and then UnlevelXmItems. Two Fxgcs
                // with 3 and 4 items need exactly 7 rows.
                if (count != _fxgcs.Sum(x => x.XmList.UnlevelXmItems.Length))
                {
                    MessageBox.Show("子目课题行数目不等于当前选择的分项数，请核对当前班组分项项目是否一致");
                    return null;
                }
                XmItem[] xms = _fxgcs.ConvertAll(x => x.XmList.UnlevelXmItems).Flat();

                // Table 1 gets one extra column per table-0 column, named with a "_1" suffix; "xm"
                // becomes "xm_1".
                Array.ForEach(ds.Tables[0].Columns.Cast<DataColumn>().ToArray(),
                    colum => ds.Tables[1].Columns.Add(colum.ColumnName + "_1"));
                // wfsh counts the chosen list entries that contain "学校".
                int wfsh = strs.Cast<string>().Count(_ => _.Contains("学校"));
                fxgcs.ForEach(x => x.当前工程.PreDetectZcs());
                for (int i = 0; i < count; i++)
                {

                    XmItem xm = xms[i];
                    ZpsClItem sstemItem = null;
                    // A skipped row still advances i, so rows and items stay aligned.
                    if (!sm.IsNull())
                    {
                        TreeListNode node = xm.GetTopXm().GetCurGclNode();
                        if (node == null)
                            continue;
                        else
                        {
                            sstemItem = ZpsClItem.FromNode(node);
                            if (!sm.AllSelZcItems.Contains(sstemItem))
                                continue;
                        }
                    }

                    DataRow drow = drs[i];
                    string text = ((string)drow["xm"]).Trim();

                    bool flag1 = 是否_(drow["bhbh"].ToString());
                    bool flag2 = 是否_(drow["gljnumjg"].ToString());

                    HashSet<long> bkTemp = new HashSet<long>();
                    foreach (Fxgc fxgc in fxgcs.SortedFxgcs)
                    {
                        ZcYsDe de;
                        if (布价钱)
                        {
                            bkTemp.UnionWith(fxgc.获取填写三材费表刷新ClItem3(xm, drow, flag1, flag2, wfsh, out de));                            
                        }
                        else
                        {
                            // drow is replaced by the first table-1 row whose zd equals
                            // CurBQIndex. Indexing [0] throws IndexOutOfRangeException when none
                            // matches, and later Fxgcs and the name check below see this replaced
                            // row.
                            drow = ds.Tables[1].Select("zd=" + xm.CurBQIndex)[0];
                            bkTemp.UnionWith(fxgc.获取填写三材费表刷新ClItem3(切换布尔市场数据获取, xm, drow, flag1, flag2, isAdd3zc, _fxgcs, next,
                                切换布尔市场数据获取_fxgcs, ht1, ht2, wgSaveFx3, _ => isqdjj || ((Fxgc)_).GetZpsClItemBkid("规费") != -1, out de));
                        }

                        // The ZcYsDe is attached only for level-0 items whose ysde item and Xm
                        // both have parents. A missing ZcYsQd moves on to the next Fxgc.
                        if (de != null && xm.Level == 0 && de.ZchzItem.Parent != null && xm.ParentXm != null)
                        {
                            ZcYsQd qd = fxgc.Zls表.ZcYsQds[xm.ParentXm.CurQdBQ.YsdeKey];
                            if (qd == null)
                                continue;

                            qd.ZcYsDes.Add(de);
                            qd.SyqdbHJ += de.HJ;
                            // The key is the 二级要素 of the qd key, "$" and the bkid; "E" with bkid
                            // 1002 gives "E$1002". Recalculation happens only when some ZcYsDe
                            // IsBr and LsbCache holds the key.
                            string key = Common.Utils.Extract二级要素(qd.YsdeKey) + "$" + de.bkid;
                            CurLsbWith合计Original cur;
                            if (qd.ZcYsDes.Count(item => item.IsBr()) > 0 && qd.LsbCache.TryGetValue(key, out cur))
                                cur.Calculator(xm.ParentXm, qd, true, key, null);
                        }
                    }

                    if (strs.Contains(text))
                    {
                        if (布价钱)
                        {
                            arrFlag.Add(text);
                            if (drow["1+(调差比例)"].ToString() == "是")
                                arrFlag2.Add(text);
                        }
                        else
                        {
                            // The table-1 row is found by zd when ClearZlsInZc is set, otherwise
                            // by ydh with single quotes doubled for the filter literal. Bottom
                            // summary rows of 分布工程 are not flagged.
                            drow = ds.Tables[1].Select(_fxgcs.ClearZlsInZc ? "zd=" + xm.CurBQIndex : "ydh='" + drow["ydh"].ToString().Replace("'", "''") + "'")[0];
                            if (!Is分布工程底部汇总项(drow))
                            {
                                arrFlag.Add(text);
                                if (drow["1+(调差比例)"].ToString() == "是")
                                    arrFlag2.Add(text);
                            }
                        }
                    }

                    // bkTemp holds the bkids collected from every Fxgc for this row.
                    if (xm.Level == 0 && _fxgcs.ClearZlsInZc)
                        xm.UpdateCurBQItemsWorkedFlag(bkTemp);
                }
                // Names are joined with "&", so "a" and "b" give "a&b". Only projects that have
                // "银行存款" bkids receive them.
                if (arrFlag.Count > 0)
                    fxgcs.When(x => x.当前工程.GetFxgcBkids("银行存款").Length > 0)
                        .ForEach(x => 银行保存(x.当前工程, string.Join("&", arrFlag.ToArray()), isqdjj));
                if (arrFlag2.Count > 0)
                    采用调整比例计价(fxgcs.SortedFxgcs, string.Join("&", arrFlag2.ToArray()), isqdjj);
                return null;
            }
        }
    }
}
