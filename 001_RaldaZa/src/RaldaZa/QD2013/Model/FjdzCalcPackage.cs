using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The kinds of a bill item's lines the totals are taken by.
    /// </summary>
    public enum GljType
    {
        人工,
        材料,
        机械,
        主材,
        设备,
    }

    /// <summary>
    /// A project's worked-out totals as the exchange-file exports read them: the fee rows by name
    /// (Calc), the bill items' worked-out info (CalcBasedQd) and the bill items' direct amount
    /// (TotalQdCalcZLF).
    /// </summary>
    public class QdGljCalcPackage
    {
        private readonly Document document;

        public QdGljCalcPackage(Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// A fee row's total by its name; a name the project's calculation does not give is 0.
        /// </summary>
        public QdCalcTotals Calc
        {
            get { return new QdCalcTotals(document); }
        }

        public QdCalcBasedQd CalcBasedQd
        {
            get { return new QdCalcBasedQd(document); }
        }

        /// <summary>
        /// The bill items' amount: quantity × unit price, summed over the project.
        /// </summary>
        public double TotalQdCalcZLF
        {
            get { return CalcBasedQd.QdCalcedInfo.Sum(i => i.ComSum); }
        }
    }

    public class QdCalcTotals
    {
        private readonly Document document;

        public QdCalcTotals(Document document)
        {
            this.document = document;
        }

        public QdCalcTotal this[string name]
        {
            get
            {
                // The fee rows of the project by name: the rows of its fee tables named so, summed.
                double value = 0;
                document.ForEachDescendants(c =>
                {
                    if (c.FyTables != null)
                        foreach (FyTable table in c.FyTables.OfType<FyTable>())
                            value += table.FindItems(i => i.MC == name).Sum(i => i.HJ);
                });
                return new QdCalcTotal { Name = name, Total = value };
            }
        }
    }

    public class QdCalcTotal
    {
        public string Name { get; set; }
        public double Total { get; set; }
    }

    public class QdCalcBasedQd
    {
        private readonly Document document;

        public QdCalcBasedQd(Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// One entry a bill item of the project.
        /// </summary>
        public IEnumerable<QdCalcedInfo> QdCalcedInfo
        {
            get
            {
                var items = new List<QdCalcedInfo>();
                document.ForEachDescendants(c =>
                {
                    if (c.XmItems != null)
                        items.AddRange(c.XmItems.OfType<XmItem>().Select(x => new QdCalcedInfo(x)));
                });
                return items;
            }
        }
    }

    public class QdCalcedInfo
    {
        public QdCalcedInfo(XmItem item)
        {
            QDInfo = new QdInfo(item);
        }

        public QdInfo QDInfo { get; private set; }

        /// <summary>
        /// Whether the item has been worked out (it has a quantity).
        /// </summary>
        public bool IsCalced
        {
            get { return QDInfo.Item.SL != 0; }
        }

        public double ComSum
        {
            get { return QDInfo.Item.SL * QDInfo.Item.DJ; }
        }
    }

    /// <summary>
    /// A bill item as the worked-out info names it.
    /// </summary>
    public class QdInfo
    {
        public QdInfo(XmItem item)
        {
            Item = item;
        }

        public XmItem Item { get; private set; }

        /// <summary>
        /// Whether the item is one of the material-fee items (材料费类) the measures are taken
        /// without; no item of this model is marked so.
        /// </summary>
        public bool IsClfl
        {
            get { return false; }
        }
    }
}
