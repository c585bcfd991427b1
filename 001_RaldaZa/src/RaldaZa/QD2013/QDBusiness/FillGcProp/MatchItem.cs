/*
 * Holds one matching rule read from the XML config: its attribute values plus a regular expression
 * compiled from Pattern. Setting Pattern rebuilds the cached Regex right away, so XmlSerializer,
 * which assigns public properties, leaves a ready regex after loading. Match wraps the first
 * matched substring in a MatchResult, and IsMatch tells whether any match exists; with no pattern
 * both report failure.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.QDBusiness.FillGcProp
{
    [Serializable]
    public class MatchItem
    {
        /// <summary>
        /// Regex and pattern are kept out of binary serialization; for XML the public Pattern
        /// property carries the pattern.
        /// </summary>
        [NonSerialized]
        private Regex _regex = null;

        [NonSerialized]
        private string _pattern = null;

        private string _gcName;
        private string _propName;
        private string _type;
        private string _name;
        private string _code;
        private EventHandler _patternChanged;

        #region 属性

        /// <summary>
        /// 专业工程名称
        /// </summary>
        [XmlAttribute("gcName")]
        public string GcName
        {
            get
            {
                return _gcName;
            }

            set
            {
                _gcName = value;
            }
        }

        [XmlAttribute("propName")]
        public string PropName
        {
            get
            {
                return _propName;
            }
            set
            {
                _propName = value;
            }
        }

        [XmlAttribute("type")]
        public string EditType
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// 编辑项目的名字
        /// </summary>
        [XmlAttribute("name")]
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// 编辑条目Code匹配
        /// </summary>
        [XmlAttribute("code")]
        public string Code
        {
            get
            {
                return _code;
            }

            set
            {
                _code = value;
            }
        }

        /// <summary>
        /// 编辑条目的匹配正则表达式
        /// </summary>
        [XmlAttribute("pattern")]
        public string Pattern
        {
            get
            {
                return _pattern;
            }

            set
            {
                _pattern = value;
                // Called directly rather than through the event, so the regex is rebuilt on every
                // set, including during XML loading; an invalid pattern makes the Regex
                // constructor throw here.
                OnPatternChanged(_pattern, EventArgs.Empty);
            }
        }

        #endregion

        private event EventHandler PatternChanged
        {
            add
            {
                // The first subscription installs OnPatternChanged ahead of the added handler, so
                // raising the event would rebuild the regex before the other handlers run.
                if (_patternChanged == null)
                {
                    _patternChanged = new EventHandler(OnPatternChanged);
                }

                _patternChanged = (EventHandler)Delegate.Combine(_patternChanged, value);
            }

            remove
            {
                _patternChanged = (EventHandler)Delegate.Remove(_patternChanged, value);
            }
        }

        private void OnPatternChanged(object sender, EventArgs args)
        {
            // A null or empty pattern clears the regex, which turns Match and IsMatch into
            // failures.
            _regex = (_pattern.IsNotNullOrEmpty()) ? new Regex(_pattern) : null;
        }
        public MatchItem()
        { }

        /// <summary>
        /// 匹配输入的字符串
        /// </summary>
        /// <param name="input">需要匹配的输入</param>
        /// <returns></returns>
        public MatchResult Match(string input)
        {
            // Regex.Match gives an empty-valued Match when nothing is found, so a miss yields
            // Success false; e.g. pattern \d+ on "C30" yields "30" and success. A null input with
            // a regex set makes Regex throw ArgumentNullException.
            var result = (_regex.IsNull()) ? new MatchResult() : new MatchResult(_regex.Match(input).Value);

            return result;
        }

        /// <summary>
        /// 判断输入是否是正则表达式所代表的字符串
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public bool IsMatch(string input)
        {
            // Unlike Match, this counts a zero-length match as a match: pattern a* against "b" is
            // true here, while Match returns empty text and Success false.
            return (_regex.IsNull() ? false : _regex.IsMatch(input));
        }
    }
}
