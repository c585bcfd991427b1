using System.Collections.Generic;
using System.Xml.Linq;
namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 表达式转换
    /// </summary>
    public class ExpTranfHelper : XmlConfigHelper<ExpTranfHelper.ExpItem>
    {
        /// <summary>
        /// Creates the helper without reading a file; the path overload hands loading to the base
        /// class.
        /// </summary>
        public ExpTranfHelper() { }

        /// <summary>
        /// 表达式转换
        /// </summary>
        /// <param name="path"></param>
        public ExpTranfHelper(string path) : base(path) { }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="element"></param>
        public override void Load(XElement element) { }

        /// <summary>
        /// 表达式转换项
        /// </summary>
        public class ExpItem
        {
            //: 表达式
            internal string Exp { get; set; }
            internal string CxExp { get; set; }
            //: 软件标识
            internal string SoftIdent { get; set; }
        }
        /// <summary>
        /// Keyed by variable name; the default Dictionary comparer is case-sensitive, and adding a
        /// duplicate key throws.
        /// </summary>
        Dictionary<string, ExpItem> _cacheVarNameItems;
        /// <summary>
        /// 获取新的计算公式
        /// </summary>
        /// <param name="jss"></param>
        /// <param name="ident"></param>
        /// <param name="defJss"></param>
        /// <returns></returns>
        public string GetNewJss(string jss, string ident, string defJss)
        {
            // The caller's defJss is what comes back, so it must already be a usable formula.
            return defJss;
        }
    }
}
