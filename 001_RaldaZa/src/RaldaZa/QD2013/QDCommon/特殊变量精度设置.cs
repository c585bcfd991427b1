/*
 * Looks up the number of decimal places set for a special variable, by its variable key or by its
 * display name. One shared instance is reached through Current. IsConfigWs and GetWs query two
 * dictionaries, one keyed by variable and one by name. 特殊变量精度 is the serializable record holding
 * name, variable and precision.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public class 特殊变量精度设置 : XmlConfigHelper<特殊变量精度>
    {
        /// <summary>
        /// Keyed by 名称; GetWs checks it after _varDictionary.
        /// </summary>
        private readonly Dictionary<string, 特殊变量精度> _nameDictionary;
        private readonly Dictionary<string, 特殊变量精度> _varDictionary;
        public 特殊变量精度设置()
        {
            _nameDictionary = new Dictionary<string, 特殊变量精度>();
            _varDictionary = new Dictionary<string, 特殊变量精度>();
        }

        public 特殊变量精度设置(string path)
        {
            _nameDictionary = new Dictionary<string, 特殊变量精度>();
            _varDictionary = new Dictionary<string, 特殊变量精度>();
        }

        private static 特殊变量精度设置 _current;

        /// <summary>
        /// Created on first access with the parameterless constructor; the instance is kept for
        /// later calls.
        /// </summary>
        public static 特殊变量精度设置 Current => _current ?? (_current = new 特殊变量精度设置());

        /// <summary>
        /// 是否包含此项
        /// </summary>
        public bool IsConfigWs(string name)
        {
            // A null name throws ArgumentNullException from Dictionary lookups.
            return _varDictionary.ContainsKey(name) || _nameDictionary.ContainsKey(name);
        }

        /// <summary>
        /// 获取位数
        /// </summary>
        public bool GetWs(string name, ref int ws)
        {
            特殊变量精度 precision;
            // The variable key is tried first, so if the same string is both a variable and a
            // name, the variable's precision wins.
            if (_varDictionary.TryGetValue(name, out precision) ||
                _nameDictionary.TryGetValue(name, out precision))
            {
                ws = precision.小数精度;
                return true;
            }
            // ws is left unchanged on a miss, so callers can preset it to their default precision.
            return false;
        }

        public override void Load(XElement element)
        {
            base.Load(element);
        }
    }

    [System.Serializable]
    public class 特殊变量精度
    {
        private string _name;
        private string _variable;
        private int _ws;

        /// <summary>
        /// 项目名称
        /// </summary>
        public string 名称
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 项目变量
        /// </summary>
        public string 变量
        {
            get { return _variable; }
            set { _variable = value; }
        }

        public int 小数精度
        {
            get { return _ws; }
            set { _ws = value; }
        }
    }
}
