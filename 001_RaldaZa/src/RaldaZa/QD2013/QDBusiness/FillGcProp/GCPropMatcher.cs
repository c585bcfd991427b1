/*
 * Assigns property names across a document's catalog tree by testing names against the configured
 * match rules. Match walks the tree depth-first through a delegate that is handed itself,
 * finishing every child before its parent. A root catalog takes the PropName of the first rule
 * matching its Mc. A child catalog's props take the PropName of the first rule matching their
 * Name, or are set to null when none matches, but only when the parent has a prop whose PROP_CODED
 * value equals the prop's Code.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using RaldaZa.QD2013.Model;
using System.Security.Policy;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.QDBusiness.FillGcProp
{
    /// <summary>
    /// 匹配结果
    /// </summary>
    public struct MatchResult
    {
        private string _value;

        /// <summary>
        /// 匹配得到的字符串值
        /// </summary>
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// 匹配成功返回true，失败返回false
        /// </summary>
        public bool Success
        {
            get
            {
                // Success follows the value, so a default MatchResult, or one holding the empty
                // text of a failed regex match, counts as a failure.
                return _value.IsNotNullOrEmpty();
            }
        }

        public MatchResult(string value)
        {
            _value = value;
        }
    }

    public class GCPropMatcher
    {
        private MatchConfig _config;
        private Document _document;

        public GCPropMatcher(Document document, MatchConfig config = null)
        {
            _document = document;
            // With no config passed, the rules are loaded from the configuration file again on
            // each construction.
            _config = config ?? GCPropMatchHelper.GetMatchConfig();
        }

        public void Match()
        {
            // The local function receives itself as its first argument so it can recurse, and loop
            // starts it at the document's root catalog.
            this.loop(_document.Catalog, matchCatalog);

            void matchCatalog(SelfApplicable<GcCatalog> matchFunc, GcCatalog catalog)
            {
                if (catalog == null)
                    return;

                // Children are handled before the catalog itself, so a parent's props are matched
                // only after its whole subtree.
                foreach (var c in catalog.Catalogs)
                    matchFunc(matchFunc, c);

                if (catalog.Parent == null) // 根目录
                {
                    bool changed = true;
                    // Set is called again as long as it reports a change; when no rule matches Mc,
                    // the null from ?. is passed on as the property name.
                    while (changed)
                        changed = _document.Prop.Set(catalog.PropGC, _config.MatchItems.Find(i => i.Match(catalog.Mc).Success)?.PropName);
                }
                else
                {
                    foreach (GcProp gcProp in catalog.Props)
                    {
                        // Pairs the child prop with a parent prop that has a non-empty Code and
                        // whose PROP_CODED value equals the child's Code; without such a parent
                        // prop the child prop is left untouched.
                        var c = catalog.Parent.Props.FirstItem(j => j.Code.IsNotNullOrEmpty() && j.GetProp(GcProp.PROP_CODED) == gcProp.Code);
                        if (c.IsNull())
                            continue;

                        // Rules are tried in list order and the first whose regex yields non-empty
                        // text wins, e.g. rules A then B that both match give A's PropName.
                        var items = _config.MatchItems.FirstOrDefault(i => i.Match(gcProp.Name).Success);
                        if (items != null)
                        {
                            string propStr = items.PropName;
                            var changed = true;
                            while (changed)
                                changed = _document.Prop.Set(gcProp, propStr);
                        }
                        else
                        {
                            var changed = true;
                            while (changed)
                                changed = _document.Prop.Set(gcProp, null);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Lets a delegate be handed itself so a local function can call itself recursively.
        /// </summary>
        public delegate void SelfApplicable<T>(SelfApplicable<T> self, T arg);

        private void loop(GcCatalog catalog, SelfApplicable<GcCatalog> func)
        {
            if (func == null)
                return;

            // A null catalog gets a null delegate, and matchCatalog then returns at once because
            // it checks the catalog first.
            func(catalog.IsNull() ? null : func, catalog);
        }
    }
}
