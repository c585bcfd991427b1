using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A fee row (费用行) a sub-part work takes from its fee table in centralized pricing: the fee
    /// row it stands for, its indent, text, code and the calculation of its amount.
    /// </summary>
    [Serializable]
    public class YhlsItem
    {
        public YhlsItem(FlItem flItem, int indent)
        {
            FlItem = flItem;
            Indent = indent;
            if (flItem != null)
            {
                Sid = flItem.Flbm;
                Bh = flItem.Bh;
                Text = flItem.Mc;
                JeCalculation = flItem.Calculation;
            }
        }

        public FlItem FlItem { get; private set; }

        public int Indent { get; private set; }

        public string Sid { get; set; }

        public string Bh { get; set; }

        public string Text { get; set; }

        /// <summary>The expression of the row's amount.</summary>
        public string JeCalculation { get; set; }

        public YhlsCalculation FxCalculation { get; set; }
    }

    /// <summary>
    /// How a fee row's amount is worked out: its expression (with the text put after it, e.g.
    /// " = 0"), over the sub-part work and the project's settings.
    /// </summary>
    [Serializable]
    public class YhlsCalculation
    {
        public YhlsCalculation(string expression, Fxgc owner, YhlsItem item, Dictionary<string, GcPropValueItem> props)
            : this(expression, "", owner, item, props)
        {
        }

        public YhlsCalculation(string expression, string suffix, Fxgc owner, YhlsItem item, Dictionary<string, GcPropValueItem> props)
        {
            Expression = (expression ?? "") + (suffix ?? "");
            Owner = owner;
            Item = item;
            Props = props;
        }

        public string Expression { get; private set; }

        public Fxgc Owner { get; private set; }

        public YhlsItem Item { get; private set; }

        public Dictionary<string, GcPropValueItem> Props { get; private set; }

        /// <summary>The name of the script function that works the amount out instead, if any.</summary>
        public string JsfxForlua { get; set; }
    }

    /// <summary>
    /// The fee rows of a sub-part work; changes made between BeginPropertyChanged and
    /// EndPropertyChanged are told once, at the end.
    /// </summary>
    [Serializable]
    public class YhlsItemCollection : Collection<YhlsItem>
    {
        private int _updating;

        public void BeginPropertyChanged()
        {
            _updating++;
        }

        public void EndPropertyChanged()
        {
            if (_updating > 0)
                _updating--;
        }

        public bool IsUpdating
        {
            get { return _updating > 0; }
        }
    }

    /// <summary>
    /// The loop fee rows (循环费用) of a fee table.
    /// </summary>
    [Serializable]
    public class XhFlList : FlList
    {
    }

    /// <summary>
    /// A loop fee row.
    /// </summary>
    [Serializable]
    public class XhItem : FlItem
    {
    }

    /// <summary>
    /// The kinds of fee a fee row's code is taken as (取值类别).
    /// </summary>
    public enum QzLb
    {
        None,
        清单取费,
        甲结费用,
    }

    /// <summary>
    /// The fee kind found for a fee row's code: its kind and fee code.
    /// </summary>
    public class Qz
    {
        public QzLb Qzlb { get; set; }

        public string Flbm { get; set; }
    }

    /// <summary>
    /// The calculation of a sub-part work's fees: its base, its fee table and the fee plan.
    /// </summary>
    [Serializable]
    public class JisuanCalculation
    {
        public JisuanCalculation(JisuanItem item, FlTable flTable, string plan)
        {
            Item = item;
            FlTable = flTable;
            Plan = plan;
        }

        public JisuanItem Item { get; private set; }

        public FlTable FlTable { get; private set; }

        public string Plan { get; private set; }
    }

    /// <summary>
    /// The unit project a fee calculation works over.
    /// </summary>
    [Serializable]
    public class JisuanItem
    {
        public JisuanItem(Dwgc dwgc)
        {
            Dwgc = dwgc;
        }

        public Dwgc Dwgc { get; private set; }
    }
}
