/*
 * A list of QFFYXM items that also carries three string attributes of its own, BH, CANRESET and
 * RATIONID. Each one is stored through the inherited AttributeValue under a key that matches its
 * property name.
 */
using System;

namespace RaldaZa.QD2013.Model.基础单价
{
    /// <summary>
    /// The constraint requires T to derive from QFFYXM and to have a public parameterless
    /// constructor.
    /// </summary>
    [Serializable]
    public class DJQFBZXM<T> : ElementList<T> where T : QFFYXM, new()
    {
        public DJQFBZXM(object owner)
            : base(owner) { }
        public DJQFBZXM() { }
        public String BH
        {
            get
            {
                return AttributeValue("BH");
            }
            set
            {
                AttributeValue("BH", value);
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
