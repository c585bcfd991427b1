/*
 * Event data for a custom function call: a handler reads Parameters, writes back Result and sets
 * HasResult to mark that it supplied a value. All three are plain fields with no checks, so null
 * or unset values pass through.
 */
using System;

namespace RaldaZa.QdParametric.NCalc
{
    /// <summary>
    ///为自定义的Function类提供参数
    /// </summary>
    public class FunctionArgs : EventArgs {
        private object _result;
        private bool _hasResult;
        private Expression[] _parameters;

        /// <summary>
        ///获取或设置表达式内指定的函数结果
        /// </summary>
        public object Result {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// 获取或设置一个值,表示该值是否从函数事件获得计算结果
        /// </summary>
        public bool HasResult {
            get { return _hasResult; }
            set { _hasResult = value; }
        }

        /// <summary>
        /// 获取函数的参数表达式
        /// </summary>
        public Expression[] Parameters {
            get { return _parameters; }
            set { _parameters = value; }
        }

        /// <summary>
        /// 计算函数的参数表达式,并返回一个值的参数列表的元素
        /// </summary>
        public object[] EvaluateParameters() {
            // Gives back null, not an array, so callers must not index the result.
            return null;
        }
    }
}
