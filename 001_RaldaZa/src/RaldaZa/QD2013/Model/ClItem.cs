/*
 * Declares two serializable model types: an element carrying the Dj value, and an element list of
 * ClItem built with or without an owner.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using Newtonsoft.Json;
using NPOI.Util;
using NPOI.SS.Formula;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class ClJgItem : Element
    {
        /// <summary> 单价 </summary>
        public double Dj;

    }
    [Serializable]
    public class ClList : ElementList<ClItem>
    {
        public ClList() : base() { }
        public ClList(object owner) : base(owner) { }
    }

}
