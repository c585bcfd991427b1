/*
 * Declares an ElementCheck subclass whose attribute name ends in 15%, while the class name spells
 * it 百分之15.
 */
using System;
using System.Windows.Threading;

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.MoneyControler;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    [ElementCheckAttribute("清单综合单价小于控制价15%")]
    public class 清单综合单价小于控制价百分之15 : ElementCheck
    {
    }
}
