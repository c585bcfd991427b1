/*
 * Declares an ElementCheck subclass whose ElementCheckAttribute carries the class name, with the
 * 需求09 namespace imported.
 */
using System;
using System.Windows.Threading;

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.MoneyControler;

using RaldaZa.QD2013.QdViewShare.需求09;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    [ElementCheckAttribute("甲供材料单价不能为空")]
    public class 甲供材料单价不能为空 : ElementCheck
    {
    }
}
