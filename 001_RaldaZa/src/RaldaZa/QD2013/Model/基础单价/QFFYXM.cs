/*
 * A fee item that can nest, since each instance owns a child list of further QFFYXM items.
 * GetChildElementList hands that same list to tree-walking code, and the five string fields go
 * through the attribute store.
 */
using System;

namespace RaldaZa.QD2013.Model.基础单价
{
    [Serializable]
    public class QFFYXM : Element
    {
        /// <summary>
        /// The list is created with the instance, so it is non-null unless a caller replaces it;
        /// because the field is public, GetChildElementList then returns the replacement.
        /// </summary>
        public ElementList<QFFYXM> QFFYXMs=new ElementList<QFFYXM>();
        public QFFYXM(object owner)
            : base(owner) { }
        public QFFYXM() { }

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
        public string FL
        {
            get { return AttributeValue("FL"); }
            set { AttributeValue("FL", value); }
        }
        public string XTFL
        {
            get { return AttributeValue("XTFL"); }
            set { AttributeValue("XTFL", value); }
        }
        public string TJ
        {
            get { return AttributeValue("TJ"); }
            set { AttributeValue("TJ", value); }
        }
        /// <summary>
        /// isNew is ignored and the existing list is always returned, whereas FYXM builds a new
        /// list when isNew is true.
        /// </summary>
        public override IElementList GetChildElementList(bool isNew = false)
        {
            return QFFYXMs;
        }
    }
}
