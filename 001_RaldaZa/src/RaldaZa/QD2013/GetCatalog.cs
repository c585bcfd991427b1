/*
 * Reads catalog configuration in two ways. InitCatalog picks the catalog XML nodes whose
 * Catalog_ID matches. GetConditionKeys gathers the keys named in the Datakeys of a list of
 * CatalogModel entries and flags any key that equals an entry's HttpId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013
{
    public class GetCatalog
    {
        /// <summary>
        /// 初始化取费程序
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static IEnumerable<XElement> InitCatalog(string id)
        {
            // GetCatalogXmlNode is called at once, but the where filter runs only when the result
            // is enumerated.
            return from e in ConfigHelper.GetCatalogXmlNode()
                   where (e.TrGetValue("Catalog_ID")) == id
                   select e;
        }

        /// <summary>
        /// 获取程序控制条件组合
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static Dictionary<string, bool> GetConditionKeys(List<CatalogModel> CatalogList)
        {
            Dictionary<string, bool> dict = new Dictionary<string, bool>();
            foreach (var c in CatalogList)
            {
                // An entry whose Datakeys is "*" adds no keys and skips the HttpId step.
                if (c.Datakeys != "*")
                {
                    // Splits on ASCII and full-width commas and drops empty parts, so "A，B," gives
                    // A and B, and each key is added once with false.
                    var lst_dk = c.Datakeys.Split(new string[] { ",", "，", "," }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var dk in lst_dk)
                        if (dict.ContainsKey(dk) == false)
                            dict.Add(dk, false);

                    if (c.HttpId != string.Empty && c.HttpId != "*")
                    {
                        // HttpId is flagged only if it is already a key, from this entry or an
                        // earlier one, and it is then stored lowercased with true. E.g. Datakeys
                        // "A,B" with HttpId "B" gives {A:false, b:true}.
                        if (dict.ContainsKey(c.HttpId))
                        {
                            dict[c.HttpId] = false;
                            dict.Remove(c.HttpId);
                            dict[c.HttpId.ToLower()] = true;
                        }
                    }
                }
            }

            return dict;
        }
    }
}
