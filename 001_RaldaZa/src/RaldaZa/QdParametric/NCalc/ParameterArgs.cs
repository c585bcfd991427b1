/*
 * Event data for a parameter lookup: a handler such as the one in VarService.Holds fills Result
 * with the variable's value. HasResult is a plain flag with no checks.
 */
using System;

namespace RaldaZa.QdParametric.NCalc
{
    /// <summary>
    /// 请求参数
    /// </summary>
    public class ParameterArgs : EventArgs {
        private object _result;
        private bool _hasResult;

        /// <summary>
        /// 获取或设置该参数的表达式型
        /// </summary>
        public object Result {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// 获取或设置一个值,表示该值是否从参数事件获得
        /// </summary>
        public bool HasResult {
            get { return _hasResult; }
            set { _hasResult = value; }
        }
    }
}
