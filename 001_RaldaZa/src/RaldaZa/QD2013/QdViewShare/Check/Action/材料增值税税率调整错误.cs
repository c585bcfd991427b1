/*
 * Declares an ElementCheck subclass whose ElementCheckAttribute carries the class name, with the
 * 需求04 and QDCommon namespaces imported.
 */
using System;
using System.Windows.Threading;

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.MoneyControler;
using RaldaZa.QD2013.QDCommon;

using RaldaZa.QD2013.QdViewShare.需求04;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    [ElementCheckAttribute("材料增值税税率调整错误")]
    public class 材料增值税税率调整错误 : ElementCheck
    {
    }
}
