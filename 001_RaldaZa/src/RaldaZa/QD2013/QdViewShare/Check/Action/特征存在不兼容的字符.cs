/*
 * Declares an ElementCheck subclass whose ElementCheckAttribute carries the class name, with the
 * 需求03, QDCommon, XmConfiger and data service namespaces imported.
 */
using System;
using System.Windows.Threading;

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.MoneyControler;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.XmConfiger;
using RaldaZa.QD2013.BaseService.DataService;

using RaldaZa.QD2013.QdViewShare.需求03;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    [ElementCheckAttribute("特征存在不兼容的字符")]
    public class 特征存在不兼容的字符 : ElementCheck
    {
    }
}
