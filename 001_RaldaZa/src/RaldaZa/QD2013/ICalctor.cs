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

        /// <summary>
        /// 计算通道：计算一个式子前重新初始化（ProjectCalctor.CalcExp）
        /// </summary>
        ICalctorChannel Channel { get; }

        /// <summary>
        /// 式子算完后通知（ProjectCalctor 订阅）
        /// </summary>
        event EventHandler ScriptFunctionCalced;
    }

    /// <summary>
    /// 公式计算器的计算通道
    /// </summary>
    public interface ICalctorChannel
    {
        /// <summary>
        /// 忘掉上一个式子的取值
        /// </summary>
        void ReInitialize();
    }
}
