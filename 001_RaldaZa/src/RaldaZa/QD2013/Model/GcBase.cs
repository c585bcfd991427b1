using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A project's cost base as the bill page of the fee adjustment (费用项调整) keeps it: the two
    /// sets of step totals (A步 to H步) of its cost summary (支出 and 第二步), its project
    /// information, and the summary lines' amounts the page sets (AdjustCSF).
    /// </summary>
    public class GcBase
    {
        public GcBase(Document document)
        {
            Document = document;
            MainProj = new GcProj(this);
        }

        public Document Document { get; private set; }

        public GcProj MainProj { get; private set; }

        public GcProj GetProj()
        {
            return MainProj;
        }

        /// <summary>
        /// The project's id in the history of the check.
        /// </summary>
        public string XmlId { get { return Document == null ? null : Document.Id; } }

        public GcStepTotals TheGcZjGljSj { get; } = new GcStepTotals();
        public GcStepTotals TheGcZzjGljSj { get; } = new GcStepTotals();

        public string GetGcZjGljSjlPropertyName()
        {
            return "TheGcZjGljSj";
        }

        public string GetGcZzjGljSjlPropertyName()
        {
            return "TheGcZzjGljSj";
        }

        /// <summary>
        /// The step totals kept under the name given.
        /// </summary>
        public GcStepTotals GetStepTotals(string propertyName)
        {
            return propertyName == GetGcZzjGljSjlPropertyName() ? TheGcZzjGljSj : TheGcZjGljSj;
        }

        public GcProjectInfo ProjectInfo { get; } = new GcProjectInfo();

        public GcMainCatalog MainGcCatalog { get; } = new GcMainCatalog();

        /// <summary>
        /// The amounts set on the summary lines, by line and by part number.
        /// </summary>
        public Dictionary<string, SortedList<int, double>> CsValues { get; } = new Dictionary<string, SortedList<int, double>>();

        public int 工程指标定额年份 { get; private set; }

        public void SetProp_工程指标定额年份(int year)
        {
            工程指标定额年份 = year;
        }

        public string GcQfpzInfo { get; private set; }

        public void SetGcQfpzInfo(string pricingMode)
        {
            GcQfpzInfo = pricingMode;
        }
    }

    /// <summary>
    /// The project a cost base belongs to.
    /// </summary>
    public class GcProj
    {
        private readonly GcBase _gcBase;

        public GcProj(GcBase gcBase)
        {
            _gcBase = gcBase;
        }

        /// <summary>
        /// The name of the value the history of the check keeps each project's records by.
        /// </summary>
        public string GetPropertyNameRequireExcludableFilter()
        {
            return "XmlId";
        }
    }

    /// <summary>
    /// The step totals (A步 to H步) of a cost summary.
    /// </summary>
    public class GcStepTotals
    {
        public double A步 { get; set; }
        public double B步 { get; set; }
        public double C步 { get; set; }
        public double D步 { get; set; }
        public double E步 { get; set; }
        public double F步 { get; set; }
        public double G步 { get; set; }
        public double H步 { get; set; }

        public GcStepTotals Copy()
        {
            return (GcStepTotals)MemberwiseClone();
        }
    }

    /// <summary>
    /// A cost base's project information: its named properties.
    /// </summary>
    public class GcProjectInfo
    {
        public List<GcElementProperty> ElementProperties { get; } = new List<GcElementProperty>();
    }

    public class GcElementProperty
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    /// <summary>
    /// A cost base's main catalog: its pricing date (ZXJ).
    /// </summary>
    public class GcMainCatalog
    {
        public string ZXJ { get; set; }
    }
}
