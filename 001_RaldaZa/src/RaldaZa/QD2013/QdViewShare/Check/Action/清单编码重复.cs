/*
 * Declares an ElementCheck subclass whose ElementCheckAttribute carries the class name, with data
 * service and BriviDor.Excel namespaces imported.
 */
using System;
using System.Windows.Threading;

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.MoneyControler;
using RaldaZa.QD2013.XmConfiger;
using RaldaZa.QD2013.BaseService.DataService;


using BriviDor.Excel;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    [ElementCheckAttribute("清单编码重复")]
    public class 清单编码重复 : ElementCheck
    {
    }
}
