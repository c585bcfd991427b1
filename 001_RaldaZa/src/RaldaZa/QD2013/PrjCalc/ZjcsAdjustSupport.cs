using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// The measure-fee helpers of the project's measure-fee adjustment (ZjcsAdjustHelper).
    /// </summary>
    public static class CsXmHelper
    {
        /// <summary>
        /// Works the unit's measure fee out by the building (the amount per person the function gives) for the
        /// project and returns it.
        /// </summary>
        public static double AdjustUnitForZjcsfy(ProjectCalctor calctor, Document doc, Func<double> adjust)
        {
            return adjust == null ? 0.0 : adjust();
        }

        /// <summary>
        /// Sets the fee row's base JS and works its amount HJ out (JS × FL / 100, JS when it has no rate, as a fee
        /// table is worked out); returns the amount, 0 for no row. The row's rate stays as it is.
        /// </summary>
        public static double SetFyItemValue(FyItem fy, double js, bool keepRate)
        {
            if (fy == null)
                return 0.0;
            fy.JS = js;
            fy.HJ = FyItem.RoundValue(fy.FL == 0 ? js : js * fy.FL / 100);
            return fy.HJ;
        }
    }

    /// <summary>
    /// The values of a project's codes a measure-fee formula reads (CalcFunctions.GetCodeValue).
    /// </summary>
    public class CalcFunctions
    {
        private readonly Document _doc;

        public CalcFunctions(Document doc, object context)
        {
            _doc = doc;
        }

        /// <summary>
        /// The value of the code: the amount (HJ) of a fee row of the project's own tables with that code; NaN when
        /// none has it.
        /// </summary>
        public double GetCodeValue(string code)
        {
            if (_doc == null)
                return double.NaN;
            var row = _doc.GetOwnFyRows(true).FirstOrDefault(fy => string.Equals(fy.BL, code, StringComparison.OrdinalIgnoreCase));
            return row == null ? double.NaN : row.HJ;
        }
    }

    public static class NumberUtils
    {
        /// <summary>
        /// The value rounded half away from zero to the given places.
        /// </summary>
        public static double GetFloat(int places, double value)
        {
            return Math.Round(value, places, MidpointRounding.AwayFromZero);
        }
    }

    public static class ListUtils
    {
        public static bool IsNullOrEmpty<T>(ICollection<T> list)
        {
            return list == null || list.Count == 0;
        }
    }

    /// <summary>
    /// The ways a project's measure fee is taken, by the text (说明) a project's context names them with.
    /// </summary>
    public class CalculateRatioFyType
    {
        public static readonly CalculateRatioFyType ByTotalPrice = new CalculateRatioFyType("总造价的百分比");
        public static readonly CalculateRatioFyType ByBuild = new CalculateRatioFyType("按面积");

        private CalculateRatioFyType(string text)
        {
            说明 = text;
        }

        public string 说明 { get; private set; }
    }

    /// <summary>
    /// The budget numbers (预算序列号) of the special rows of a project's price fee table.
    /// </summary>
    public static class SpecialRowSymbol
    {
        public const string 职工教育经费调整 = "职工教育经费调整";
        public const string 工程保险费调整 = "工程保险费调整";
        public const string 人工费调整 = "人工费调整";
        public const string 建筑场地占用费 = "建筑场地占用费";
        public const string 残土弃置费 = "残土弃置费";
    }

    /// <summary>
    /// A unit price item of the calculator's tables (found by its shown name).
    /// </summary>
    public class UGjItem
    {
        public string DisplayName { get; set; }
    }

    /// <summary>
    /// The calculator of the program's projects, as the measure-fee adjustment looks unit price items up.
    /// </summary>
    public static class ProjectCalculatorFactory
    {
        public static ProjectUGjCalculator PrjectCalculator { get; } = new ProjectUGjCalculator();
    }

    /// <summary>
    /// Finds the unit price items by their shown name; the program keeps none, so none is found.
    /// </summary>
    public class ProjectUGjCalculator
    {
        public UGjItem FindUGJItemByDisplayName(string name, bool create)
        {
            return null;
        }
    }

    /// <summary>
    /// The options of the measure-fee adjustment (ProjectCalctor.ZtfxOpt): the kind of codes it adjusts.
    /// </summary>
    public class ZtfxOption
    {
        public int adjustCodeKind { get; set; }
    }

    /// <summary>
    /// The configuration file of the measure-fee adjustment rules (ProjectCalctor.WjtzXmCfgMgr): kept as a local
    /// file beside the program (SystemData/SystemConfig/CsXmWjtzXmCfg.xml); none is shipped.
    /// </summary>
    public class WjtzXmCfgManager
    {
        public List<string> RecentServerFileProvider { get; } = new List<string>();

        /// <summary>
        /// The local file of the rules and the name it has on the server.
        /// </summary>
        public WjtzXmCfgFile GetLocalFileName(string area)
        {
            var name = "CsXmWjtzXmCfg" + (area ?? "") + ".xml";
            return new WjtzXmCfgFile
            {
                LocalFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "SystemConfig", name),
                ServerPath = name
            };
        }
    }

    public class WjtzXmCfgFile
    {
        public string LocalFile { get; set; }
        public string ServerPath { get; set; }
    }

    public partial class ProjectCalctor
    {
        /// <summary>
        /// The options of the measure-fee adjustment.
        /// </summary>
        public ZtfxOption ZtfxOpt { get; } = new ZtfxOption();

        /// <summary>
        /// The configuration file of the measure-fee adjustment rules.
        /// </summary>
        public WjtzXmCfgManager WjtzXmCfgMgr { get; } = new WjtzXmCfgManager();
    }
}
