/*
 * Exposes a static table of FyBzItem entries keyed by string, shared by every user of ItemCatalog.
 */
using System;
using System.Collections.Generic;
using RaldaZa.Infrastructure;
using System.Xml.Linq;
using RaldaZa.Infrastructure;

namespace RaldaZa.QD2013.Model
{
    public abstract partial class ItemCatalog
    {
        /// <summary>
        /// 取得所有费用标准
        /// </summary>
        public static Dictionary<String, FyBzItem> AllFyBzItems
        {
            get
            {
                // LoadFyBzItems runs on every read, before the shared dictionary is returned.
                LoadFyBzItems();
                return _AllFyBzItems;
            }
        }
        //加载CJY文件中的费用标准
        private static XDocument XDoc;
        private static String AppVersion = null;
        /// <summary>
        /// Starts as an empty dictionary rather than null.
        /// </summary>
        private static Dictionary<String, FyBzItem> _AllFyBzItems = new Dictionary<String, FyBzItem>();
    }
}
