using System;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.PrjCalc
{
    [Serializable]
    public class RuleItemBase
    {
        /// <summary>
        /// Both flags start false, so a rule counts as not needing calculation until something sets
        /// them.
        /// </summary>
        bool fNeedCalc = false;//true 需要计算，false 忽略计算
        bool fNeedCalc2 = false;//true 需要计算，false 忽略计算
        private string _mc;
        private string _nr;
        private string _bz;
        private string _nr2;
        //本项目不计取（共享变量银凹要特别注意），2019-末
        bool IsNeedCalcBds(string bds)
        {
            //共享项目不能计费
            return (bds.Contains("取消计取") || bds.Contains("不计取") || bds.Contains("未计取"));
        }
        /// <summary>
        /// true 需要计算，false 忽略计算
        /// </summary>
        public bool NeedCalc
        {
            get { return fNeedCalc; }
            set { fNeedCalc = value; }
        }
        public bool NeedCalc2
        {
            get { return fNeedCalc2; }
            set { fNeedCalc2 = value; }
        }
        /// <summary>
        /// 费用名称
        /// </summary>
        public string Mc
        {
            get { return _mc; }
            set { _mc = value; }
        }
        /// <summary>
        /// 费用代码D
        /// </summary>
        public string Nr
        {
            get { return _nr; }
            set { _nr = value; }
        }
        /// <summary>
        /// 费率取值
        /// </summary>
        public string Bl
        {
            get;
            set;
        }
        /// <summary>
        /// 计算基数E
        /// </summary>
        public string Bz
        {
            get { return _bz; }
            set { _bz = value; }
        }
        /// <summary>
        /// 计算规则（公式代码）
        /// </summary>
        public string Nr2
        {
            get { return _nr2; }
            set { _nr2 = value; }
        }
        /// <summary>
        /// The name, variable, code and base (Mc, Bl, Nr, Bz) and the formula Nr2 (Gzgs) are read from XML here. A
        /// missing Gzgs child throws NullReferenceException.
        /// </summary>
        public virtual void Assign(XElement element)
        {
            Mc = GetStr(element, "Mc");
            Bl = GetStr(element, "Bl");
            Nr = GetStr(element, "Nr");
            Bz = GetStr(element, "Bz");
            // The value is trimmed, so a whitespace-only formula counts as empty and sets
            // NeedCalc. A non-empty formula needs calculation unless it says the fee is not
            // charged (IsNeedCalcBds).
            _nr2 = element.Element("Gzgs").Value.Trim();
            if (_nr2.Length <= 0)
            {
                NeedCalc = true;
                return;
            }
            NeedCalc = !IsNeedCalcBds(_nr2);
        }

        /// <summary>
        /// The text of the attribute name of element, else of its child element name; null when it has neither.
        /// </summary>
        protected static string GetStr(XElement element, string name)
        {
            XAttribute attribute = element.Attribute(name);
            if (attribute != null)
                return attribute.Value;
            XElement child = element.Element(name);
            return child == null ? null : child.Value;
        }

        /// <summary>
        /// GetStr read as a whole number; 0 when it is missing or no number.
        /// </summary>
        protected static int GetInt(XElement element, string name)
        {
            int value;
            return int.TryParse(GetStr(element, name), out value) ? value : 0;
        }
    }
}
