using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// The environment values (指标环境值) of an index analysis, by path.
    /// </summary>
    public class AnalzeData
    {
        public List<EtValueItem> EtValue { get; } = new List<EtValueItem>();

        /// <summary>
        /// The value of the path (null without).
        /// </summary>
        public object FindValue(string path)
        {
            var item = EtValue.FirstOrDefault(p => p.Path == path);
            return item == null ? null : (object)item.Value;
        }
    }

    /// <summary>An environment value of an index analysis: its path and value.</summary>
    public class EtValueItem
    {
        public string Path { get; set; }
        public double Value { get; set; }
    }

    /// <summary>
    /// The coefficients (系数) an index analysis worked out: by the catalog's WBS number and the record's kind.
    /// </summary>
    public class AnalzeCoefficients
    {
        public Dictionary<string, double> XsValues { get; } = new Dictionary<string, double>();
    }

    /// <summary>The rate of a fee item of a fee gathering (费用汇总).</summary>
    public class FeeGatherRate
    {
        public double Rates { get; set; }
    }

    /// <summary>The place of an analysis item in the report (报表).</summary>
    public class XmReport
    {
        public int ReportIndex { get; set; }
    }

    public static class AnalzeValueExtensions
    {
        /// <summary>
        /// The value as the type (a number converted), else the default's.
        /// </summary>
        public static T CastTo<T>(this object value, Func<T> defaultValue)
        {
            if (value == null)
                return defaultValue();
            if (value is T)
                return (T)value;
            try
            {
                return (T)Convert.ChangeType(value, typeof(T));
            }
            catch (Exception)
            {
                return defaultValue();
            }
        }
    }
}
