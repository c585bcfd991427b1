/*
 * Serializable element that carries one item list, XmItems, which stays null until a caller sets
 * it.
 */
using RaldaZa.Framework.Core;
using System;

namespace RaldaZa.QD2013.Model.预制构件
{
    [Serializable]
    public class Yzgj : Element
    {
        public Yzgj() { }

        public Yzgj(object owner)
            : base(owner)
        {

        }

        XmList xmItems;

        public XmList XmItems
        {
            get { return xmItems; }
            set { xmItems = value; }
        }
    }
}
