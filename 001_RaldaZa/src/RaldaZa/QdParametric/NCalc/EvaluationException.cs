using System;
using System.Security.Permissions;

namespace RaldaZa.QdParametric.NCalc
{
    /// <summary>
    /// 异常处理
    /// </summary>
    public class EvaluationException : ApplicationException {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public EvaluationException( string message ) : base( message ) {
    }

        /// <summary>
        /// 重载构造函数
        /// </summary>
        public EvaluationException( string message, Exception innerException ) : base( message, innerException ) {
    }
}
}
