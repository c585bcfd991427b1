using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The extension store of an element: its code (BH), its named extension values, and the XML
    /// data of its links (StoreXml).
    /// </summary>
    [Serializable]
    public class ElementXm
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// The element's code.
        /// </summary>
        public string BH { get; set; }

        /// <summary>
        /// The XML data kept with the element (for instance its ZCGX link group); null when none.
        /// </summary>
        public string StoreXml { get; set; }

        /// <summary>
        /// The value stored under name; null when none was stored.
        /// </summary>
        public object ExtPropValue(string name)
        {
            object value;
            return name != null && this.values.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>
        /// Stores value under name, replacing what was there.
        /// </summary>
        public void SetExtPropValue(string name, object value)
        {
            this.values[name] = value;
        }
    }
}
