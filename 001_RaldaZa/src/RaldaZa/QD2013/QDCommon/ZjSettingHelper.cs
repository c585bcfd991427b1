/*
 * Reads item elements under hs in zj_setting.xml, found in config_data under the startup path,
 * into one static ZjSettingConfig. LoadData fills and returns that object; the ZjSettingConfig
 * property only returns it, so it is null until LoadData has run.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDCommon
{
    public static class ZjSettingHelper
    {
        private static ZjSettingConfig _zjSettingConfig;

        public static ZjSettingConfig ZjSettingConfig
        {
            get
            {
                return _zjSettingConfig;
            }
        }

        public static ZjSettingConfig LoadData()
        {
            // The same object is reused and items are appended on every call, so calling LoadData
            // twice lists each item twice.
            if (_zjSettingConfig == null)
            {
                _zjSettingConfig = new ZjSettingConfig();
            }

            var configPath = Application.StartupPath + @"/config_data/zj_setting.xml";
            // XElement.Load throws when the file is missing or is not well-formed XML.
            var element = XElement.Load(configPath);

            if (element.Element("hs").IsNotNullOrEmpty())
            {
                var hsElement = element.Element("hs");
                var hsSetting = hsElement.Elements("item");
                hsSetting.IfNotListNullDo(x =>
                {
                    x.ForEach(item =>
                    {
                        // xmlname, name and type are required and throw on Value when absent;
                        // beizhu is optional and defaults to an empty string.
                        _zjSettingConfig.ZjSettingItems.Add(new ZjSettingItem()
                        {
                            Xmlname = item.Attribute("xmlname").Value,
                            Name = item.Attribute("name").Value,
                            Type = item.Attribute("type").Value,
                            Beizhu = item.Attribute("beizhu").IfNotNullReturn(a => a.Value, "")
                        });
                    });
                });
            }

            return _zjSettingConfig;

        }

    }

    public class ZjSettingConfig
    {
        private List<ZjSettingItem> _zjSettingItems;
        public List<ZjSettingItem> ZjSettingItems
        {
            get
            {
                // Created on first read; assigning null makes the next read return a fresh empty
                // list.
                if (_zjSettingItems == null)
                {
                    _zjSettingItems = new List<ZjSettingItem>();
                }
                return _zjSettingItems;
            }
            set { _zjSettingItems = value; }
        }
    }
}
