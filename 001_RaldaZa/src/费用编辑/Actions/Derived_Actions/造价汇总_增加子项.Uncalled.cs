/*
 * In the current fee item's list, finds the first item whose FYLX is "经审减金额". It sets that item's
 * Csbl to "1" and Jsjg to "0", then stores its Id in the current item's JSSSBFB property. If the
 * list or the item is missing, it returns and changes nothing.
 */
using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using 费用编辑.Forms;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Windows.Forms;

namespace 费用编辑.Actions.Derived_Actions
{
    public partial class 造价汇总_增加子项
    {
        void AddActionExtand(FyItem curFyItem, System.Collections.Generic.List<IMemento> mtlist)
        { 
            var fyList = curFyItem.GetCurFyList();
            if (fyList == null) return;

            var jsy = fyList.FirstOrDefault(fyItem => fyItem.FYLX == "经审减金额");
            if (jsy == null) return;
            jsy.Csbl = "1";
            jsy.Jsjg = "0";
            curFyItem.SetPropValue("JSSSBFB", jsy.Id);
        }
    }
}
