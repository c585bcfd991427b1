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
    [ElementCheckAttribute("工程单位节点存在属性为空")]
    public class 工程单位节点存在属性为空 : ElementCheck
    {
    }
}
