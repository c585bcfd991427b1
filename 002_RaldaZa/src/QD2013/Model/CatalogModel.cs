/*
 * A catalog tree node that wraps one XML element in Data, keeps a link to its parent node and
 * derives a display name and type from the element's name and attributes. It also holds per-node
 * state: a list of condition dictionaries plus score, check and child fields that start empty,
 * zero or false. Every derived property reads Data, so Data must be set first.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using StringProtection;

namespace RaldaZa.QD2013.Model
{
    public class CatalogModel
    {
        public CatalogModel parent;
        public XElement Data;
        public bool IsGenZbmc;

        private int _CacheScore = 0;
        private bool _CacheChecked = false;
        List<Dictionary<string, bool>> _ConditionList = new List<Dictionary<string, bool>>();
        bool _cacheIsConditionOK = false;
        List<CatalogModel> _ChildIndexCache = new List<CatalogModel>();

        /// <summary>
        /// Name checks come first, and the comparison is on upper-cased text, so an element named
        /// zbbm01 also gets the fixed label. Other elements fall back to an attribute value, or an
        /// empty string if that attribute is absent.
        /// </summary>
        public string AutoName
        {
            get
            {
                if (Data.Name.LocalName.ToUpper().StartsWith("ZBBM"))
                    return "专业";
                if (Data.Name.LocalName.ToUpper().StartsWith("DWGXTZ"))
                    return Data.Value;
                return (Data.Attribute(ProtectedStrings.Get(-607752186)) != null ? Data.Attribute(ProtectedStrings.Get(-607752186)).Value : "");
            }
        }

        /// <summary>
        /// Exposes the live list rather than a copy, so callers that add or remove entries change
        /// this node's state.
        /// </summary>
        public List<Dictionary<string, bool>> ConditionList
        {
            get
            {
                return _ConditionList;
            }
        }

        /// <summary>
        /// When the attribute is missing, the attribute's own name string is returned as the type,
        /// so the result is never null.
        /// </summary>
        public string Type
        {
            get
            {
                if (Data.Attribute(ProtectedStrings.Get(-607752292)) != null)
                    return Data.Attribute(ProtectedStrings.Get(-607752292)).Value;
                else
                    return ProtectedStrings.Get(-607752292);
            }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string Datakeys { get; set; }
        public string HttpId { get; set; }
    }
}
