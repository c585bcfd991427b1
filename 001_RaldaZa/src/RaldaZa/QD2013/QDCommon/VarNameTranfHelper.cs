/*
 * Rewrites variable names in a formula string from VarName to CxVarName, choosing entries by
 * SoftIdent. Load reads the Item entries under a VarNames element into a cache keyed by VarName
 * followed by SoftIdent. GetNewJss looks up each variable of the formula with that same key form.
 * Until Load has read a VarNames element the cache stays null and formulas come back unchanged.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.QDCommon
{
    public class VarNameTranfHelper : XmlConfigHelper<VarNameItem>
    {
        /// <summary>
        /// Null until Load finds a VarNames element; each Load that finds one builds a new cache in
        /// place of the old one.
        /// </summary>
        private Dictionary<string, VarNameItem> _cacheVarNameItems;

        public VarNameTranfHelper()
        {
        }

        public VarNameTranfHelper(string path)
            : base(path)
        {
        }

        public override void Load(XElement element)
        {
            var root = element.Element("VarNames");
            // With no VarNames element the previous cache, if any, stays as it was.
            if (root == null) return;
            _cacheVarNameItems = new Dictionary<string, VarNameItem>();
            foreach (var element1 in root.Elements("Item"))
            {
                var item = new VarNameItem();
                // A missing child element leaves its property null, and null concatenates as
                // empty, so VarName "a" with no SoftIdent gets the key "a".
                if (element1.Element("VarName") != null)
                    item.VarName = element1.Element("VarName").Value;
                if (element1.Element("CxVarName") != null)
                    item.CxVarName = element1.Element("CxVarName").Value;
                if (element1.Element("SoftIdent") != null)
                    item.SoftIdent = element1.Element("SoftIdent").Value;
                // Keys can collide: VarName "ab" with SoftIdent "c" and VarName "a" with SoftIdent
                // "bc" both give "abc". The first item read wins and later ones are dropped.
                var key = item.VarName + item.SoftIdent;
                if (_cacheVarNameItems.ContainsKey(key))
                    continue;
                _cacheVarNameItems.Add(key, item);
            }
        }

        public string GetNewJss(string jss, string ident)
        {
            // With no cache, the formula is returned as given.
            if (_cacheVarNameItems == null)
            {
                return jss;
            }
            // Each name is looked up with the same key form, so a null ident matches items without
            // SoftIdent. Found names take CxVarName, and for others the callback returns false
            // without setting value. The names are the formula's bare names (letters, digits and
            // dots, no ${} around them); a name not found stays as written.
            return jss.ReplaceVarEx((string name, ref string value) =>
                                                                                        {
                                                                                            VarNameItem item;
                                                                                            // ident is appended exactly as Load appended
                                                                                            // SoftIdent, so an entry with SoftIdent "X" is found
                                                                                            // only when ident is "X".
                                                                                            var key = name + ident;
                                                                                            if (_cacheVarNameItems.TryGetValue(key, out item))
                                                                                            {
                                                                                                value = item.CxVarName;
                                                                                                return true;
                                                                                            }
                                                                                            return false;
                                                                                        }, new SimpleExpUtils.SimpleExpOption { VarHasNoToken = true, AllKeyWord = true });
        }
    }

    /// <summary>
    /// 变量信息
    /// </summary>
    public class VarNameItem
    {
        private string _varName;
        private string _cxVarName;
        private string _softIdent;
        /// <summary>
        /// 变量名称
        /// </summary>
        public string VarName
        {
            get
            {
                return _varName;
            }
            set
            {
                _varName = value;
            }
        }

        /// <summary>
        /// 本软件变量名称
        /// </summary>
        public string CxVarName
        {
            get
            {
                return _cxVarName;
            }
            set
            {
                _cxVarName = value;
            }
        }
        /// <summary>
        /// 软件标识
        /// </summary>
        public string SoftIdent
        {
            get
            {
                return _softIdent;
            }
            set
            {
                _softIdent = value;
            }
        }
    }
}
