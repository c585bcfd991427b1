/*
 * Declares an ElementCheck subclass tagged with ElementCheckAttribute, whose string argument is
 * the same as the class name.
 */
using System;
using System.Windows.Threading;

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.MoneyControler;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    [ElementCheckAttribute("安全文明施工费不低于控制价")]
    public class 安全文明施工费不低于控制价 : ElementCheck
    {
    }
}
