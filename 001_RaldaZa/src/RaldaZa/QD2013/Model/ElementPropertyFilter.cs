/*
 * Filters Elements by one rule parsed from text such as "BH=:001;002", where the last character of
 * the key part picks the compare mode. The single-argument PassesFilter reads the element's
 * property and matches it exactly, by substring, or with a parent-ID fallback. The document-aware
 * overload instead runs indicator handlers on the quota item's Dwgc ancestors or compares against
 * the item's row in the material summary list. The key, values and mode are set once in the
 * constructor and read by every match method; BH-style code fields compare case-sensitively and
 * all other keys ignore case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using RaldaZa.QD2013.Model.工具类.ClHz;
using Newtonsoft.Json;
using RaldaZa.QD2013.Model.Filter;

namespace RaldaZa.QD2013.Model
{
    //自定义过滤器//

    public class ElementPropertyFilter : ElementFilter, IFilterBuilder
    {
        protected string _key, _value;
        protected string[] _values;
        protected char _compareMode;  //  =:相等,  !:不等,  %:含指定string   ^:只要存在key，和value无关
        /// <summary>
        /// True when the key is one of the names in BhFields; those keys match case-sensitively and
        /// all other keys ignore case.
        /// </summary>
        protected bool _isBhFiled;
        /// <summary>
        /// The leading and trailing commas let the constructor test whole names, so a key such as
        /// "H" does not match inside "BH".
        /// </summary>
        protected const string BhFields = ",BH,BM,YBH,YBM,NEWYBH,";

        /// <summary>
        /// Example: "BH=:001;002" splits into "BH=" and "001;002"; the mode becomes '=', the key
        /// "BH", and the values "001" and "002". Any text after a second ':' is dropped.
        /// </summary>
        public ElementPropertyFilter(string keyvalue)
        {
            string[] keyvalue2 = keyvalue.Split(':');
            this._key = keyvalue2[0]; if (keyvalue2.Length < 2) throw new Exception("编辑器中输入的key(键)-value(值)对, key字符后应该跟随比较符,然后是value字段");
            this._value = keyvalue2[1];
            this._values = this._value.Split(';'); if (_values.Length < 1) throw new Exception("编辑器中输入的key(键)-value(值)对,value部分值不正确");
            this._compareMode = this._key.Last();
            this._key = this._key.Substring(0, this._key.Length - 1);
            this.ComparededValue = new object[] { _key, _value, _compareMode };
            _isBhFiled = BhFields.Contains("," + this._key + ",");
        }

        /// <summary>
        /// Only code fields can pass; an element without the property fails as well.
        /// </summary>
        public bool PassesBmFwFilter(Element element)
        {
            if (!this._isBhFiled) return false;
            var kvp = element.GetProperty(this._key);
            if (kvp.Key != null) return this.IsMatchValue(kvp.Value as string);
            return false;
        }
        /// <summary>
        /// In '^' mode a failed match on the value is retried against the parent string, so an
        /// element passes when either its value or its parent ID is listed.
        /// </summary>
        protected bool IsMatchValue(string input, string parent)
        {
            var r = IsMatchValue(input);
            if (r == false && _compareMode == '^')
            {
                r = IsMatchValue(parent);
            }
            return r;
        }
        /// <summary>
        /// '=' and '^' pass when any listed value is equal. '!' passes only when no listed value
        /// is equal. '%' is not handled here. Empty
        /// input never passes.
        /// </summary>
        protected bool IsMatchValue(string input)
        {
            if (string.IsNullOrEmpty(input)) return false;
            foreach (var comparedValue in _values)
            {
                if (_compareMode == '=' || _compareMode == '^')
                {
                    if (string.Compare(input, comparedValue, !_isBhFiled) == 0) return true;
                }
                else if (_compareMode == '!')
                {
                    if (string.Compare(input, comparedValue, !_isBhFiled)==0) return false;
                }
            }
            return _compareMode == '!';
        }
        /// <summary>
        /// Substring test used by '%' mode: passes if the input contains any listed value; null or
        /// empty input fails.
        /// </summary>
        protected bool IsMatchContainsValue(string input)
        {
            if (string.IsNullOrEmpty(input)) return false;
            foreach (var comparedValue in _values)
            {
                if (_compareMode == '%')
                {
                    if (input.Contains(comparedValue)) return true;
                }
            }
            return false;
        }

        public override bool PassesFilter(Element element)
        {
            // A wjgc element that has a parent group and is not top-level (ParentID "-1") is
            // judged by that parent group instead.
            if (element.Type == "wjgc" && element.ParentID != "-1" && element.ParentGroup != null) element = element.ParentGroup;
            var kvp = element.GetProperty(this._key);
            #region 工程类型,ZJ/JCDZJ
            // For keys listed in AlraDex.ZBFY_JLFF, a value of "null" in any letter case lets
            // every element pass.
            if (AlraDex.ZBFY_JLFF.Contains(_key) && _value.ToLower() == "null") return true;
            #endregion
            var input = kvp.Value as string;
            return _compareMode == '%' ? IsMatchContainsValue(input) : IsMatchValue(input, element.ParentID);
        }
        /// <summary>
        /// HLItem elements use the simple property filter; any other element is treated as an
        /// XmItem whose MC names its row in the document's material summary list, and whose quota
        /// item and Dxgc ancestor supply the indicator values.
        /// </summary>
        public override bool PassesFilter(Element element, Document doc, string dwjd)
        {
            HLItem hlitem = element as HLItem;
            if (hlitem != null)
            {
                return PassesFilter(hlitem);
            }

            XmItem xmItem = element as XmItem;
            var clhzItem = doc.Data.ClHzList.FirstOrDefault(
                p => p.Mc == xmItem.MC);
            XmItem qdItem = doc.Qd.XmList.GetQdItemByXmItem(xmItem);

            Dxgc dxgc = doc.Qd.XmList.GetAncestorByType(xmItem, ElementType.element_Dxgc) as Dxgc;

            bool ret = false, IsKzjCl = false;
            double _sl = 0;
            // Engineering-indicator handler: value "WX" matches the Dwgc's SL, ZBFY_JLFF keys
            // match the integer of JXFY_LQF, and CLSJSFWKZJ matches the Dxgc's named Tzxx value.
            // Results go to the shared ret and _sl locals.
            Action<Dwgc> procGczb = dw =>
            {
                if (_value == "WX")
                {
                    _sl = double.Parse(dw.SL);
                    ret = IsMatchValue(_sl.ToString());
                }
                else if (AlraDex.ZBFY_JLFF.Contains(_key))
                {
                    ret = IsMatchValue(((int)dw.JXFY_LQF).ToString());
                }
                else if (_key == "CLSJSFWKZJ")
                {
                    _sl = dxgc.Tzxx.ItemByName(this._key).ValueAsDouble;
                    ret = IsMatchValue(_sl.ToString());
                    IsKzjCl = true;
                }
            };
            // Material and fee handler: the whole key picks the source number (CL from
            // CxFw.GetClGclByCombax, KZ from the item's Stls, PERDY from the quota item's SL),
            // each only when the value is "WX"; KZ and PERDY ignore case in that value.
            Action<Dwgc> procClzb = dw =>
            {
                if (_key == "CL" && _value == "WX")
                {
                    _sl = CxFw.GetClGclByCombax(qdItem);
                    ret = IsMatchValue(_sl.ToString());
                }
                else if (_key == "KZ" && _value.ToUpper() == "WX")
                {
                    _sl = xmItem.Stls;
                    ret = IsMatchValue(_sl.ToString());
                }
                if (_key == "PERDY" && _value.ToUpper() == "WX")
                {
                    _sl = qdItem.ValueAsDouble(ElementKvpKeys.KVP_KEY_SL);
                    ret = IsMatchValue(_sl.ToString());
                }
            };

            Dictionary<string, Action<Dwgc>> dics = new Dictionary<string, Action<Dwgc>>();
            dics["CLZB"] = procClzb;
            dics["FYLV"] = procClzb;
            dics["GCZB"] = procGczb;

            var type = _key; int lastIndex = 0;
            // The type is the key up to its last underscore, so "CLZB_KZ" gives "CLZB"; a key with
            // no underscore, or with one only at position 0, is used whole.
            if ((lastIndex = _key.LastIndexOf('_')) > 0) { type = _key.Substring(0, lastIndex); } // 参数按 下划线 "_" 分割
            if (dics.ContainsKey(type))
            {
                // ret is reset before the handler runs for each Dwgc ancestor that
                // GetAncestorByTypeFilterInFor passes in, so ret ends as whatever the handler last
                // set, or false if it set nothing.
                ret = false;
                // 定额项的 属于 什么
                doc.Qd.XmList.GetAncestorByTypeFilterInFor(qdItem, ElementType.element_Dwgc, dw => dics[type](dw as Dwgc));
            }
            if (AlraDex.ZBFY_JLFF.Contains(_key))
            {
                ret = false;
                doc.Qd.XmList.GetAncestorByTypeFilterInFor(qdItem, ElementType.element_Dwgc, dw => procGczb(dw as Dwgc));
            }
            // This if/else pair is separate from the ones above: every key other than CLSJSFWKZJ
            // also runs the material summary comparison below, which can set ret to true.
            if (_key == "CLSJSFWKZJ" )
            {
                ret = false;
                doc.Qd.XmList.GetAncestorByTypeFilterInFor(qdItem, ElementType.element_Dwgc, dw => procGczb(dw as Dwgc));
            }

            else
            {
                string propery = _key;
                // WLLB is read from the summary row under ZCLX.
                if (propery == "WLLB")
                {
                    propery = "ZCLX"; // 历史导致
                }
                foreach (var comparedValue in _values)
                {
                    int compareResult=0;

                    // Without a summary row for this item, ret keeps whatever the earlier branches
                    // set.
                    if (clhzItem == null) break;
                    var currentValue = clhzItem.GetValueAsString(propery);
                    // Integer fields compare by number, so "05" matches "5" (5 - 5 = 0). A
                    // non-numeric listed value against a missing current value, or a non-numeric
                    // current value, gives a non-zero result and no match.
                    if (AlraDex.INT_FIELDS.Contains(propery))
                    {
                        int currentValueInt, comparedValueInt;
                        bool comparedIsInt = int.TryParse(comparedValue, out comparedValueInt);
                        if (!comparedIsInt && currentValue == null)
                        {
                            compareResult = -1;
                        }
                        else if (!int.TryParse(currentValue, out currentValueInt))
                        {
                            compareResult = 1;
                        }
                        else
                        {
                            compareResult = currentValueInt - comparedValueInt;
                        }
                    }
                    else
                    {
                        compareResult = string.Compare(currentValue, comparedValue, !_isBhFiled);

                    }
                    if (compareResult == 0)
                    {
                        ret = true;
                        break;
                    }

                    // With value "WX", the ZZF and KZL properties also pass when the row's Dj_ZZF
                    // or Dj_KZL is above zero; a null there counts as 0.
                    if (_value == "WX")
                    {
                        if (propery == "ZZF")
                        {
                            double i = clhzItem.Dj_ZZF ?? 0;
                            if (i > 0)
                            {
                                ret = true;
                                break;
                            }
                        }
                        else if (propery == "KZL")
                        {
                            double i = clhzItem.Dj_KZL ?? 0;
                            if (i > 0)
                            {
                                ret = true;
                                break;
                            }
                        }
                    }
                }
            }
            return ret;
        }

        #region 定额计算 导致 材料表用量和系数   关系 紊乱，用农民工系数修正
        private string ReplaceLb(string lb)
        {
            return "";
        }
        #endregion


        /// <summary>
        /// Equal when the names match (trimmed through TrimName unless allowTrim is false) and both
        /// sit at the same IndexInParent.
        /// </summary>
        public static bool EqualNameAndPosition(GcCatalog gc1, GcCatalog gc2, bool allowTrim = true)
        {
            bool a = EqualName(gc1.Mc, gc2.Mc, allowTrim);
            return (gc1.IndexInParent == gc2.IndexInParent) && a;
        }
        public static bool EqualName(string name1, string name2, bool allowTrim = true)
        {
            if (allowTrim)
            {
                var bm1 = TrimName(name1);
                var bm2 = TrimName(name2);
                return bm1 == bm2;
            }
            return name1 == name2;
        }
    }
}
