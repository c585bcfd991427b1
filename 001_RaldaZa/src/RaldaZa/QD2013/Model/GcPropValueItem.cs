using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// One project setting (工程属性) of a unit project as the centralized pricing works with it:
    /// its id, its value, its default, the choice it stands for and the setting it was copied from.
    /// </summary>
    [Serializable]
    public class GcPropValueItem
    {
        public GcPropValueItem()
        {
        }

        public GcPropValueItem(string sid)
        {
            Sid = sid;
        }

        /// <summary>The setting's name.</summary>
        public string Sid { get; set; }

        /// <summary>The setting's numeric id.</summary>
        public int CsId { get; set; }

        public string CsParam { get; set; }

        public string CsType { get; set; }

        public string Value { get; set; }

        public string DefaultValue { get; set; }

        /// <summary>The setting this value was copied from.</summary>
        public GcPropValueItem XmPropItem { get; set; }

        /// <summary>The object the value chooses (a fee table for a fee setting).</summary>
        public object SelectValue { get; set; }

        /// <summary>The bill item a fee-kind setting stands for ("0": none).</summary>
        public string 对应项 { get; set; }

        public override string ToString()
        {
            return Sid + "=" + Value;
        }
    }

    /// <summary>
    /// The project settings of a unit project by name.
    /// </summary>
    [Serializable]
    public class GcPropValues : Dictionary<string, GcPropValueItem>
    {
        /// <summary>
        /// The setting's value, or the default given when it is not set.
        /// </summary>
        public string this[string name, string defaultValue]
        {
            get { return TryGet(name, defaultValue); }
        }

        public string TryGet(string name, string defaultValue)
        {
            GcPropValueItem item;
            return name != null && TryGetValue(name, out item) && item != null && item.Value != null ? item.Value : defaultValue;
        }

        /// <summary>
        /// Sets the setting's value (the setting is made when it is not there).
        /// </summary>
        public void SetValue(string name, string value)
        {
            GcPropValueItem item;
            if (!TryGetValue(name, out item) || item == null)
                this[name] = item = new GcPropValueItem(name);
            item.Value = value;
        }

        /// <summary>
        /// The settings of the names the selection lists.
        /// </summary>
        public IEnumerable<GcPropValueItem> GetQxProp(IEnumerable<string> names)
        {
            return names.Where(ContainsKey).Select(name => this[name]).ToList();
        }
    }
}
