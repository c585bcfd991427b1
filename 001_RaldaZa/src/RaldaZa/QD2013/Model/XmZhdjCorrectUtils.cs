/*
 * Static helpers that adjust a project's cost figures, which are passed by reference so the
 * caller's variables receive the results. CorrectXmZhdjForReport reads the project's summary data
 * and measures the gap between its zhdj and the caller's zhdj. When correction is switched on
 * globally, it has GlobalCalcDataUtils2 adjust all the cost components together by that gap.
 */
using System;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.Collections;
using QDP.ServiceArchitecture.CheckDataService;
using RaldaZa.Framework.Core.Threads;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工程造价纠正工具类
    /// </summary>
    public class XmZhdjCorrectUtils
    {
        /// <summary>
        /// 修正工程各项造价
        /// 对fb数据生效
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CorrectXmZhdjForDz(
            XmItem xmItem,
            bool isOnlyList,
            ref double zhdj,
            ref double rgf,
            ref double clf,
            ref double clsbf,
            ref double sbf,
            ref double jxf,
            ref double qgf,
            ref double xmfxf,
            ref double lr,
            ref double gf,
            ref double sj,
            ref double zhf)
        {
        }

        /// <summary>
        /// 修正工程各项造价
        /// 对其它数据生效
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CorrectXmZhdjForReport(
            XmItem xmItem, 
            ref double diff,
            ref string oprName,
            ref double zhdj, 
            ref double rgf, 
            ref double clf, 
            ref double clsbf, 
            ref double sbf, 
            ref double jxf, 
            ref double qgf, 
            ref double xmfxf, 
            ref double lr, 
            ref double gf, 
            ref double sj)
        {
            // The summary data of report type Yj is required. Without it, a plain Exception with
            // no message is thrown before any argument changes.
            var va = xmItem.GetQdZhData(QdDataCommon.Date_ReportDataType_Yj, null);
            if (va == null)
            {
                throw new Exception();
            }
            // diff is reset first, so the caller sees 0 whenever correction is switched off.
            diff = 0.0;
            // The data must be a TzData; any other type throws InvalidCastException.
            var xmzhdj = DataConvertUtils.toDouble(((TzData)va).zhdj);
            if (GlobalVariableTry.IsCorrect)
            {
                // The gap is measured between the project's zhdj and the caller's zhdj. Adjustment
                // runs when the gap is positive, when correcting at zero gap is switched on, or in
                // GanZheng mode. A zero gap with neither setting leaves every figure unchanged.
                diff = GlobalCalcDataUtils2.GetXZDJCorrectDiff(xmzhdj, DataConvertUtils.toDouble(zhdj));
                //20150320:03:20支持极度严格的不修正模式
                if (diff > 0
                    || GlobalVariableTry.IsCorrectCostWhenDifZero
                    || GlobalVariableTry.CorrectMode == Const_DataCorrectMode.GanZheng)
                {
                    //进行造价纠正
                    GlobalCalcDataUtils2.CorrectingXzdj(
                        ref zhdj,
                        ref rgf,
                        ref clf,
                        ref clsbf,
                        ref sbf,
                        ref jxf,
                        ref qgf,
                        ref xmfxf,
                        ref lr,
                        ref gf,
                        ref sj,
                        diff);
                }
            }
            // Every path that does not throw returns true, whether or not the figures were
            // adjusted.
            return true;
        }
    }
}
