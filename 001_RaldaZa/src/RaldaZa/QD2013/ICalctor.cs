using System;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 公式计算器：计算表达式的值，表达式中的变量由调用方按名取值
    /// </summary>
    public interface ICalctor
    {
        /// <summary>
        /// 计算表达式 exp；其中每个变量名交给 getValue 取值
        /// </summary>
        object Parse(string exp, Func<string, double> getValue);
    }
}
