/*
 * Declares an ElementCheck subclass tagged with ElementCheckAttribute, whose string argument
 * repeats the class name exactly.
 */
using System;
using System.Windows.Threading;

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.MoneyControler;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    [ElementCheckAttribute("安全文明施工费低于建筑面积对应的最低值")]
    public class 安全文明施工费低于建筑面积对应的最低值 : ElementCheck
    {
    }
}
