using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 标准内容
    /// </summary>
    public class BzItem
    {
        /// <summary>
        /// 名称
        /// </summary>
        private string _Mc;
        /// <summary>
        /// 默认值
        /// </summary>
        private string _Value;
        /// <summary>
        /// 组
        /// </summary>
        private string _Group;
        /// <summary>
        /// 表达式
        /// </summary>
        private string _Expression;

        /// <summary>
        /// 初始化标准内容
        /// </summary>
        public BzItem(XElement element)
        {
            // The item's values are the element's attributes of the same names.
            _Mc = (string)element.Attribute("Mc");
            _Value = (string)element.Attribute("Value");
            _Group = (string)element.Attribute("Group");
            _Expression = (string)element.Attribute("Expression");
        }
        public string Mc
        {
            get { return _Mc; }
            set { _Mc = value; }
        }

        /// <summary>
        /// 默认值
        /// </summary>
        public string Value
        {
            // The default value is held as text and is not converted here.
            get { return _Value; }
            set { _Value = value; }
        }
        /// <summary>
        /// 组
        /// </summary>
        public string Group
        {
            get { return _Group; }
            set { _Group = value; }
        }
        /// <summary>
        /// 表达式
        /// </summary>
        public string Expression
        {
            get { return _Expression; }
            set { _Expression = value; }
        }
        /// <summary>
        /// 匹配表达式
        /// </summary>
        public bool IsMatch(IEnumerable<GcKeyValue> gcKeyValues, bool defalut = true)
        {
            // A null or blank expression yields the defalut argument unchanged; both early returns
            // serve only that case.
            if (!defalut && string.IsNullOrWhiteSpace(Expression))
                return false;

            if (string.IsNullOrWhiteSpace(Expression))
                return defalut;

            var expression = Expression;
            foreach (var kv in gcKeyValues)
            {
                // Keys are replaced in the order gcKeyValues yields them and the result is kept
                // in a local copy, so a later key can also match text inserted by an earlier
                // value.
                if (expression.Contains(kv.Key))
                    expression = expression.Replace(kv.Key, kv.Value);
            }

            return false;

        }

        /// <summary>
        /// The fee file (费用表) the standard item belongs to.
        /// </summary>
        public string BZFile { get; set; }

        /// <summary>
        /// The item's place: its fee file and name (file\\name).
        /// </summary>
        public string PathName
        {
            get { return BZFile + "\\" + Mc; }
        }
    }
}
