using System;
using System.Collections.Generic;
using RaldaZa.QD2013.QDCommon;
using System.Xml.Serialization;
using System.IO;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// 调价规则配置文件
    /// </summary>
    [Serializable]
    public class AdjustRuleConfig
    {
        List<AdjustRuleGroup> _ruleGroupes;

        public List<AdjustRuleGroup> RuleGroups
        {
            set { _ruleGroupes = value; }
            get { return _ruleGroupes; }
        }
    }

    /// <summary>
    /// 调价规则配置帮助类
    /// </summary>
    public class AdjustRuleConfigHelper : XmlAutoConfigHelper<AdjustRuleConfig>
    {
        private static AdjustRuleConfig _current;

        public static AdjustRuleConfig Current
        {
            get 
            {
                // The path is built from the current working directory, not the program folder, so
                // changing that directory changes which file is read.
                var p = Path.Combine(Environment.CurrentDirectory, "AdjustRuleConfig.Config");

                // Load runs only while _current is null.
                if (_current == null) 
                {
                    using (var reader = new AdjustRuleConfigHelper())
                    {
                        reader.Load(p);
                    }
                }
                return _current; 
            }
        }

        public override void Load(string path)
        {
            // The time taken by the base load is recorded around it.
            var tet = TestManger.TestTime.TestBegin();
            base.Load(path);
            TestManger.TestTime.TestEnd(tet, "被注释掉的方法"); 
        }
    }
}
