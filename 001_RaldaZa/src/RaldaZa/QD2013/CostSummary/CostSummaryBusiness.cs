using System.Collections.Generic;
using System.Linq;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// The checks and row lists the cost summary page (造价汇总) asks of a catalog's fee table.
    /// </summary>
    public class BllCommon
    {
        /// <summary>
        /// A table the page can show and work on: one with a row list.
        /// </summary>
        public bool CheckFyTable(FyTable table)
        {
            return table != null && table.FyItems != null;
        }

        /// <summary>
        /// A contract-price summary (发包类汇总表): its table's name speaks of 发包.
        /// </summary>
        public bool IsRenderXfFb(GcCatalog fxgc)
        {
            return fxgc != null && fxgc.FyTable != null && fxgc.FyTable.Name != null && fxgc.FyTable.Name.Contains("发包");
        }

        /// <summary>
        /// Takes the table's rows into (include) or out of the summary shown: each row is shown or hidden.
        /// </summary>
        public void OprIncludeFeeItem(GcCatalog fxgc, bool include)
        {
            foreach (FyItem item in GetFyItemsWithFxCol(fxgc.FyTable))
                item.Visible = include;
        }

        /// <summary>
        /// A fee-sharing table (费用分成表): its name speaks of 分成.
        /// </summary>
        public bool IsFyFchTable(FyTable table)
        {
            return table != null && table.Name != null && table.Name.Contains("分成");
        }

        /// <summary>
        /// The table's rows with their child rows, in the order the page shows them (the rows the 非均匀 columns stand on).
        /// </summary>
        public List<FyItem> GetFyItemsWithFxCol(FyTable table)
        {
            var result = new List<FyItem>();
            if (table == null || table.FyItems == null) return result;
            AddWithChildren(table.FyItems, result);
            return result;
        }

        private static void AddWithChildren(FyList list, List<FyItem> result)
        {
            foreach (FyItem item in list)
            {
                result.Add(item);
                if (item.FyItems != null)
                    AddWithChildren(item.FyItems, result);
            }
        }

        /// <summary>
        /// A pricing rule (计价规定) takes part in the calculation when it has a code.
        /// </summary>
        public bool FyItemInJjgd(string code)
        {
            return !string.IsNullOrEmpty(code);
        }
    }

    /// <summary>
    /// A fee template (费用模板) row: the kind of summary it belongs to and the name its rules match.
    /// </summary>
    public class FeeTemplate
    {
        public enum TemplateFeeType
        {
            工程竣工结算汇总,
        }

        /// <summary>
        /// The name the pricing rules are matched by.
        /// </summary>
        public string Type { get; set; }
    }

    /// <summary>
    /// The fee templates of a standard (费用标准).
    /// </summary>
    public class BllFeeTemplate
    {
        /// <summary>
        /// The template rows of the standard for the summary kind; the program ships no such template, so none.
        /// </summary>
        public IEnumerable<FeeTemplate> GetFeeItemsByBiaoZhun(string biaoZhun, FeeTemplate.TemplateFeeType type)
        {
            return Enumerable.Empty<FeeTemplate>();
        }
    }

    /// <summary>
    /// The pricing rules (计价规定, Jjyj.JjgdItems) by code (IndexName).
    /// </summary>
    public class BllJjgdFee
    {
        /// <summary>
        /// The codes a title stands for: a rule is its own title (the rules are not grouped).
        /// </summary>
        public IEnumerable<string> GetItemsByTitle(string code)
        {
            return new[] { code };
        }

        public void RemoveItem(Jjyj jjyj, string code)
        {
            foreach (JjgdItem item in jjyj.JjgdItems.Where(i => i.IndexName == code).ToList())
                jjyj.JjgdItems.Remove(item);
        }

        public void AddItem(Jjyj jjyj, string code, string name)
        {
            jjyj.JjgdItems.Add(new JjgdItem { IndexName = code, Text = name, Yn = true });
        }
    }

    /// <summary>
    /// The cost summary's 非均匀 (non-uniform) calculation and the tax codes the fee templates use.
    /// </summary>
    public class WjtzXmCalc2
    {
        /// <summary>
        /// The one set of tax codes all later calculations read.
        /// </summary>
        public static WjtzXmCalc2 Obj { get; } = new WjtzXmCalc2();

        // 临时税, 临时费 and 临时教育附加 codes of the template chosen.
        public string LinshuiBm { get; set; } = "0104";
        public string LinFeiBm { get; set; } = "0108";
        public string LinjiaoshuifujiaBm { get; set; } = "0120";

        /// <summary>
        /// Keeps each row's amount without its rate (je2021) for the non-uniform step and gives each row's code
        /// with the share (sqbl) it sends on.
        /// </summary>
        public static Dictionary<string, double> CalcFegldWithType(GcType gcType, Jjyj jjyj, List<FyItem> items, double zj,
            IEnumerable<JjgdItem> rules, bool sendRate)
        {
            var result = new Dictionary<string, double>();
            foreach (FyItem item in items)
            {
                item.je2021 = StringHelper.DoubleToStr(item.HJ, 2);
                string key = item.BL ?? item.MC ?? string.Empty;
                if (!result.ContainsKey(key))
                    result.Add(key, item.sqbl);
            }
            return result;
        }
    }

    /// <summary>
    /// Which standard (费用标准) a catalog follows, for the cost summary's table kind. The standards these name
    /// ship with no file of this program, so none matches.
    /// </summary>
    public static class BiaoZhunHelper
    {
        public static bool IsTjdBz(string biaoZhun) { return false; }
        public static bool IsGljsYuebbz(string biaoZhun) { return false; }
        public static bool IsGljqDiaoBoBiaoNew(string biaoZhun) { return false; }
        public static bool IsGljsma(string biaoZhun) { return false; }
        public static bool IsJgclManHs(string biaoZhun) { return false; }
        public static bool IsWzhtHs(string biaoZhun) { return false; }
    }

    /// <summary>
    /// The variables (变量) of a catalog's fee table.
    /// </summary>
    public static class VarsHelper
    {
        /// <summary>
        /// Works the catalog's cost summary out again, so its variables take the new template's values.
        /// </summary>
        public static void RefreshSetNewValue(GcCatalog fxgc)
        {
            if (fxgc != null && fxgc.FyTable != null && fxgc.FyTable.FyItems != null)
                fxgc.FyTable.DoCalcEx();
        }
    }
}

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// Numbers as the fee rows keep them in text.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// The value rounded to the digits, written without trailing zeros (950.5, not 950.50).
        /// </summary>
        public static string DoubleToStr(double value, int digits = 2)
        {
            return System.Math.Round(value, digits, System.MidpointRounding.AwayFromZero).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

namespace RaldaZa.QD2013.Resources
{
    /// <summary>
    /// The editor's settings the cost summary page reads.
    /// </summary>
    public class EditorSetting
    {
        private static readonly EditorSetting _instance = new EditorSetting();

        public static EditorSetting GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// "N": the row numbers (序号) are not edited by hand.
        /// </summary>
        public string ShowAsGdei { get; set; } = "Y";
    }

    /// <summary>
    /// The system parameters the cost summary page reads.
    /// </summary>
    public class SysParams
    {
        private static readonly SysParams _instance = new SysParams();

        public static SysParams GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// "True" shows the non-uniform (非均匀) columns.
        /// </summary>
        public string ShowFegl { get; set; } = "False";
    }
}
