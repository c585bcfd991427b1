/*
 * Gives dictionary-style access by field name to an element's properties, so summary code can copy
 * a chosen set of fields from one element to another.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 元素按字段名的值（材料汇总读写的记录）：this[字段名] 读写元素的同名属性
    /// </summary>
    public class ClhzRec
    {
        private readonly Element _element;

        public ClhzRec(Element element)
        {
            _element = element;
        }

        public Element Element
        {
            get { return _element; }
        }

        public object this[string fieldName]
        {
            get { return _element.GetPropertyValue(fieldName); }
            set { _element.SetPropertyValue(fieldName, value); }
        }

        /// <summary>
        /// 从另一记录取回这些字段的值
        /// </summary>
        public void ResumeFromRec(ClhzRec rec, IEnumerable<string> fieldNames)
        {
            // Fields are copied in the order given, and a name listed twice is simply copied
            // again.
            foreach (var fieldName in fieldNames)
                this[fieldName] = rec[fieldName];
        }
    }
}
