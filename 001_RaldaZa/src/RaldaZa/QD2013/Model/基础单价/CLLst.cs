/*
 * Declares a material-list element tagged 材料列表, and a generic collection that derives from the
 * price element. That collection is therefore itself tagged 基础单价 and carries the price element's
 * values while enumerating its own CLLsts list.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.基础单价
{
    [Serializable]
    public class CLLst : Element
    {
        public CLLst()
        {
            this.ElementType = ElementType.材料列表;
        }
    }

    /// <summary>
    /// 基础单价列表，有元素列表
    /// </summary>
    public class CLLst<T> : CLDJ, IEnumerable<T>, System.Collections.IEnumerable where T : CLLst, new()
    {
        private ElementList<T> clLsts;

        public ElementList<T> CLLsts
        {
            get
            {
                return clLsts;
            }
            set
            {
                clLsts = value;
            }
        }

        /// <summary>
        /// The owner goes to the price element's constructor. CLLsts stays null until assigned, and
        /// enumerating before then throws.
        /// </summary>
        public CLLst(object owner)
            : base(owner)
        {
        }

        public CLLst()
        {
        }

        public IEnumerator<T> GetEnumerator()
        {
            return CLLsts.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return CLLsts.GetEnumerator();
        }
    }
}
