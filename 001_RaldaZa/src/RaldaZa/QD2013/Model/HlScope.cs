using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// One fee amount of a resource line, under its fee code.
    /// </summary>
    [Serializable]
    public class HlScopeValue
    {
        public string Key { get; set; }
        public double Value { get; set; }
    }

    /// <summary>
    /// Fee amounts of a resource line by fee code; Set adds or replaces one.
    /// </summary>
    [Serializable]
    public class HlScope : Dictionary<string, double>
    {
        public HlScope()
        {
        }

        protected HlScope(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public void Set(string key, double value)
        {
            this[key] = value;
        }
    }

    /// <summary>
    /// One price correction of a resource line: code, amount, price, correction and kind.
    /// </summary>
    [Serializable]
    public class HlHsModify
    {
        public string Ybh { get; set; }
        public double Je { get; set; }
        public double Hj { get; set; }
        public double Modify { get; set; }
        public OpDDx Op { get; set; }
    }

    /// <summary>
    /// The values a resource line submits, by key; a key that names a property of the line
    /// stands for that property.
    /// </summary>
    public class HlItemAttrs
    {
        readonly RaldaZa.Framework.Core.QObject _owner;
        readonly Dictionary<string, HlItemAttr> _attrs = new Dictionary<string, HlItemAttr>();

        public HlItemAttrs(RaldaZa.Framework.Core.QObject owner)
        {
            _owner = owner;
        }

        public HlItemAttr Submit(string key)
        {
            HlItemAttr attr;
            if (!_attrs.TryGetValue(key, out attr))
            {
                attr = new HlItemAttr(_owner, key);
                _attrs.Add(key, attr);
            }
            return attr;
        }
    }

    /// <summary>
    /// One submitted value; reads "" while unset.
    /// </summary>
    public class HlItemAttr
    {
        readonly RaldaZa.Framework.Core.QObject _owner;
        readonly string _key;
        object _value;

        public HlItemAttr(RaldaZa.Framework.Core.QObject owner, string key)
        {
            _owner = owner;
            _key = key;
        }

        public object Value
        {
            get
            {
                object value = _value;
                if (_owner.HasProperty(_key))
                {
                    _owner.GetPropertyValue(_key, ref value);
                }
                return value ?? string.Empty;
            }
            set
            {
                if (_owner.HasProperty(_key))
                {
                    _owner.SetPropertyValue(_key, value);
                }
                else
                {
                    _value = value;
                }
            }
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
