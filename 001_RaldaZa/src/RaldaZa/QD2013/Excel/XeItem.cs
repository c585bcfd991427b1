/*
 * Gives XML-backed items a common base whose virtual LoadElement fills an item from an XElement.
 * FaItem and IdentItem each take an element in their own constructor and call LoadElement there.
 * Their constructors chain implicitly to the parameterless XeItem(), not to XeItem(XElement), so
 * LoadElement runs once per object, from the derived constructor.
 */
using System.Xml.Linq;
using RaldaZa.QD2013.Excel.Core;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Excel
{
    public class XeItem
    {
        public XeItem()
        {
        }
        public XeItem(XElement element)
        {
            // This is a virtual call from a constructor: for a subclass built through this
            // overload, its override runs before the subclass constructor body.
            this.LoadElement(element);
        }
        public virtual void LoadElement(XElement element)
        {
        }
    }
    public class FaItem : XeItem
    {
        private List<FieldItem> _fields;
        private string _caption;
        private string _desc;
        private string _type;
        private string _match;
        public string Caption
        {
            get
            {
                return this._caption;
            }
            set
            {
                this._caption = value;
            }
        }
        public string Desc
        {
            get
            {
                return this._desc;
            }
            set
            {
                this._desc = value;
            }
        }
        public string Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
        public string Match
        {
            get
            {
                return this._match;
            }
            set
            {
                this._match = value;
            }
        }
        /// <summary>
        /// Getter only: callers can edit the list but cannot replace it.
        /// </summary>
        public List<FieldItem> Fields
        {
            get
            {
                return this._fields;
            }
        }
        /// <summary>
        /// FaItem declares no parameterless constructor, so every FaItem is created from an
        /// XElement.
        /// </summary>
        public FaItem(XElement element)
        {
            this.LoadElement(element);
        }
        public override void LoadElement(XElement element)
        {
        }
        public FieldItem GetMathed(string caption)
        {
            return null;
        }
        public FaType FaType { get; set; }
        /// <summary>是否规则表</summary>
        public bool GzTable { get; set; }
        public int GzQdType { get; set; }
    }
    public class IdentItem : XeItem
    {
        private Dictionary<string, MatchItem> _matches;
        private string _name;
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        /// <summary>
        /// Leaves Name and Matches at their defaults; only the XElement overload calls LoadElement.
        /// </summary>
        public IdentItem()
        {
        }
        public IdentItem(XElement element)
        {
            this.LoadElement(element);
        }
        /// <summary>
        /// Returns the held dictionary itself, so changes made by callers are seen by this item.
        /// </summary>
        public Dictionary<string, MatchItem> Matches
        {
            get
            {
                return this._matches;
            }
        }
        public override void LoadElement(XElement element)
        {
        }
    }
}
