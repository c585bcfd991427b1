/*
 * Holds the price adjustment settings: rule groups, plus the lower rate limit, the 工料机 rate range
 * and the material price rounding. The last three get defaults when the object is constructed
 * (0.6, 1 to 1, and 2 decimals). AdjustRuleConfigHelper loads AdjustRuleConfig.Config from the
 * current working directory on the first read of Current. It keeps that object for the rest of the
 * process, so later changes to the file or to the directory are not seen.
 */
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

        /// <summary>
        /// 清单单价调价系数控制下限
        /// </summary>
        public double ClMinRate { get; set; } = 0.6;

        /// <summary>
        /// 报价构成中工料机调价比例的范围（千分数的偏移）
        /// </summary>
        public AdjustRateRange BJGCJZCL { get; set; } = new AdjustRateRange { Min = 1, Max = 1 };

        /// <summary>
        /// 材料价的舍入
        /// </summary>
        public AdjustRounding CLRounding { get; set; } = new AdjustRounding { Decimai = 2 };
    }

    /// <summary>
    /// 调价比例的范围
    /// </summary>
    [Serializable]
    public class AdjustRateRange
    {
        public double Min { get; set; }

        public double Max { get; set; }
    }

    /// <summary>
    /// 舍入的小数位数
    /// </summary>
    [Serializable]
    public class AdjustRounding
    {
        public int Decimai { get; set; }
    }

    /// <summary>
    /// 调价规则配置帮助类
    /// </summary>
    public class AdjustRuleConfigHelper : XmlAutoConfigHelper<AdjustRuleConfig>, IDisposable
    {
        private static AdjustRuleConfig _current;

        public static AdjustRuleConfig Current
        {
            get 
            {
                // The path is built on every read but is used only while nothing is cached.
                var p = Path.Combine(Environment.CurrentDirectory, "AdjustRuleConfig.Config");

                if (_current == null) 
                {
                    using (var reader = new AdjustRuleConfigHelper())
                    {
                        reader.Load(p);
                        // When the helper leaves Config null, a new AdjustRuleConfig with the
                        // default values and a null RuleGroups is cached instead, so Current never
                        // returns null.
                        _current = reader.Config ?? new AdjustRuleConfig();
                    }
                }
                return _current; 
            }
        }

        public override void Load(string path)
        {
            // Times base.Load through TestManger; the label passed is only text for that
            // measurement.
            var tet = TestManger.TestTime.TestBegin();
            base.Load(path);
            TestManger.TestTime.TestEnd(tet, "被注释掉的方法"); 
        }

        /// <summary>
        /// Nothing to release; Dispose exists so the helper can sit in the using block in Current.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
