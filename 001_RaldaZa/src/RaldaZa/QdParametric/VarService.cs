using System.Collections.Generic;

namespace RaldaZa.QdParametric
{
    /// <summary>
    /// 变量替换器
    /// </summary>
    public class VarService
    {
        private readonly IDictionary<string, string> _globalVars;
        /// <summary>
        /// Local variables start as null and stay so until a caller assigns Vars; the global
        /// dictionary is created once here and never replaced.
        /// </summary>
        private IDictionary<string, string> _vars;

        /// <summary>
        /// 构造函数
        /// </summary>
        public VarService()
        {
            _globalVars = new Dictionary<string, string>();
        }

        /// <summary>
        /// 全局变量字典
        /// </summary>
        public IDictionary<string, string> GlobalVars => _globalVars;

        /// <summary>
        /// 局部变量字典
        /// </summary>
        public IDictionary<string, string> Vars
        {
            get => _vars;
            set => _vars = value;
        }
    }
}
