using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// The values a unit-price conversion gives an item, by name (人工费/机械费 coefficients and additions, the
    /// adjusting ration, a typed price, the ration taken from a bill): SetPropValue keeps a value under its name; an
    /// item's (XmItem) 人工费 and 机械费 coefficients are its Deds_2 and Deds_3.
    /// </summary>
    public class PropertyMath
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public string XmrgfPropName { get { return "Xmrgf"; } }
        public string XmjxfPropName { get { return "Xmjxf"; } }
        public string XmrgPlusPropName { get { return "XmrgPlus"; } }
        public string XmjxPlusPropName { get { return "XmjxPlus"; } }
        public string XmdexPropName { get { return "Xmdex"; } }
        public string XmxgdedjPropName { get { return "Xmxgdedj"; } }
        public string OtherFeesRGJXFCSPropName { get { return "OtherFeesRGJXFCS"; } }
        public string XmdetailRationNameByZjPropName { get { return "XmdetailRationNameByZj"; } }
        public string XmdetailRationRelationGuidByZjPropName { get { return "XmdetailRationRelationGuidByZj"; } }
        public string XmdetailDeKwsByZjPropName { get { return "XmdetailDeKwsByZj"; } }

        public object XmrgfPropValue { get { return GetPropValue(XmrgfPropName); } }
        public object XmjxfPropValue { get { return GetPropValue(XmjxfPropName); } }
        public object XmdexPropValue { get { return GetPropValue(XmdexPropName); } }

        /// <summary>
        /// The value under the name (null when none was set).
        /// </summary>
        public object GetPropValue(string name)
        {
            object value;
            return _values.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>
        /// Keeps the value under the name; an item's coefficients take theirs (notify: the item is told of the change).
        /// </summary>
        public void SetPropValue(object item, string name, object value, bool notify = true)
        {
            _values[name] = value;
            XmItem xm = item as XmItem;
            if (xm == null || value == null)
                return;
            if (name == XmrgfPropName)
                xm.Deds_2 = Convert.ToDouble(value);
            else if (name == XmjxfPropName)
                xm.Deds_3 = Convert.ToDouble(value);
            else
                return;
            if (notify)
                xm.NotifyPropertyChanged(name);
        }
    }
}
