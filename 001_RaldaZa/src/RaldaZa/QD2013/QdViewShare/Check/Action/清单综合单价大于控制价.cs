/*
 * Declares an ElementCheck subclass whose ElementCheckAttribute carries the same name as the
 * class.
 */
using System;
using System.Windows.Threading;

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.MoneyControler;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    [ElementCheckAttribute("清单综合单价大于控制价")]
    public class 清单综合单价大于控制价 : ElementCheck
    {
    }
}
