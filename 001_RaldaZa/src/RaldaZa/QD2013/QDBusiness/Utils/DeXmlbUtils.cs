/*
 * Looks up names from ExportXmlbConfig.xml in the application folder. The file is loaded once, on
 * first use, and kept for the life of the process, even if loading failed and the list is empty.
 */
using System;
using System.Linq;
using RaldaZa.Framework.Common.SystemLayer;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    /// <summary>
    /// 导入xmlb中的相应配置的公共类
    /// </summary>
    public static class DeXmlbUtils
    {
        /// <summary>
        /// 是否已经初始化了的标识
        /// </summary>
        private static bool _inited;

        /// <summary>
        /// DeXmlb中的对应配置的辅助类
        /// </summary>
        private static DeXmlbHelper deXmlbHelper;

        private static DeXmlbHelper DeXmlbHelper
        {
            get
            {
                // 初始化
                if (!_inited)
                {
                    deXmlbHelper = new DeXmlbHelper(OS.AppDirectory + "\\ExportXmlbConfig.xml");
                    _inited = true;
                }
                return deXmlbHelper;
            }
        }

        /// <summary>
        /// 根据规则，生成最终明细的名称
        /// </summary>
        /// <param name="zylb"></param>
        /// <param name="xmlb"></param>
        /// <returns></returns>
        public static string GetMatchRationName(string zylb, string xmlb)
        {
            // Returns the value for the first key, in dictionary order, that occurs inside xmlb.
            // For example, with {"A":"X"} and xmlb "BAC" the result is "X". An unknown category or
            // no matching key gives an empty string.
            var dconfig = DeXmlbHelper.GetDeXmlbConfig(zylb);

            foreach (var kvp in dconfig.Configs)
                if (xmlb.Contains(kvp.Key))
                    return kvp.Value;

            return string.Empty;
        }

        public static bool ContainZYLB(string zylb)
        {
            return DeXmlbHelper.DeXmlbConfigs.Exists(x => x.ZYLB == zylb);
        }
    }
}
