/*
 * Holds one quota conversion rule read from configuration: a name, a matching rule, an expression
 * and an optional explicit start/end code pair. IsMatch decides whether a ration code falls under
 * the rule. It prefers StartBh/EndBh and otherwise parses a range out of Match through
 * GetRationRange. GetExp returns the expression with a letter key swapped for its Exps entry.
 * Expand writes one HsItem element per comma-separated part of Match into the "HsMap" element of
 * the XML document held by KdhsUtils.HsHelper.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.QDCommon;
using System.Xml.Linq;
using System.Linq;
using RaldaZa.QD2013.Model;
using System.Text.RegularExpressions;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 扣定额的换算
    /// </summary>
    public class KdHsItem
    {
        /// <summary>
        /// Lookup used by GetExp, where a key found in the expression is replaced by its mapped
        /// text. It starts empty, so GetExp returns the text unchanged until entries are added.
        /// </summary>
        private Dictionary<string, string> _exps = new Dictionary<string, string>();
        /// <summary>
        /// 表达式集合
        /// </summary>
        public Dictionary<string, string> Exps
        {
            get { return _exps; }
            set { _exps = value; }
        }

        private string _name;
        /// <summary>
        /// 换算名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _match;
        /// <summary>
        /// 定额编号匹配规则
        /// </summary>
        public string Match
        {
            get { return _match; }
            set { _match = value; }
        }

        private string _exp;
        /// <summary>
        /// 执行表达式
        /// </summary>
        public string Exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private string _startBh;

        public string StartBh
        {
            get { return _startBh; }
            set { _startBh = value; }
        }
        private string _endBh;

        public string EndBh
        {
            get { return _endBh; }
            set { _endBh = value; }
        }
        /// <summary>
        /// 扩展换算类别范围
        /// 如:换算类B :"B212~B217, B227~B232 "
        /// 展开为 B212,B213,B214,B215...B232
        /// </summary>
        public void Expand()
        {
            // Runs only when Match holds '~' or ',' after its first character. Each
            // comma-separated piece, trimmed, becomes its own HsItem element carrying this Name
            // and Exp. A piece such as "B212~B217" is written as is and is not split into single
            // codes.
            if (!string.IsNullOrEmpty(_match) && (_match.IndexOf("~") > 0 || _match.IndexOf(",") > 0))
            {
                _match.Split(',').ToList().ForEach(x =>
                KdhsUtils.HsHelper.XmlDocument.Element("HsMap").Add(new XElement("HsItem", new XAttribute("name", Name), new XAttribute("match", x.Trim()), new XAttribute("exp", Exp))));
            }
        }

        /// <summary>
        /// 获取定额编号范围,即A100|换混凝土砂浆 A100~A104|x1010;A3-1$1.2 A3-2$1.2中提取A100~A104
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        private void GetRationRange(string exp, ref string startString, ref string endString)
        {
            if (!string.IsNullOrEmpty(exp))
            {
                // Needs a '|' after the first character; the part before it is trimmed and split
                // at its first '~'. Example: "A100~A104|x1010" gives "A100" and "A104". Without
                // '|' or '~' the ref arguments keep whatever the caller passed in.
                var index = exp.IndexOf('|');
                if (index > 0)
                {
                    var str = exp.Substring(0, index).Trim();
                    index = str.IndexOf('~');
                    if (index > 0)
                    {
                        startString = str.Substring(0, index).Trim();
                        endString = str.Substring(index + 1).Trim();
                    }
                }
            }
        }
        /// <summary>
        /// 匹配定额编号
        /// </summary>
        /// <param name="rationBh"></param>
        /// <returns></returns>
        public bool IsMatch(string rationBh)
        {
            // Trim throws on a null argument, so callers must pass a code.
            rationBh = rationBh.Trim();
            //优先匹配起始编号和结束编号,如果匹配,则优先使用新的起止逻辑即按编号范围换算
            if (!string.IsNullOrEmpty(_startBh) && !string.IsNullOrEmpty(_endBh))
            {
                // The start and end codes match exactly, ignoring case. Codes between them use
                // String.CompareTo, which compares character by character, so "A10" lies inside
                // the range "A1" to "A9".
                return (!string.Equals(_startBh, rationBh,StringComparison.OrdinalIgnoreCase) && rationBh.CompareTo(_startBh) >= 0 && rationBh.CompareTo(_endBh) <= 0)
                    || string.Equals(_startBh, rationBh, StringComparison.OrdinalIgnoreCase) || string.Equals(_endBh, rationBh,StringComparison.OrdinalIgnoreCase);
            }
            else if (!string.IsNullOrEmpty(_match))
            {
                //通过GetRationRange获取表达式对应的编号范围
                string startBh = null;
                string endBh = null;
                // When Match yields no range, both bounds stay null. String.CompareTo(null) is
                // positive, so the upper-bound test fails and the result is false.
                GetRationRange(_match, ref startBh, ref endBh);
                return CxString.IfNull(rationBh).CompareTo(startBh) >= 0 && rationBh.CompareTo(endBh) <= 0;
            }
            // With neither a start/end pair nor a Match rule, no code matches.
            return false;
        }
        /// <summary>
        /// 获取表达式算式
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetExp(string value = null)
        {
            // Works on the text CxString.IfNull returns for the argument and Exp.
            string localvalue = CxString.IfNull(value, _exp);
            string expKey = GlobalFilterFunctions.GetRegExpValue(localvalue, @"[A-Za-z]");
            // Text is replaced only when the extracted key is in Exps, and String.Replace swaps
            // every occurrence. If the key is "x" and Exps maps it to "1.2", then "x*2+x" becomes
            // "1.2*2+1.2". Otherwise the text comes back unchanged.
            if (!string.IsNullOrEmpty(expKey))
            {
                if (Exps.ContainsKey(expKey))
                    localvalue = localvalue.Replace(expKey, Exps[expKey]);
            }
            return localvalue;
        }
        private string _tjName;
        /// <summary>
        /// 展开计算类别直接名称
        /// </summary>
        public string TjName
        {
            get { return _tjName; }
            set { _tjName = value; }
        }
        private string _tjRemark;
        /// <summary>
        /// 展开计算类别备注
        /// </summary>
        public string TjRemark
        {
            get { return _tjRemark; }
            set { _tjRemark = value; }
        }
        private string _type;
        /// <summary>
        /// 换算类型
        /// </summary>
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
