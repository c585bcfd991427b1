using System.Xml.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 显示内容
    /// </summary>
    public class XsItem
    {
        /// <summary>
        /// 名称
        /// </summary>
        private string _Mc;
        /// <summary>
        /// 缺省值
        /// </summary>
        private string _DefVal;
        /// <summary>
        /// 可选值
        /// </summary>
        private string _Val;
        /// <summary>
        /// 备注
        /// </summary>
        private string _Bz;

        /// <summary>
        /// 初始化显示内容
        /// </summary>
        public XsItem(XElement element)
        {
            // The coefficient's values are the element's attributes of the same names.
            Name = (string)element.Attribute("Name");
            _Mc = (string)element.Attribute("Mc");
            _DefVal = (string)element.Attribute("DefVal");
            _Val = (string)element.Attribute("Val");
            _Bz = (string)element.Attribute("Bz");
            Exp = (string)element.Attribute("Exp");
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Mc
        {
            get { return _Mc; }
            set { _Mc = value; }
        }
        /// <summary>
        /// 缺省值
        /// </summary>
        public string DefVal
        {
            // Default and selectable values are both kept as raw strings, and nothing in this
            // class checks that DefVal is among the values in Val.
            get { return _DefVal; }
            set { _DefVal = value; }
        }
        /// <summary>
        /// 可选值
        /// </summary>
        public string Val
        {
            get { return _Val; }
            set { _Val = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Bz
        {
            // Bz is a plain remark with no logic attached in this class.
            get { return _Bz; }
            set { _Bz = value; }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string Name { get; set; }

        /// <summary>
        /// The coefficient's expression (表达式), shown beside its value.
        /// </summary>
        public string Exp { get; set; }
    }
}
