/*
 * Enumerating the element through IEnumerable first sets Collapse to false, then returns the
 * enumerator each subclass builds in GetDefalutEnumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public abstract class CmElement : CustomValueElement,IEnumerable
    {
        public bool Collapse { get; set; }

        protected abstract IEnumerator GetDefalutEnumerator();


        IEnumerator IEnumerable.GetEnumerator()
        {
            Collapse = false;
            return GetDefalutEnumerator();
        }
    }
}
