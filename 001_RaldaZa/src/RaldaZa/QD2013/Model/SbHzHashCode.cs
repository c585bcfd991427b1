/*
 * Keeps HashCode and AutoPopup as string attributes of an element and derives HasItem from them;
 * SbHzHashCodes holds a list of these entries.
 */
using System;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class SbHzHashCode : Element
    {
        private string hashCode;
        private bool hasItem;

        public SbHzHashCode()
        {
        }

        public SbHzHashCode(object owner) : base(owner)
        {
        }

        public string HashCode
        {
            get
            {
                // The stored text "null" reads back as a null reference.
                return "null".Equals(AttributeValue("HashCode")) ? null :  AttributeValue("HashCode");
            }
            set
            {
                AttributeValue("HashCode", value);
            }
        }

        /// <summary>
        /// Whether the device summary opens by itself; stored like HashCode, as "1" for true.
        /// </summary>
        public bool AutoPopup
        {
            get { return "1".Equals(AttributeValue("AutoPopup")); }
            set { AttributeValue("AutoPopup", value ? "1" : "0"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool HasItem
        {
            // True only when AutoPopup is off and HashCode is exactly "1"; the setter discards its
            // value, so assigning HasItem changes nothing.
            get { return !AutoPopup && "1".Equals(HashCode); }
            set { }
        }
    }
    
    [Serializable]
    public class SbHzHashCodes : ElementList<SbHzHashCode>
    {
        public SbHzHashCodes()
        {
        }

        public SbHzHashCodes(object owner) : base(owner)
        {
        }

        public void ClearInvalidItem()
        {
            // Any count but two empties the list: three entries leave none, two are kept.
            if (Count != 2)
            {
                Clear();
            }
        }
    }
}
