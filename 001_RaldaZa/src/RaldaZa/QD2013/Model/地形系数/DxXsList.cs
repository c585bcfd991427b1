/*
 * Typed collection of DxXsItem rows, built with or without an owning QObject.
 */
using System;
using RaldaZa.Framework.Core;


namespace RaldaZa.QD2013.Model.地形系数
{
    [Serializable]
    public class DxXsList : ElementList<DxXsItem>
    {
        public DxXsList(QObject owner) : base(owner) { }

        public DxXsList() { }

    }
}
