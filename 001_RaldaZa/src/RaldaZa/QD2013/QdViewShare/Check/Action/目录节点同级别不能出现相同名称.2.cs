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
    [ElementCheckAttribute("目录节点同级别不能出现相同名称")]
    public class 目录节点同级别不能出现相同名称 : ElementCheck
    {
    }
}
