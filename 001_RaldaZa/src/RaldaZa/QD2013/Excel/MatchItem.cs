/*
 * Holds one column-title matching rule loaded from an XML element's Match, Key and Use attributes,
 * and tests a piece of text against it. The mode in Match chooses the test: "包含" checks whether
 * the text contains Key, "相同" checks whether it equals Key, and "模式" treats Key as a regular
 * expression. SheetHelper.GetCMatchIdents calls IsMatch with header cell text to pick a write-back
 * field for each column. A disabled rule or an unknown mode never matches.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Excel
{
    /// <summary>
    /// 用来表示列标题匹配的项目
    /// </summary>
    public class MatchItem : XeItem
    {
        /// <summary>
        /// 关键字
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// 匹配模式
        /// </summary>
        public string Match { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool Use { get; set; }
        /// <summary>
        /// 初始化对象
        /// </summary>
        public MatchItem()
        {
        }
        /// <summary>
        /// 用配置节构造对象
        /// </summary>
        /// <param name="element"></param>
        public MatchItem(XElement element)
        {
            LoadElement(element);
        }
        /// <summary>
        /// 载入配置节
        /// </summary>
        /// <param name="element"></param>
        public override void LoadElement(XElement element)
        {
            var match = element.Attribute("Match");
            var key = element.Attribute("Key");
            var use = element.Attribute("Use");

            Match = match != null ? match.Value : string.Empty;
            Key = key != null ? key.Value : string.Empty;
            // A missing Use attribute means disabled. bool.Parse accepts "true" or "false" in any
            // letter case, and any other text throws FormatException out of LoadElement.
            Use = use != null ? bool.Parse(use.Value) : false;
        }
        /// <summary>
        /// 检查一个值是否匹配成功
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsMatch(string value)
        {
            // Any exception in the test (for example null text with "包含", or an invalid pattern)
            // is turned into false.
            try
            {
                if (!this.Use) return false;
                if (string.IsNullOrEmpty(this.Match)) return false;

                if (this.Match == "包含")
                {
                    // Substring test: Key "单价" matches "综合单价" here, but not under "相同".
                    if (value.Contains(this.Key)) return true;
                }

                if (this.Match == "相同")
                {
                    if (value == this.Key) return true;
                }

                if (this.Match == "模式")
                {
                    // The pattern is not anchored, so Key "量" matches "工程量"; writing "^…$" is what
                    // forces a whole-text match.
                    return System.Text.RegularExpressions.Regex.IsMatch(value, this.Key);
                }

                return false;
            }
            catch { return false; }
        }
    }
}
