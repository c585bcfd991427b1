using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    // The bill rows the index analysis's grids show (QdAnalyze.ZbViewModelItem), by their kind.

    /// <summary>The calculation kind of a row (主材料 ZCL among them).</summary>
    public enum CalcType
    {
        None = 0,
        ZCL,
    }

    /// <summary>The kind of a measure (CS) row: a semi-finished product (BCP) or a special one (SPT).</summary>
    public enum XmType
    {
        None = 0,
        BCP,
        SPT,
        // Where a bill item came from (XmItem.FromType): typed in, added by hand, added as a sub item.
        原始录入,
        手工添加,
        添加子目,
    }

    /// <summary>A row whose quantities are worked out again (its text changed: IsChangWb).</summary>
    public interface IReCalculate
    {
        bool IsChangWb { get; }
    }

    /// <summary>A ration (定额) row: its price source.</summary>
    public class Ds : Element { public string RsID { get; set; } }

    /// <summary>A ration row of a sub row (换算).</summary>
    public class HDs : Element { public string RsID { get; set; } }

    /// <summary>A measure row of a sub row.</summary>
    public class CsHItem : Element { public string RsID { get; set; } }

    /// <summary>A labour-material-machine (人材机) row.</summary>
    public class RcsItem : Element { public string RsID { get; set; } }

    /// <summary>A labour-material-machine row of a sub row.</summary>
    public class RcsHItem : Element { public string RsID { get; set; } }

    /// <summary>A bill (清单) row.</summary>
    public class QdItem : Element { public string RsID { get; set; } }

    /// <summary>A bill row of a sub row.</summary>
    public class QdHItem : Element { public string RsID { get; set; } }

    /// <summary>A measure (措施) row: its price source, waste unit count and kind.</summary>
    public class CS : Element
    {
        public string RsID { get; set; }
        public string ZlDWCount { get; set; }
        public XmType XmType { get; set; }
    }

    /// <summary>A measure row of a sub row.</summary>
    public class CSH : Element
    {
        public string RsID { get; set; }
        public string ZlDWCount { get; set; }
    }

    /// <summary>A bill row kept whole (合并清单).</summary>
    public class HQD : Element { }

    /// <summary>Rounding of the analysis's prices.</summary>
    public static class gclRound
    {
        /// <summary>The price rounded to two places.</summary>
        public static double RoundDecimalWholeNumber(double value)
        {
            return System.Math.Round(value, 2);
        }
    }

    /// <summary>The unit conversions of the analysis's prices (yuan for both).</summary>
    public static class GLOBALXZ
    {
        public const double DWtoY = 1;
        public const double UnitConvert = 1;
    }

    /// <summary>The units of a price source.</summary>
    public static class CxFormat
    {
        /// <summary>The unit shown for a price of the source: the row's own (a source names none here).</summary>
        public static void SetCxText(string rsId, ref string dw)
        {
        }
    }

    /// <summary>The waste units of a measure row.</summary>
    public static class GDVar
    {
        /// <summary>The unit of a waste count ("数量/单位"): the part after the "/", when there is one.</summary>
        public static void AnalyzeClWasteUnit(string count, ref string dw)
        {
            int slash = count == null ? -1 : count.IndexOf('/');
            if (slash >= 0 && slash < count.Length - 1)
                dw = count.Substring(slash + 1);
        }
    }

    /// <summary>The texts of the calculation kinds.</summary>
    public static class HZString
    {
        public static string ConvertToString(CalcType type)
        {
            return type == CalcType.None ? "" : type.ToString();
        }
    }

    /// <summary>The index settings of the rows.</summary>
    public static class GLOBALZB
    {
        /// <summary>The kinds whose feature factor (TZXS) follows their content and is not edited: none.</summary>
        public static List<CalcType> SetContentBindingTzxsTypes { get; } = new List<CalcType>();

        /// <summary>Whether the row's rise rate counts (a main material with a rate).</summary>
        public static bool IsConsiderUpRateBySubjectType(CalcType type, double upRate)
        {
            return type == CalcType.ZCL && upRate != 0;
        }
    }

    /// <summary>The calculation methods (计算方式) by number.</summary>
    public class CalcMethodList
    {
        public string GetCalcType(int number)
        {
            return number.ToString();
        }
    }

    public static class GlobalVar
    {
        public static CalcMethodList CalcMethods { get; } = new CalcMethodList();
    }
}

namespace RaldaZa.QdAnalyze
{
    /// <summary>The texts of the analysis's rows.</summary>
    public static class LibCalcAnalze
    {
        /// <summary>A bill number as shown: trimmed.</summary>
        public static string XmbhFormat(string bh)
        {
            return bh == null ? "" : bh.Trim();
        }
    }
}
