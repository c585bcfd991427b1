/*
 * A serializable named value element. MC is the name that lists look items up by, and Value is the
 * stored text. ValueAsFloat and ValueAsBool read that text as a number or a flag without throwing.
 * GcKeyValueCxm holds two flags that say where the value counts when it is used as an other-cost
 * item.
 */
using System;
using System.Globalization;
using System.Linq;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class GcKeyValue : Element
    {
        private string _mc;
        private string _value;
        private string _valueList;

        public virtual string MC
        {
            get { return _mc; }
            set { _mc = value; }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string ValueList
        {
            get { return _valueList; }
            set { _valueList = value; }
        }

        public double ValueAsFloat()
        {
            double ret;
            // The text is parsed with the invariant culture and any number style, so "1,234.5"
            // gives 1234.5. Null, empty or unparsable text gives 0.
            if (double.TryParse(Value, NumberStyles.Any, CultureInfo.InvariantCulture, out ret))
                return ret;
            return 0;
        }

        public bool ValueAsBool()
        {
            if (string.IsNullOrEmpty(Value))
                return false;
            bool ret;
            // bool.TryParse accepts "true" or "false" in any letter case. Otherwise only the exact
            // text "1" counts as true, so "yes" or "2" gives false.
            if (bool.TryParse(Value, out ret))
                return ret;
            return Value == "1";
        }

        public GcKeyValue()
        {
        }

        public GcKeyValue(Object owner)
            : base(owner)
        {
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string Key { get; set; }
        public string itemValue { get; set; }

        /// <summary>
        /// 本参数作为其它费项目（CXM）时的归属：计入建筑工程费、计入清单
        /// </summary>
        public GcKeyValueCxm F_CXM { get; set; } = new GcKeyValueCxm();
    }

    /// <summary>
    /// 其它费项目参数的归属
    /// </summary>
    [Serializable]
    public class GcKeyValueCxm
    {
        /// <summary>
        /// 计入建筑工程费的其它费
        /// </summary>
        public bool CxmIsQTF_JZB { get; set; }

        /// <summary>
        /// 计入清单的其它费
        /// </summary>
        public bool CxmIsQTF_ListBill { get; set; }
    }
}
