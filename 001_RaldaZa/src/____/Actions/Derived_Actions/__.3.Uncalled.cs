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
        /// Needs the current FyList and, for an FyTable, its 经审减金额 list before setting Csbl, Jsjg
        /// and JSSSBFB.
        /// </summary>
        void AddActionExtand(FyItem curFyItem, System.Collections.Generic.List<IMemento> mtlist)
        {
            var fyList = curFyItem.GetCurFyList();
            if (fyList == null) return;
            var jsy = (curFyItem as FyTable)?.FindObject<FyList>(fyItem => fyItem.Type == "经审减金额");
            if (jsy == null) return;
            jsy.Csbl = "1";
            jsy.Jsjg = "0";
            fyList.Semv("JSSSBFB", jsy.Id);
        }
    }
}
