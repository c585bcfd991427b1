/*
 * Reads the ROW elements under a CONFIG root into FydeTzConfig objects with three string
 * attributes. Callers can then fetch the rows whose pipe-separated Condition lists a given value,
 * each returned as its "Condition|TableName|BL" text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Windows;

namespace RaldaZa.QD2013.QDBusiness.文件调整
{
    public class FydeTzAssistHelper
    {
        readonly string _assistFile;

        public List<FydeTzConfig> Configs { set; get; }

        public FydeTzAssistHelper()
        {
            // A relative path, so it is resolved against the process's current directory.
            _assistFile = "Resource\\费用表调整配置.xml";
            // A ROW that lacks any of the three attributes makes the constructor throw.
            Configs = XDocument.Load(_assistFile)
                .Elements("CONFIG")
                .Elements("ROW")
                .Select(x =>
                    new FydeTzConfig
                    {
                        Condition = x.Attribute("Condition").Value,
                        TableName = x.Attribute("TableName").Value,
                        BL = x.Attribute("BL").Value
                    })
                .ToList();
        }

        public FydeTzAssistHelper(string fileName)
        {
            _assistFile = fileName;
            Configs = XDocument.Load(_assistFile, LoadOptions.PreserveWhitespace)
                .Elements("CONFIG")
                .Elements("ROW")
                .Select(x =>
                    new FydeTzConfig
                    {
                        Condition = x.Attribute("Condition").Value,
                        TableName = x.Attribute("TableName").Value,
                        BL = x.Attribute("BL").Value
                    })
                .ToList();
        }

        public List<string> GetConfigs(string condition)
        {
            // Condition "A|B" matches "A" or "B", but not "A|B" itself.
            var itemsel = Configs.Where(x => x.Condition.Split('|').Contains(condition)).Select(x => x.ToString()).ToList();
            // No match gives null, not an empty list.
            return itemsel.Count == 0 ? null : itemsel; 
        }

    }

    public class FydeTzConfig
    {
        public string Condition { set; get; }
        public string TableName { set; get; }
        public string BL { set; get; }

        public override string ToString()
        {
            // Condition "A|B", TableName "T" and BL "0.5" give "A|B|T|0.5".
            return string.Format("{0}|{1}|{2}", this.Condition, this.TableName, this.BL);
        }
    }
}
