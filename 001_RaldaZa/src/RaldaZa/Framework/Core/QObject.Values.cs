using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// QObject as a set of named values: a value is the readable and writable property of that name
    /// of the wrapped object (InnerObject, the owner given at construction), else a value stored on
    /// this QObject under that name.
    /// </summary>
    public partial class QObject
    {
        [NonSerialized]
        private Dictionary<string, object> _values;

        public object InnerObject
        {
            get { return GetOwner(); }
        }

        /// <summary>
        /// The names of the values: the wrapped object's readable and writable properties, then the
        /// names stored on this QObject.
        /// </summary>
        public IEnumerable<string> Keys
        {
            get
            {
                var inner = InnerObject;
                var names = inner == null ? new List<string>()
                    : inner.GetType().GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0).Select(p => p.Name).ToList();
                if (_values != null)
                    names.AddRange(_values.Keys.Where(k => !names.Contains(k)));
                return names;
            }
        }

        public object this[string key]
        {
            get
            {
                var inner = InnerObject;
                var property = inner == null ? null : inner.GetType().GetProperty(key);
                if (property != null && property.CanRead && property.GetIndexParameters().Length == 0)
                    return property.GetValue(inner, null);
                object value;
                return _values != null && _values.TryGetValue(key, out value) ? value : null;
            }
            set
            {
                var inner = InnerObject;
                var property = inner == null ? null : inner.GetType().GetProperty(key);
                if (property != null && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    property.SetValue(inner, value, null);
                    return;
                }
                if (_values == null)
                    _values = new Dictionary<string, object>();
                _values[key] = value;
            }
        }

        /// <summary> The three summary rates of the wrapped consumption (安设、施工草图、控制价比例); 0 when unset. </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double KzjSl
        {
            get { return Convert.ToDouble(this["KzjSl"] ?? 0.0); }
            set { this["KzjSl"] = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public double SqSl
        {
            get { return Convert.ToDouble(this["SqSl"] ?? 0.0); }
            set { this["SqSl"] = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public double AsSl
        {
            get { return Convert.ToDouble(this["AsSl"] ?? 0.0); }
            set { this["AsSl"] = value; }
        }

        /// <summary> The adjusted copy kept by FlSpare. </summary>
        [System.Xml.Serialization.XmlIgnore]
        public QObject Spare { get; private set; }

        /// <summary>
        /// Keeps the adjusted copy (its rates after the split of main and auxiliary materials) as
        /// this object's spare.
        /// </summary>
        public void FlSpare(QObject adjusted)
        {
            this.Spare = adjusted;
        }
    }
}
