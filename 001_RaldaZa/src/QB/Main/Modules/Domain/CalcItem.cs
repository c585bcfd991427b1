using System.Runtime.Serialization;
using NPOI.HSSF.Util;
using QB.Fx;

namespace QB.Main.Modules.Domain
{
    /// <summary>
    /// 計算式的項目
    /// </summary>
    [DataContract]
    public class CalcItem : BindableBase
    {
        /// <summary>
        /// DataMember is on the fields, so they are read and written directly without change
        /// notification. _value and _remarks are not saved and come back null.
        /// </summary>
        [DataMember]
        private string _name;
        [DataMember]
        private string _variable;
        [DataMember]
        private string _expression;
        private object _value;
        private string _remarks;
        [DataMember]
        private bool _isReadOnly;


        /// <summary>顯示名稱</summary>
        public string Name
        {
            get { return _name; }
            set { this.SetProperty(ref _name, value); }
        }

        /// <summary>變數名稱</summary>
        public string Variable
        {
            get { return _variable; }
            set { this.SetProperty(ref _variable, value); }
        }

        /// <summary>公式</summary>
        public string Expression
        {
            get { return _expression; }
            set { this.SetProperty(ref _expression, value); }
        }

        /// <summary>公式计算的结果</summary>
        public object Value
        {
            get { return _value; }
            set { this.SetProperty(ref _value, value); }
        }

        /// <summary>備註</summary>
        public string Remarks
        {
            get { return _remarks; }
            set { this.SetProperty(ref _remarks, value); }
        }

        /// <summary>是否唯獨</summary>
        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set { this.SetProperty(ref _isReadOnly, value); }
        }

        /// <summary>深複製屬性（Property）與值到目的地。</summary>
        public CalcItem Clone()
        {
            // A Value whose text does not parse as a double is replaced with "#NAME?" in the copy,
            // while null and numbers are kept. For example 12.5 stays, and "abc" becomes "#NAME?".
            var item = new CalcItem()
            {
                Name = this.Name,
                Variable = this.Variable,
                Expression = this.Expression,
                Value = this.Value == null || IsNumeric(this.Value.ToString()) ? this.Value : "#NAME?",
                IsReadOnly = this.IsReadOnly,
                Remarks = this.Remarks
            };
            return item;
        }

        /// <summary>判斷數值是否為數值</summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsNumeric(string value)
        {
            // Parses with the current culture, so text such as "1,5" can count as numeric under
            // one culture and not under another.
            double number;
            return double.TryParse(value, out number);
        }

        /// <summary>项目类型: 计算 (a formula, the default), 计价 (its value is its code), 表格 (its formula is a table)</summary>
        public CalcItemType ItemType { get; set; }

        /// <summary>编码: what a 计价 item stands for</summary>
        public string Code { get; set; }

        /// <summary>费率: a rate formula that may name other items ("@1"); empty: the item's value is its formula's</summary>
        public string Rate { get; set; }

        /// <summary>
        /// Whether a formula's name stands for this item: its variable name ("@1"), in any case.
        /// </summary>
        public bool IsLocatedBy(string identifier)
        {
            return !string.IsNullOrEmpty(this.Variable) && string.Equals(this.Variable, identifier, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The value worked out from the formula: the calculated Value, else the formula read as a
        /// number, else 0.
        /// </summary>
        public object TryGetFormulaResult()
        {
            if (this.Value != null && IsNumeric(this.Value.ToString()))
                return this.Value;
            decimal number;
            if (this.Expression != null && decimal.TryParse(this.Expression.Trim(), out number))
                return number;
            return 0m;
        }

        /// <summary>上級項目 (null: a top item)</summary>
        public CalcItem Parent { get; set; }
    }
}

namespace QB.Main.Modules.Domain
{
    /// <summary>计算式项目的类型</summary>
    public enum CalcItemType
    {
        计算,
        计价,
        表格
    }
}
