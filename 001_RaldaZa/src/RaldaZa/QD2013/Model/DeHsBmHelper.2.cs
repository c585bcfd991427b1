/*
 * Helper holding a catalog reference, XmItem lists grouped by string key, and a per-key integer
 * count, with one shared instance.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public class DeHsBmHelper
    {
        GcCatalog _GcCatalog = null;
        //编码  项目
        Dictionary<String, List<XmItem>> _BmDatas = new Dictionary<string, List<XmItem>>();
        /// <summary>
        /// Counts are kept in their own dictionary, keyed by the same kind of string key as
        /// _BmDatas.
        /// </summary>
        Dictionary<String, int> _Times = new Dictionary<string, int>();
        internal static DeHsBmHelper Shared = new DeHsBmHelper();
    }
}
