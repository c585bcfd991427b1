using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare
{
    /// <summary>
    /// 自动换算: one ration the conversion check looks at. Element is the ration, Expend its bill item,
    /// OfficeDocument.Path the folder the rule files (Plugins\Sett-auto\) sit in, CrHsItems the conversions the ration
    /// may need (one row each, matched against the rules, Def 1 when the ration needs it). AutoHsRepair is the repair
    /// the check found for it, if any.
    /// </summary>
    public class AutoHsElement
    {
        public XmItem Element { get; set; }

        public object Expend { get; set; }

        public object GczbBzxl { get; set; }

        public object DsSt { get; set; }

        public BaseAutoHsRepair AutoHsRepair { get; set; }

        public AutoHsOfficeDocument OfficeDocument { get; set; }

        /// <summary>
        /// "0" a ration (the rules of DeFilter), another value a unit price (DjFilter).
        /// </summary>
        public string ElementType { get; set; } = "0";

        /// <summary>
        /// The filter value a conversion takes by default: a row whose rule's filter value equals it is chosen (Def 1).
        /// </summary>
        public string ElementDefault { get; set; } = "";

        public List<AutoHsCrHsItem> CrHsItems { get; set; } = new List<AutoHsCrHsItem>();
    }

    /// <summary>
    /// A conversion row of a ration the rules are matched against (AutoHsMate.ElementMate reads its properties by
    /// name, |@BH, |@MC, |@DW): the code, name and unit of one of the ration's lines, and what the check sets on it:
    /// GroupName (the rule matched, the conversion), Def (1: the ration needs it), CrHsMc.
    /// </summary>
    public class AutoHsCrHsItem
    {
        public AutoHsCrHsItem(HLItem line, int rowIndex)
        {
            this.Line = line;
            this.RowIndex = rowIndex;
            this.BH = line.BH;
            this.MC = line.MC;
            this.DW = line.DW;
        }

        public string BH { get; private set; }

        public string MC { get; private set; }

        public string DW { get; private set; }

        /// <summary>
        /// The ration's line the row stands for; a conversion the ration needs changes it.
        /// </summary>
        public HLItem Line { get; private set; }

        /// <summary>
        /// The row's place among the ration's lines (the check lists the rows no rule matched by it).
        /// </summary>
        public int RowIndex { get; private set; }

        /// <summary>
        /// The row has nothing to convert (a line of no quantity); the check passes it by.
        /// </summary>
        public bool IsHsNothing
        {
            get { return this.Line.SL == 0; }
        }

        /// <summary>
        /// "0": the row's conversion is adjusted by hand and the check leaves it; "1": automatic (ProcHsDjType).
        /// </summary>
        public string HsWvaeType { get; set; }

        /// <summary>
        /// Sets how the row's conversion goes: automatic, as every row of a ration's lines.
        /// </summary>
        public void ProcHsDjType()
        {
            this.HsWvaeType = "1";
        }

        /// <summary>
        /// The row was checked against the rules.
        /// </summary>
        public bool checkQdg2 { get; set; }

        /// <summary>
        /// The conversion the row needs: the name of the rule matched (null: none).
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// 1: the ration needs the row's conversion (the check's choice); 0: not.
        /// </summary>
        public int Def { get; set; }

        /// <summary>
        /// The name the row's line takes with the conversion (null: it keeps its own).
        /// </summary>
        public string CrHsMc { get; set; }

        /// <summary>
        /// The row's conversion goes by a characteristic of the bill (isMxTz; isMxTz2 the second one of
        /// DataTablInfo.XmTzItems), with the rule's text RowInfo; a line's row goes by none.
        /// </summary>
        public bool isMxTz { get; set; }

        public bool isMxTz2 { get; set; }

        public string RowInfo { get; set; }

        public AutoHsDataTablInfo DataTablInfo { get; set; } = new AutoHsDataTablInfo();
    }

    /// <summary>
    /// The characteristics a conversion row goes by.
    /// </summary>
    public class AutoHsDataTablInfo
    {
        public List<XmTzItem> XmTzItems { get; } = new List<XmTzItem>();
    }

    /// <summary>
    /// The folder the rule files are read from, ending with a separator (the checks join it by plain concatenation).
    /// </summary>
    public class AutoHsOfficeDocument
    {
        public string Path { get; set; }
    }
}
