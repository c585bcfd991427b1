/*
 * Describes one price adjustment rule: the element kinds it targets (EType), the adjustable value
 * it tests (ValueType), and the value limits inherited from ValueLimit. IsMatch combines these
 * checks for a candidate object. Name, Match and the child Rules list are only stored, and IsMatch
 * reads none of them.
 */
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// 调价规则
    /// </summary>
    [Serializable]
    public class AdjustRule : ValueLimit
    {
        ElementMatchType _eType;
        AdjustValueType _vType;
        string _rName;
        string _match;
        /// <summary>
        /// Null until assigned; nothing here creates the list.
        /// </summary>
        List<AdjustRule> _rules;

        public AdjustRule() { }

        /// <summary>
        /// 描述要素的类别
        /// </summary>
        public ElementMatchType EType
        {
            set { _eType = value; }
            get { return _eType; }

        }

        /// <summary>
        /// 要调整的要素的属性类别
        /// </summary>
        public AdjustValueType ValueType
        {
            set { _vType = value; }
            get { return _vType; }
        }

        /// <summary>
        /// 规则的名称
        /// </summary>
        public string Name
        {
            set { _rName = value; }
            get { return _rName; }
        }

        /// <summary>
        /// 匹配的正则表达式
        /// </summary>
        public string Match
        {
            set { _match = value; }
            get { return _match; }
        }

        /// <summary>
        /// 子规则迭代
        /// </summary>
        public List<AdjustRule> Rules
        {
            set { _rules = value; }
            get { return _rules; }
        }

        /// <summary>
        /// 判断某一对象是否匹配本规则
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool IsMatch(object obj)
        {
            ICanAdjustElement adjustElement = obj as ICanAdjustElement;
            // Objects not implementing ICanAdjustElement, null included, fail at once, as do
            // elements that do not offer ValueType.
            if (adjustElement != null && adjustElement.HasRightAdjustValueType(ValueType))
            {
                // The element kind is checked first; because && short-circuits, the value is read
                // and passed to IsMatchType only for an element of the right kind.
                return (adjustElement.IsMathType(EType) && IsMatchType<AdjustRule>(adjustElement.GetValue(ValueType)));
            }
            return false;
        }       
    }
}
