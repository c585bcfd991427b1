/*
 * Holds a calculation template: an ordered list of CalcItems, the number of decimal places for
 * results and a description, all serialized by data contract. Clone produces a template with
 * copied items, while SetExpressionNames gives unnamed items an "@n" name from their 1-based
 * position. Because those names come from position, formulas that use "@n" depend on the list
 * order at the moment the names are assigned.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using QB.Fx;
using NPOI.XWPF.UserModel;

namespace QB.Main.Modules.Domain
{
    /// <summary>
    /// 計算式範本
    /// </summary>
    [DataContract]
    public class CalcTemplate : TemplateBase
    {
        /// <summary>
        /// The constructor fills this field, but DataContractSerializer does not run constructors,
        /// so after deserialization it holds only what the CalcItems setter received.
        /// </summary>
        private ObservableCollection<CalcItem> _calcItems;
        private int _decimals;
        private string _description;

        public CalcTemplate()
        {
            _calcItems = new ObservableCollection<CalcItem>();
        }

        /// <summary>計算公式項目集合</summary>
        [DataMember]
        public ObservableCollection<CalcItem> CalcItems
        {
            get { return _calcItems; }
            // SetProperty raises change notification when a different collection is assigned.
            set { this.SetProperty(ref _calcItems, value); }
        }

        /// <summary>結果小數位數</summary>
        [DataMember]
        public int Decimals
        {
            get { return _decimals; }
            set { this.SetProperty(ref _decimals, value); }
        }

        /// <summary>描述</summary>
        [DataMember]
        public string Description
        {
            get { return _description; }
            set { this.SetProperty(ref _description, value); }
        }

        /// <summary>深複製屬性與值到目的地。</summary>
        public CalcTemplate Clone()
        {
            // The items are cloned one by one into a new collection, but DataFiles is copied by
            // reference, so both templates share it.
            var template = new CalcTemplate
            {
                Name = this.Name,
                DataFiles = this.DataFiles,
                Decimals = this.Decimals,
                Description = this.Description,
                CalcItems = new ObservableCollection<CalcItem>(this.CalcItems.Select(x => x.Clone())),
            };
            return template;
        }

        /// <summary>
        /// 默认计算模板: no calculation items, results to two places (as ProjectSettings' defaults).
        /// </summary>
        public static CalcTemplate DefaultCalcTemplate()
        {
            // The name and description are both "默认模板", and the items list is empty.
            return new CalcTemplate { Name = "默认模板", Decimals = 2, Description = "默认模板" };
        }

        /// <summary>
        /// Gives each calculation item without a variable name (變數名稱) the name its formulas
        /// reach it by: "@" and its place in the list ("@1", "@2", ...).
        /// </summary>
        public void SetExpressionNames()
        {
            // For items with variables "x", null and "", the last two become "@2" and "@3" while
            // "x" is kept. An existing name is never checked against the generated ones.
            for (int i = 0; i < _calcItems.Count; i++)
            {
                if (string.IsNullOrEmpty(_calcItems[i].Variable))
                {
                    _calcItems[i].Variable = "@" + (i + 1);
                }
            }
        }
    }
}
