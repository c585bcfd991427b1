using System;
using System.Data;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QdViewShare
{
    /// <summary>
    /// What the automatic conversion's check (AutoHsMate) evaluates its rules with: a rule, its |@ names replaced by
    /// the row's values, is a condition of System.Data's expressions ('人工' LIKE '人*', '|@DW' = 'm3' AND ...), true
    /// when it holds; the value a characteristic rule last gave (1 matched, 0 not); the filter the rule files chose.
    /// </summary>
    public class InternalDataSvc
    {
        private static readonly InternalDataSvc _instance = new InternalDataSvc();

        private double _xmTzValue;

        public static InternalDataSvc Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The filter the last filter file chose (its filter of Defalt 1); null before one is read.
        /// </summary>
        public XElement Filter { get; private set; }

        public void WriteFilter(XElement filter)
        {
            this.Filter = filter;
        }

        /// <summary>
        /// Whether the condition holds. A condition in code (macther.Match) or one System.Data cannot read holds not.
        /// </summary>
        public bool ExcuteCondition(string condition, object xmItem)
        {
            if (string.IsNullOrWhiteSpace(condition) || condition.Contains("macther.Match"))
                return false;
            try
            {
                return Convert.ToBoolean(new DataTable().Compute(condition, null));
            }
            catch (Exception e) when (e is EvaluateException || e is SyntaxErrorException || e is FormatException || e is InvalidCastException)
            {
                return false;
            }
        }

        /// <summary>
        /// The value a characteristic takes by a condition in code (macther.Match): none read here, 0.
        /// </summary>
        public int GetValue(string pattern, double xmTz)
        {
            return 0;
        }

        public void UpdateXmtzValue(bool isMatch)
        {
            this._xmTzValue = isMatch ? 1 : 0;
        }

        public double GetXmTzValue()
        {
            return this._xmTzValue;
        }
    }
}
