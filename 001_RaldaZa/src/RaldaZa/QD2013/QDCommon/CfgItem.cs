/*
 * Wraps one configuration item stored as an XElement and exposes its attributes as properties;
 * only Name and Value write back to the element. Group and DefValue read their attribute on first
 * access and cache the result in a field. The region number fromKind, which defaults to QDApp.ALL,
 * shapes three results: Visible and Enable are always true for ALL, and GetDefaultNewValue uses it
 * to choose one segment of the defaultnew attribute. Name, Value, Group and DefValue allow for a
 * null element, but the other attribute readers call into the element directly.
 */
using System;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public class CfgItem
    {
        //使用 XElement 保存应从 xml 中得到的部分内容信息
        private XElement element;
        //指定内容项属于哪一组，如果不指定，则从组属性得到
        private string itemGroup;
        //指定是否默认值，如果不指定，则从默认属性得到
        private string defValue;
        //指定配置文件项的类型
        private CfgType cfgType;
        //指定属于哪一片区的设置，默认是全部
        private int fromKind = (int)QDApp.ALL;

        /// <summary>
        /// Starts with an empty element named CFG_ITEM. cfgType keeps the enum's default value
        /// here, unlike the other constructor, which sets ValueOnly.
        /// </summary>
        public CfgItem()
        {
            element = new XElement(Constant.CFG_ITEM);
        }

        public CfgItem(XElement element)
        {
            // A null element is accepted. Name, Value, Group and DefValue then return null, while
            // HasDefNewValue, the caption, items, type and note readers, Visible and Enable throw
            // NullReferenceException.
            this.element = element;
            itemGroup = string.Empty;
            defValue = null;
            cfgType = CfgType.ValueOnly;
        }

        public XElement Element
        {
            get { return element; }
            set { element = value; }
        }

        public string Name
        {
            // Attribute returns null when the name attribute is missing, so reading .Value then
            // throws.
            get { return element == null ? null : element.Attribute(Constant.CFG_ATTR_NAME).Value; }
            set
            {
                if (element != null)
                {
                    // SetAttributeValue with a null value removes the attribute instead of storing
                    // an empty one.
                    element.SetAttributeValue(Constant.CFG_ATTR_NAME, value);
                }
            }
        }

        public string Value
        {
            get { return element == null ? null : element.Attribute(Constant.CFG_ATTR_VALUE).Value; }
            set
            {
                if (element != null)
                {
                    element.SetAttributeValue(Constant.CFG_ATTR_VALUE, value);
                }
            }
        }

        /// <summary>
        /// 指定配置文件项的类型
        /// </summary>
        public CfgType CfgType
        {
            get { return cfgType; }
            set { cfgType = value; }
        }

        /// <summary>
        /// 指定属于哪一片区的设置，默认是全部
        /// </summary>
        public int FromKind
        {
            get { return fromKind; }
            set { fromKind = value; }
        }

        public string Group
        {
            get
            {
                // The check uses IsNullOrWhiteSpace, so a group attribute that is empty or blank
                // is read again on every call. The string.Empty set by the constructor forces the
                // first read.
                if (string.IsNullOrWhiteSpace(itemGroup))
                {
                    itemGroup = element == null ? null : element.Attribute(Constant.CFG_ATTR_GROUP).Value;
                }
                return itemGroup;
            }
        }

        public bool GroupVisible
        {
            get
            {
                var grp = element == null ? null : element.Parent;
                // Looks at the parent group element, not the item, and requires exactly "True";
                // the case-sensitive Equals rejects "true" here, unlike Visible.
                return grp != null && grp.HasAttributes && grp.Attribute(Constant.CFG_ATTR_VISIBLE) != null && string.Equals(grp.Attribute(Constant.CFG_ATTR_VISIBLE).Value, bool.TrueString);
            }
        }

        public string DefValue
        {
            get
            {
                // The check is for null only, so an empty default attribute is cached after the
                // first read. A missing default attribute throws when .Value is read.
                if (defValue == null)
                {
                    defValue = element == null ? null : element.Attribute(Constant.CFG_ATTR_DEFAULT).Value;
                }
                return defValue;
            }
        }

        public string GetDefaultNewValue()
        {
            string ret = null;

            if (HasDefNewValue)
            {
                // Example: a DefNewValue of three segments with fromKind 2 gives index 1, the
                // second segment. fromKind 5 fails items.Length > 4 and falls back to index 0. A
                // fromKind of zero or below also uses index 0.
                string[] items = DefNewValue.Split(Constant.RELATION_MForNToNorM_CHAR);
                int index = 0;
                if (this.fromKind > 0 && items.Length > fromKind - 1)
                {
                    index = this.fromKind - 1;
                }
                ret = items[index];
            }            

            return ret;
        }

        public bool HasDefNewValue
        {
            get
            {
                // DefNewValue and GetDefaultNewValue check this first, so they return null instead
                // of reading a missing attribute.
                return element.Attribute(Constant.CFG_ATTR_DEFAULTNEW) != null;
            }
        }

        public string DefNewValue
        {
            get
            {
                string ret = null;
                if (HasDefNewValue)
                {
                    ret = element.Attribute(Constant.CFG_ATTR_DEFAULTNEW).Value;
                }
                return ret;
            }
        }

        public string DispCaption
        {
            get
            {
                string ret = null;

                // Reads the same caption attribute as Caption, so the two properties always agree.
                XAttribute ttributeCaption = element.Attribute(Constant.CFG_ATTR_CAPTION);
                ret = ttributeCaption == null ? null : ttributeCaption.Value;

                return ret;
            }
        }

        public string Caption
        {
            get
            {
                string ret = null;

                XAttribute ttributeCaption = element.Attribute(Constant.CFG_ATTR_CAPTION);
                ret = ttributeCaption == null ? null : ttributeCaption.Value;

                return ret;
            }
        }

        public string Items
        {
            get
            {
                string ret = null;

                var ttributeItems = element.Attribute(Constant.CFG_ATTR_ITEMS);
                ret = ttributeItems == null ? null : ttributeItems.Value;

                return ret;
            }
        }

        public string Type
        {
            get
            {
                string ret = null;

                var ttributeType = element.Attribute(Constant.CFG_ATTR_TYPE);
                ret = ttributeType == null ? null : ttributeType.Value;

                return ret;
            }
        }

        public string Note
        {
            get
            {
                string ret = null;

                XAttribute ttributeNote = element.Attribute(Constant.CFG_ATTR_NOTE);
                ret = ttributeNote == null ? null : ttributeNote.Value;

                return ret;
            }
        }

        public bool Visible
        {
            get
            {
                // True when the element has no attributes, has no visible attribute, fromKind is
                // ALL, or the attribute is "true" in any case. For the JS region only, it is also
                // true when the attribute text equals fromKind written as a decimal number.
                return !element.HasAttributes || element.Attribute(Constant.CFG_ATTR_VISIBLE) == null || ((int)QDApp.ALL == this.fromKind) || string.Equals(element.Attribute(Constant.CFG_ATTR_VISIBLE).Value, bool.TrueString, StringComparison.OrdinalIgnoreCase) || (((int)QDApp.JS == this.fromKind) && element.Attribute(Constant.CFG_ATTR_VISIBLE).Value.Equals((this.fromKind).ToString()));
            }
        }

        public bool Enable
        {
            get
            {
                // Uses the same rules as Visible with the enable attribute, except that for JS the
                // attribute must equal fromKind plus two. As a result, one region is marked by
                // different numbers in the visible and enable attributes.
                return !element.HasAttributes || element.Attribute(Constant.CFG_ATTR_ENABLE) == null || ((int)QDApp.ALL == this.fromKind) || string.Equals(element.Attribute(Constant.CFG_ATTR_ENABLE).Value, bool.TrueString, StringComparison.OrdinalIgnoreCase) || (((int)QDApp.JS == this.fromKind) && element.Attribute(Constant.CFG_ATTR_ENABLE).Value.Equals((this.fromKind + 2).ToString()));
            }
        }

        public bool IsDefault
        {
            // False for a null or empty DefValue; otherwise true when it starts with CFG_DEFAULT.
            get { return !string.IsNullOrEmpty(DefValue) && DefValue.StartsWith(Constant.CFG_DEFAULT); }
        }

        public bool IsFromConfigFile
        {
            // Not a strict opposite of IsDefault: there is no empty guard, so an empty DefValue
            // gives true here and false there, and a null DefValue throws.
            get { return !DefValue.StartsWith(Constant.CFG_DEFAULT); }
        }
    }
}
