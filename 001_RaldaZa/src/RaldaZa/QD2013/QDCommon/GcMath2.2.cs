using RaldaZa.Framework;
using RaldaZa.Framework.Common.CustormException;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.QDCommon.CalcMethods;
using RaldaZa.QD2013.QDRpt.ExprParser.CalcMethods;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 工程公式计算方法类。
    /// 仅支持实数计算
    /// </summary>
    public abstract class GcMath2
    {
    }
}
