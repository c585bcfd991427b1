/*
 * PerformAction replaces prices from an information-price query. After the ShowToolDlg is
 * confirmed, every Fxgc is recalculated, each returned DataRow is applied through
 * UpdateJjzclWith信息价, and the projects are refreshed. A GenAndSetMementoMonitor and a BaseMem
 * gather the changes, which are combined with SaveCurTz and the refresh memento into the composite
 * returned. Cancelling the dialog returns Common.Global.DefaultMemento.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using RaldaZa.QD2013.QDCommon;
using MyDataSet = System.Data.DataSet;

namespace RaldaZa.QD2013.计价依据.Actions.Derived_Actions
{
    [Cmd("计价依据.更换信息价")]
    public class ChangeXxjAction : ValuationBasisViewAction
    {
        //********************套信息价库中的汇总单价

        public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
        {
            // The focused node must be selected before anything runs.
            Common.Error.AssertTrue(Tree.focusedNode.Selected);
            fxgcs.ForEach(x => x.SetChildSameXh());

            ShowToolDlg sdr = new ShowToolDlg(xhczxxj, true);
            sdr.CurToolBoxItem.Params["kind"] = kind;
            sdr.StartPosition = FormStartPosition.CenterScreen;
            if (sdr.ShowDialog(ParentWorkspace.ParentTabPage) == DialogResult.OK)
            {
                // CanMultiSelect is saved so it can be restored after the first row and again
                // after the loop.
                bool isMultiSelect = Common.Global.CanMultiSelect;
                bool first = true;
                IMemento mm = SaveCurTz();
                GenAndSetMementoMonitor mt = new GenAndSetMementoMonitor(当前分析工程);
                BaseMem mem = new BaseMem("");
                fxgcs.ForEach(fx =>
                {
                    // Each non-null result is cloned into mt, and mem.Memento keeps the last one.
                    var mm0 = fx.CalcAllGojAndCalcAllSaveFxJjsl();
                    if (mm0 != null)
                    {
                        mt.AddMementoWithClone(mm0);
                        mem.Memento = mm0;
                    }
                });

                foreach (DataRow dr in sdr.GetQueryResult().Rows)
                {
                    // 判断选定的记录是否为定额预算值
                    IRedefine my = dr as IRedefine;
                    // A zero-priced row of kind_equal_2 is overridden when the current item's
                    // PriceType differs from the expected one or its code is not included in the
                    // Ixm. It then gets TotalHjfJjgc as sampprice and 设置.预算value as period.
                    if (my.Mycast2(kind_equal_2) && my["sampprice"].ToString() == "0")
                    {
                        XmItem gcl = 当前子目s[0].Xm;
                        bool isDdXj = IsIncludeIxm(dr["编号"] as string, gcl);
                        // The expected type is Dm when Parent工程名称 equals 装修工程, otherwise Dy.
                        PriceType dmType = Parent工程名称 == 装修工程 ? PriceType.Dm : PriceType.Dy;
                        if ((gcl != null && gcl.PriceType != dmType) || !isDdXj)
                        {
                            dr["sampprice"] = 当前子目s[0].Xm.TotalHjfJjgc;
                            dr["period"] = 设置.预算value;
                        }
                    }
                    // Only the first row can pass false as the second argument, which it does
                    // unless CanMultiSelect is set and its period differs from 设置.预算value. Every
                    // later row passes true.
                    if (first)
                    {
                        first = false;
                        if (Common.Global.CanMultiSelect)
                        {
                            if (dr["period"].ToString() == 设置.预算value)
                                UpdateJjzclWith信息价(dr, false, null, true, null,mt);
                            else
                                UpdateJjzclWith信息价(dr,true, null, false, null, mt);
                        }
                        else
                        {
                            if (dr["period"].ToString() == "设置.预算")
                                UpdateJjzclWith信息价(dr, false, null, true,null,mt);
                            else
                                UpdateJjzclWith信息价(dr, false, null, false,null,mt);
                        }
                        Common.Global.CanMultiSelect = isMultiSelect;
                    }
                    else
                    {
                        if (dr["period"].ToString() == "设置.预算")
                            UpdateJjzclWith信息价(dr, true, null, false, null,mt);
                        else
                            UpdateJjzclWith信息价(dr, true, null, false, null,mt);
                    }
                }

                // An "rg" query that returns no rows clears the information prices instead.
                if (kind == "rg" && sdr.GetQueryResult().Rows.Count == 0)
                {
                    ClearJjzclWith信息价();
                }

                Common.Global.CanMultiSelect = isMultiSelect;
                //分部整理中汇总项的市场价与计算价同步更新
                if (!isF3Community)
                {
                    Centerlizer.执行命令_("计价依据.文本索引.修改费用", new object[] { fxgcs.SortedFxgcs.Map(_ => _.GetMemory) });
                    ZcHelper.ResetFxgcClItemsCount();
                    foreach (Fxgc fx in fxgcs.SortedFxgcs)
                    {
                        fx.XmList.UpDataXmByZcks(null, null);
                        fx.XmList.XmItems.Filter(x => 当前zls.GetXID(x).StartsWith("{tzc")).ForEach(x => fx.XmList.DeleteRow(x));
                        fx.CalcAllSaveFx2(true, false, false);
                        fx.更新工程市场();
                        mt.AddMonitor(fx, 87);
                    }
                }
                else
                    fxgcs.ForEach(_ => _.套计价依据设置地材刷新());

                RefreshZcsBk();
                SetPriceType_(当前子目s[0].Xm);    //本期市场价替换XM类型为定额价
                fxgcs.ForEach(fx => { fx.AddReservedBkidsProcessInf(); });
                

                ZcHelper.SetFxgcJjf4(0);
                // mm2 from the refresh is kept apart and added to the final composite together
                // with _Memento.
                计价依据得到刷新memento(out IMemento mm2,"");
                mem.Memento = mt.doneMemento();
                string name = "套信息价";
                // The mementos are combined under the name "套信息价", and the result must not be
                // null.
                _Memento = Common.Utils.GenComposite(name, _Memento, mem.Memento, mm);
                Common.Error.AssertNotNull(_Memento);
                当前zls.刷新临时综材(fxgcs);
                查找历史缓存创建文本索引(mm, name);
                return Common.Utils.GenComposite(name, _Memento, mm2);
            }

            return Common.Global.DefaultMemento;
        }
    }
}
