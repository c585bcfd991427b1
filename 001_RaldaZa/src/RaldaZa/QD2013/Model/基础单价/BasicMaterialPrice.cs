/*
 * Holds one basic-price record made of two string attributes and four child lists. The attributes
 * are read and written through the inherited AttributeValue under a key equal to the property
 * name, so their values live in the element's attribute store. The lists are ordinary field
 * references with no initialiser, so each stays null until a caller assigns it.
 */
using System;

namespace RaldaZa.QD2013.Model.基础单价
{
    /// <summary>
    /// 基础单价模型
    /// </summary>
    [Serializable]
    public class BasicMaterialPrice : Element
    {
        public BasicMaterialPrice()
            : base()
        {
        }
        public BasicMaterialPrice(object owner)
            : base(owner)
        {
        }
        #region 详细

        #region IsEnabled
        /// <summary>
        /// Kept as a string and passed through unchanged; no conversion to bool is made here,
        /// unlike FYXM.IsCustomFL.
        /// </summary>
        public String IsEnabled
        {
            get
            {
                return AttributeValue("IsEnabled");
            }
            set
            {
                AttributeValue("IsEnabled", value);
            }
        }
        #endregion
        #region InitCalc
        public String InitCalc
        {
            get
            {
                return AttributeValue("InitCalc");
            }
            set
            {
                AttributeValue("InitCalc", value);
            }
        }
        #endregion
        #region CLDJLst
        /// <summary>
        /// Starts null and nothing in this class creates it, so callers must assign the list before
        /// reading its items.
        /// </summary>
        private CLDJLst<CLDJ> m_CLDJLst;
        public CLDJLst<CLDJ> CLDJLst
        {
            get
            {
                return m_CLDJLst;
            }
            set
            {
                m_CLDJLst = value;
            }
        }
        #endregion

        #region QZTJ
        /// <summary>
        /// Like the other list fields, it is null until set, and the setter stores the given
        /// reference without copying it.
        /// </summary>
        private ElementList<CLDJPropItm> m_QZTJ;
        public ElementList<CLDJPropItm> QZTJ
        {
            get
            {
                return m_QZTJ;
            }
            set
            {
                m_QZTJ = value;
            }
        }
        #endregion

        #region DJQFBZXM
        private DJQFBZXM<QFFYXM> m_DJQFBZXM;
        public DJQFBZXM<QFFYXM> DJQFBZXM
        {
            get
            {
                return m_DJQFBZXM;
            }
            set
            {
                m_DJQFBZXM = value;
            }
        }
        #endregion

        #region GCZYCLXJB
        private ElementList<CLLst> m_GCZYCLXJB;
        public ElementList<CLLst> GCZYCLXJB
        {
            get
            {
                return m_GCZYCLXJB;
            }
            set
            {
                m_GCZYCLXJB = value;
            }
        }
        #endregion

        #endregion
    }
}
