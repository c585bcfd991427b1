/*
 * Defines a fee item and its breakdown list, which nest into a tree: each FYXM can hold an FYZC
 * list of further FYXM items. GetChildElementList hands that list to code that walks the tree.
 * Every scalar field is a string kept in the attribute store under the property's own name, and
 * IsCustomFL is the only one mapped to a bool, stored as "1" or "0". FYZC adds four string
 * attributes to the list itself.
 */
using System;

namespace RaldaZa.QD2013.Model.基础单价
{
    [Serializable]
    public class FYXM : Element, IBasePrice
    {
        public FYXM(object owner)
            : base(owner) { }

        public FYXM() { }
        #region 模型实现
        public string BM
        {
            get { return AttributeValue("BM"); }
            set { AttributeValue("BM", value); }
        }
        public string MC
        {
            get { return AttributeValue("MC"); }
            set { AttributeValue("MC", value); }
        }
        public string BL
        {
            get { return AttributeValue("BL"); }
            set { AttributeValue("BL", value); }
        }
        public string BZ
        {
            get { return AttributeValue("BZ"); }
            set { AttributeValue("BZ", value); }
        }
        public string JSS
        {
            get { return AttributeValue("JSS"); }
            set { AttributeValue("JSS", value); }
        }
        public string FL
        {
            get { return AttributeValue("FL"); }
            set { AttributeValue("FL", value); }
        }
        public string HJ
        {
            get { return AttributeValue("HJ"); }
            set { AttributeValue("HJ", value); }
        }
        public string JS
        {
            get { return AttributeValue("JS"); }
            set { AttributeValue("JS", value); }
        }
        public bool IsCustomFL
        {
            // Only the exact string "1" reads as true, so any other stored value, such as "0" or
            // "true", reads as false.
            get { return AttributeValue("IsCustomFL") == "1"; }
            set { AttributeValue("IsCustomFL", value ? "1" : "0"); }
        }
        /// <summary>
        /// The breakdown list, also what GetChildElementList returns.
        /// </summary>
        private FYZC<FYXM> m_FYZC;
        public FYZC<FYXM> FYZC
        {
            get 
            {
                return m_FYZC;
            }
            set
            {
                m_FYZC = value;
            }
        }
        #endregion

        /// <summary>
        /// With isNew true, a fresh empty FYZC is returned. Otherwise the item's own breakdown list
        /// (FYZC, null while unset).
        /// </summary>
        public override IElementList GetChildElementList(bool isNew = false)
        {
            // A fresh list is not attached to this item, so a caller who wants to keep it must
            // assign it to FYZC.
            return isNew ? new FYZC<FYXM>() : FYZC;
        }
    }

    /// <summary>
    /// T must derive from FYXM and have a parameterless constructor, which makes FYZC&lt;FYXM&gt;
    /// the form the item itself uses.
    /// </summary>
    [Serializable]
    public class FYZC<T> : ElementList<T> where T : FYXM, new()
    {
        public FYZC() { }

        public FYZC(object owner)
            : base(owner) { }

        public String IDENT
        {
            get
            {
                return AttributeValue("IDENT");
            }
            set
            {
                AttributeValue("IDENT", value);
            }
        }
        public String ID
        {
            get
            {
                return AttributeValue("ID");
            }
            set
            {
                AttributeValue("ID", value);
            }
        }
        public String CANRESET
        {
            get
            {
                return AttributeValue("CANRESET");
            }
            set
            {
                AttributeValue("CANRESET", value);
            }
        }
        public String RATIONID
        {
            get
            {
                return AttributeValue("RATIONID");
            }
            set
            {
                AttributeValue("RATIONID", value);
            }
        }
    }
}
