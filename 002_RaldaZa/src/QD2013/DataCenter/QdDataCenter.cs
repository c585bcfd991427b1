/*
 * An abstract class with a private static BaseLibs list and an internal static self slot that
 * starts null. The list is created once and shared across the whole process.
 */
using RaldaZa.QD2013.DataCenter.EventArgsManager;
using RaldaZa.QD2013.DataCenter.Export;
using RaldaZa.QD2013.DataCenter.FX;
using RaldaZa.QD2013.DataCenter.JJ;
using RaldaZa.QD2013.DataCenter.QTXMCL;
using RaldaZa.QD2013.DataCenter.XhlData;
using System.Collections.Generic;

namespace RaldaZa.QD2013.DataCenter
{
    public abstract class QdDataCenter
    {
        //--清单子目数据  列项汇总  打印数据  费用汇总表所使用的模板名称
        private static List<BaseLibrary> BaseLibs = new List<BaseLibrary>();

        internal static QdDataCenter _Instance = null;
    }
}
