/*
 * Computes the fee lines of a summary table (DalrenorGsHzInfo). Each automatic item's base is the
 * Calc of every item sorted before it, and its value is that base times its rate percentage.
 * CalcFyCx stores the table, the item list and two variable processors in fields and runs the
 * pass. Then, by the table's ZdFyType, it asks the rule's ZdCalcProcessor to recalculate the
 * table's system fees (1) or parameter fees (2) by its No. Name lookups search the list items
 * first and then the list's Gs items.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.PrjCalc
{
    public class GsFyCxCalctor : IFyCxCalctor
    {
        private VariableProc _varProc;
        private VariableProc _varProcEx;
        private DalrenorGsFyList _fyList;
        private FyItem _curFy;

        /// <summary>
        /// 计算中的费用项
        /// </summary>
        private readonly Stack<FyItem> _calcingItems;
        /// <summary>
        /// Codes that are popped and recomputed at the start of each pass, before the regular loop.
        /// </summary>
        private readonly Stack<string> _updateItems;


        private readonly PrjectRule _prjectRule;


        public GsFyCxCalctor(PrjectRule ARule)
        {
            _prjectRule = ARule;
            _calcingItems = new Stack<FyItem>();
            _updateItems = new Stack<string>();
        }

        private DalrenorGsHzInfo CurFyTable { get; set; }

        /// <summary>
        /// 是否忽略四舍五入
        /// </summary>
        public bool IgnoreRound { get; set; }

        //是否取得暂列合计
        private bool IsQtf;

        public void CalcFyCx(DalrenorGsHzInfo fyTable, VariableProc aVarProc, VariableProc aVarProcEx, bool isQtf)
        {
            IsQtf = isQtf;
            // A null table skips both the pass and the recalculation. ZdFyType 0, or any value
            // other than 1 and 2, triggers no recalculation.
            if (fyTable != null)
            {
                DoCalcFyCx(fyTable, aVarProc, aVarProcEx);
                switch (fyTable.ZdFyType)
                {
                    case 0:
                        break;
                    case 1:
                        _prjectRule.ZdCalcProcessor.ReCalcSysZdFeiyong(fyTable.No);
                        break;
                    case 2:
                        _prjectRule.ZdCalcProcessor.ReCalcParamZdFeiyong(fyTable.No);
                        break;
                }
            }
        }

        protected void DoCalcFyCx(DalrenorGsHzInfo fyTable, VariableProc aVarProc, VariableProc aVarProcEx)
        {
                      
            _varProc = aVarProc;
            _varProcEx = aVarProcEx;
            _fyList = fyTable.FyItems;
            CurFyTable = fyTable;
            DoCalcFyList(_fyList);
        }

        private void DoCalcFyList(IEnumerable<DalrenorGsFyItem> fyList)
        {
            // Queued codes are drained most recent first; a code with no matching item is dropped.
            while (_updateItems.Count > 0)
            {
                var code = _updateItems.Pop();
                var item = _fyList.Find(code) as DalrenorGsFyItem;
                if (item != null)
                {
                    item.YS = CurFyTable.FyGSType == 0;
                    DoCalcFyItem(item);
                }
            }

            foreach (var item in fyList)
            {
                // Every item gets YS from whether FyGSType is 0; only SelfFlag 6 items are
                // recomputed, in list order.
                item.YS = CurFyTable.FyGSType == 0; 
                if (item.SelfFlag == 6)//自动计算
                    DoCalcFyItem(item);
            }
        }

        /// <summary>
        /// Finds the first QTXMZJ item, or with IsQtf also a CSXMZJ item, whichever comes first in
        /// the list. Reports whether its Gslx 0 expression contains jss followed by "+"; for
        /// example, jss ZLJE matches ZLJE+JRG but not JRG+ZLJE.
        /// </summary>
        bool HasUpdateFyItemByJss(string jss)
        {
            FyItem item = null;
            foreach (var t in _fyList)
            {
                if (IsQtf)
                {
                    if (t.Name == "CSXMZJ")
                    {
                        item = t;
                        break;
                    }
                }
                if (t.Name == "QTXMZJ")
                {
                    item = t;
                    break;
                }
            }

            if (item == null)
            {
                return false;
            }

            switch (item.Gslx)
            {
                case 0:
                    if (item.Gssz.ToSafeString().Contains(jss + "+"))
                    {
                        return true;
                    }
                    break;
                default:
                    break;

            }
            return false;
            
        }

        private void DoCalcFyItem(FyItem fyItem)
        {
            _curFy = fyItem;
            _fyList.CurrItem = fyItem;

            var infos = new List<FyItem>();
            foreach (var t in _fyList)
            {
                // The test is strict <, so an item's own value never enters its base.
                if (t.SortIndex < fyItem.SortIndex)
                    infos.Add(t);
            }
            fyItem.Jsjs = _fyList.Calc(infos);
            int ls = fyItem.Flsz;
            // Flsz is 0 only during the Value assignment and is restored afterwards. Example: Jsjs
            // 10000 and Fx 3 give a value of 300.
            fyItem.Flsz = 0;
            fyItem.Value = fyItem.Jsjs * fyItem.Fx / 100;
            fyItem.Flsz = ls;
        }

        private object EvaluateHandler(string name)
        {
            double retd;
            switch (name)
            {
                default:
                    retd = GetVarValue(name);
                    break;
            }
            return retd;
        }
  
        private double GetVarValue(string varname)
        {
            double retd;
            if (FindInFyLists(_fyList, varname, out retd)) return retd;
            return Convert.ToDouble(FyHlParser.Eval(CurFyTable, varname).Value);
        }

        private bool GetVarValue(string varname,ref double v)
        {
            // Looks the name up in the main processor (or the extra one below), scoped by the
            // table's MarkCode; returns true when found and sets v by reference.
            return _varProc.FindPropertyValueByVarname(varname, ref v, CurFyTable.MarkCode);
        }

        private bool GetVarValueEx(string varname, ref double v)
        {
            return _varProcEx.FindPropertyValueByVarname(varname, ref v, CurFyTable.MarkCode);
        }

        private bool FindInFyLists(IEnumerable<DalrenorGsFyItem> aItems, string name, out double value)
        {
            IEnumerable<DalrenorGsFyItem> fyList;
            fyList = aItems;

            foreach (var item in fyList)
            {
                if (item.Name == name)
                {
                    {
                        value = item.Value ?? 0;
                        return true;
                    }
                }
            }

            // Names that are not list items are tried as Gs items, with the table's AllowDown
            // passed on. If that also fails the result is 0 and false, and GetVarValue evaluates
            // the name on the table.
            var gsItem = _fyList.GetGsItem(name, CurFyTable.AllowDown);
            if (gsItem != null)
            {
                value = gsItem.Value ?? 0;
                return true;
            }
            value = 0;
            return false;
        }
    }


}
