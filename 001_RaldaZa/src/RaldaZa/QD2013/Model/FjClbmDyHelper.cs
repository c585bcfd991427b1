/*
 * Holds a one-way code-to-code table read from an XML file whose root children carry a bmo
 * attribute (key) and a bmn attribute (value), and answers lookups from it. The path constructor
 * loads at once, while the parameterless one leaves the table empty until Load is called. Repeated
 * Load calls add to the same dictionary.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using RaldaZa.QD2013.Log;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工料机编码对应
    /// </summary>
    public class FjClbmDyHelper
    {
        public FjClbmDyHelper() { }

        public FjClbmDyHelper(string path)
        {
            _path = path;
            Load(path);
        }

        private string _path;
        
        public string GetBm(string bm1)
        {
            // Returns null for an unknown code; a null bm1 throws ArgumentNullException.
            return _bmDictionary.TryGetValue(bm1, out var bm) ? bm : null;
        }


        private readonly Dictionary<string, string> _bmDictionary = new Dictionary<string, string>();

        /// <summary>
        /// 文件
        /// </summary>
        public void Load(string path)
        {
            // A missing file, bad XML or a missing attribute is logged and not rethrown, and
            // entries read before the failure stay in the table.
            try
            {
                var documnet = XDocument.Load(path);
                this.Load(documnet.Root);
            }
            catch (Exception e)
            {
                FrmLog.One.AddEx(()=>"",e);
            }

        }


        /// <summary>
        /// xml
        /// </summary>
        /// <param name="element"></param>
        public void Load(XElement element)
        {
            if (element==null)
            {
                throw new NullReferenceException("根节点为空!");
            }
            foreach (var xElement in element.Elements())
            {
                // The first entry for a given bmo wins, and later duplicates are skipped. A child
                // without bmo or bmn throws NullReferenceException.
                if (!_bmDictionary.ContainsKey(xElement.Attribute("bmo").Value))
                {
                    _bmDictionary.Add(xElement.Attribute("bmo").Value, xElement.Attribute("bmn").Value);
                }
            }
        }
    }
}
