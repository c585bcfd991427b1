/*
 * Data holders for check results. CheckResult groups three string-keyed dictionaries, each holding
 * lists of entries. Each entry pairs a result text with the object checked: an XmItem, a ClItem or
 * a general Element. Nothing here fills or validates them.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Check
{
    /// <summary>
    /// All three dictionaries are auto-properties that start null, so a caller must assign each one
    /// before adding to it.
    /// </summary>
    public class CheckResult
    {
        /// <summary>
        /// 清单验证结果
        /// </summary>
        public Dictionary<string, List<CheckQdResult>> QdResult
        { get; set; }

        /// <summary>
        /// 材料验证结果
        /// </summary>
        public Dictionary<string, List<CheckClResult>> ClResult
        { get; set; }

        /// <summary>
        /// 其他验证结果
        /// </summary>
        public Dictionary<string, List<CheckQtResult>> QtResult
        { get; set; }
    }

    /// <summary>
    /// Each result type pairs a message with the object it refers to; neither property is checked
    /// for null.
    /// </summary>
    public class CheckQdResult
    {
        /// <summary>
        /// 验证结果
        /// </summary>
        public string Result
        {
            get;
            set;
        }

        /// <summary>
        /// 对象
        /// </summary>
        public XmItem Xm
        {
            get;
            set;
        }
    }

    public class CheckClResult
    {
        /// <summary>
        /// 验证结果
        /// </summary>
        public string Result
        {
            get;
            set;
        }

        /// <summary>
        /// 对象
        /// </summary>
        public ClItem Cl
        {
            get;
            set;
        }
    }


    public class CheckQtResult
    {
        /// <summary>
        /// 验证结果
        /// </summary>
        public string Result
        {
            get;
            set;
        }

        /// <summary>
        /// 元素
        /// </summary>
        public Element Qt
        {
            get;
            set;
        }
    }
}
