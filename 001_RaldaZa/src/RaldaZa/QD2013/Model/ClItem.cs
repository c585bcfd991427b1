using System;
using RaldaZa.BaseInfor;
using RaldaZa.Shui2002;
using System.Windows.Forms;
using RaldaZa.Data;
using System.Security.Cryptography;
using RaldaZa.CxService;
using Newtonsoft.Json;
using RaldaZa.Data.Expression;
using RaldaZa.Shui2002.Model;
using NPOI.Util;
using ColumnsProvider;
using RaldaZa.Office;
using NPOI.SS.Formula;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Price entry for a material, holding only its unit price.
    /// </summary>
    [Serializable]
    public class ClJgItem : Element
    {
        /// <summary> 单价 </summary>
        public double Dj;

    }
    /// <summary>
    /// List of ClItem elements. The second constructor passes the owning object to the base list.
    /// </summary>
    [Serializable]
    public class ClList : ElementList<ClItem>
    {
        public ClList() : base() { }
        public ClList(object owner) : base(owner) { }
    }

}
