using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using 费用编辑.Forms;
using RaldaZa.UIControl;
using DevExpress.Utils;
using System;
using System.Linq;
using System.Windows.Forms;

namespace 费用编辑.Actions.Derived_Actions
{
    public partial class 增加
    {
        /// <summary>
        /// Needs the current FyList and, in it, the 经审减金额 fee before setting Csbl, Jsjg
        /// and JSSSBFB.
        /// </summary>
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
