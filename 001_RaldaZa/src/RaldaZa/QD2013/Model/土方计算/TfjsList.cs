/*
 * Typed collection of TfjsItem rows, built with or without an owning QObject.
 */
using System;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.Model.土方计算
{
    [Serializable]
    public class TfjsList : ElementList<TfjsItem>
    {
        public TfjsList(QObject owner) : base(owner) { }

        public TfjsList() { }

    }
}
