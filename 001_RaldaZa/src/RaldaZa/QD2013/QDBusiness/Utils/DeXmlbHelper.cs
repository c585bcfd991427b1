/*
 * Reads the export configuration XML into a list of DeXmlbConfig and looks up an entry by
 * category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.Framework.Common.SystemLayer;
using System.Xml;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    public class DeXmlbHelper
    {
        /// <summary>
        /// DeXmlb配置列表
        /// </summary>
        private List<DeXmlbConfig> deXmlbConfigs;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DeXmlbHelper()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="path">配置文件</param>
        public DeXmlbHelper(string path)
        {
            Load(path);
        }

        /// <summary>
        /// DeXmlb配置列表
        /// </summary>
        public List<DeXmlbConfig> DeXmlbConfigs
        {
            get { return deXmlbConfigs; }
            set { deXmlbConfigs = value; }
        }

        /// <summary>
        /// 根据专业类别 获取DeXmlbConfig对象
        /// </summary>
        /// <param name="zylb"></param>
        public DeXmlbConfig GetDeXmlbConfig(string zylb)
        {
            // Returns the first entry whose ZYLB matches. When none matches, it returns an empty
            // entry, so callers can loop over Configs without a null check. DeXmlbConfigs must
            // already be set, as the path constructor does.
            return DeXmlbConfigs.FirstOrDefault(x => x.ZYLB == zylb) ?? new DeXmlbConfig { Configs = new Dictionary<string, string>() };
        }

        /// <summary>
        /// 加载配置文件
        /// </summary>
        /// <param name="path">配置文件路径</param>
        private void Load(string path)
        {
            try
            {
                // 创建 XmlDocument
                var doc = new XmlDocument();
                // With no resolver, external DTDs and entities in the file are not fetched while
                // loading.
                doc.XmlResolver = null;

                // 加载地址
                doc.Load(path);

                XmlNode root = doc.DocumentElement;

                DeXmlbConfigs = new List<DeXmlbConfig>();

                // Each child of the root becomes one entry. Its child elements with the expected
                // name hold text like "a:b", which gives key "a" and value "b". Text without a
                // colon, or a key that repeats, throws.
                foreach (XmlNode node in root.ChildNodes)
                {
                    DeXmlbConfigs.Add(new DeXmlbConfig
                    {
                        ZYLB = node.Attributes["专业类别"].Value,

                        // 获取 DeXmlbConfigs 名称集合
                        Configs = (from child in node.ChildNodes.OfType<XmlNode>()
                                   where child.Name == "李鸿章"
                                   select child.InnerText).ToDictionary(x => x.Split(':')[0], y => y.Split(':')[1])
                    });
                }
            }
            catch (Exception e)
            {
                // 写入日志
                OS.Print(e.Message);
                // After any failure the message is logged. Entries added before the failure are
                // kept, or the list is left empty if nothing was read.
                DeXmlbConfigs = DeXmlbConfigs ?? new List<DeXmlbConfig>();
            }
        }
    }
}
