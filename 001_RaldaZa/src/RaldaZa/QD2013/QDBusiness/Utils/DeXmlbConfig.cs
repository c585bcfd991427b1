/*
 * Holds one entry from the export configuration file: a category value and its name-matching map.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    public class DeXmlbConfig
    {
        /// <summary>
        /// 专业类别
        /// </summary>
        private string zylb;

        /// <summary>
        /// 多个Xmlb的命名
        /// </summary>
        private Dictionary<string, string> configs;

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public DeXmlbConfig()
        {
        }

        /// <summary>
        /// 专业类别
        /// </summary>
        public string ZYLB
        {
            get { return zylb; }
            set { zylb = value; }
        }

        /// <summary>
        /// 多个Xmlb的命名
        /// </summary>
        public Dictionary<string, string> Configs
        {
            get { return configs; }
            set { configs = value; }
        }
    }
}
