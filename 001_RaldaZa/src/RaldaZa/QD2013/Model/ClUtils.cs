/*
 * Category labels for materials and pure functions that test or remap a category label or a name.
 * Each method compares its input with these constants or fixed strings and returns a bool or one
 * of the labels. Nothing is cached or shared between calls. Several mappings fold different inputs
 * into one label, so the original category cannot be recovered from the result.
 */
using System;
using System.Linq;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 材料 坐标对应
    /// </summary>
    public  static class ClUtils
    {
        public const string ClClLb = "材料";

        public const string RgClLb = "人工";

        public const string JxClLb = "机械";

        public const string SbClLb = "设备";

        public const string ZcClLb = "主材";

        public const string JjClLb = "基价";

        public const string FcClLb = "辅材";

        /// <summary>
        /// Holds the same text as ClClLb, so a comparison cannot tell an empty category from plain
        /// material.
        /// </summary>
        public const string EmptyClLb = "材料";



        /// <summary>
        /// 设备，轮胎，钢丝绳,
        /// 橡胶带,镔铁 胶带
        /// </summary>
        /// <returns></returns>
        public static bool IsSpTon(string lb)
        {
            // Tests by containment, not equality: any label containing 钢丝绳, 设备, 轮胎 or 机械能源 counts.
            return IsTonOrSjMc(lb);
        }

        public static bool IsJjclLb(string lb)
        {
            return JjClLb == lb;
        }

        public static bool IsJJ(string cc)
        {
            // True for any text containing 基价, such as 补充基价; null or empty gives false.
            return !cc.IsNullOrEmpty() && cc.Contains("基价");
        }

        public static bool IsBcpLb(string lb)
        {
            // Matches exact labels only. 主材 itself is not accepted here, while IsBcpLb2 accepts it
            // but leaves out 补充主材 and 串联件主材.
            return lb == "补充主材"
                   || lb == "串联件主材"
                   || lb == "补充材料"
                   || lb == "补充辅材"
                   || lb == "补充设备"
                   || lb == "补充机械"
                   || lb == "补充人工费"
                   || lb == "自主材料";
        }


        public static bool IsBcpLb2(string lb)
        {
            return lb == "补充材料"
                   || lb == "补充辅材"
                   || lb == "补充设备"
                   || lb == ZcClLb
                    || lb == "补充机械"
                   || lb == "补充人工费"
                   || lb == "自主材料";
        }

        public static bool IsTonOrSjMc(string mc)
        {
            // Uses substring tests, so a null mc throws.
            return mc.Contains("钢丝绳")
                   || mc.Contains("设备")
                   || mc.Contains("轮胎")
                   || mc.Contains("机械能源");
        }
        /// <summary>
        /// 材料类别变为 人工，机械
        /// 传入的参数基价类型不同
        /// </summary>
        /// <param name="lb"></param>
        /// <returns></returns>
        public static string GetRgClJxLb(string lb)
        {
            //不变的类别
            var var = new[] { FcClLb, ZcClLb, SbClLb };
            // 辅材, 主材, 设备 and 人工 are kept. 材料 becomes 设备, and every other label, null and empty
            // included, becomes 机械.
            if (var.Contains(lb))
            {
                return lb;
            }
            

        
            if (lb == RgClLb)
            {
                return RgClLb;
            }
            if (lb == ClClLb)
            {
                return SbClLb;
            }
            return JxClLb;
        }

        /// <summary>
        /// 由单位定义默认材料类别
        /// </summary>
        /// <param name="dw"></param>
        /// <param name="deflb"></param>
        /// <returns></returns>
        public static string GetClLbByDw(string dw, string deflb = ClClLb)
        {
            // The 主材 test compares the raw unit before any trimming. A unit of 台, after ToUpper
            // and Trim, gives 主材; anything else gives deflb.
            if (dw.IsNullOrEmpty() || dw == ZcClLb)
            {
                return deflb;
            }
            dw = dw.ToUpper().Trim();
            if (dw == "台")
            {
                return ZcClLb;
            }
            return deflb;
        }

        /// <summary>
        /// 如果世材料机械设备主材类别
        /// </summary>
        /// <returns></returns>
        public static string GetRgClJxSbLb(string lb)
        {
            //不变的类别
            var var = new[] {RgClLb, JxClLb, SbClLb, ClClLb};
            // Labels other than 人工, 机械, 设备 and 材料 fold to 材料. For example, 主材 becomes 材料 here, but
            // GetRgClJxSbZcLb keeps it.
            if (var.Contains(lb))
            {
                return lb;
            }

            return ClClLb;
        }

        /// <summary>
        /// 如果世材料机械设备主材类别
        /// </summary>
        /// <returns></returns>
        public static string GetRgClJxSbZcLb(string lb)
        {
            //不变的类别
            var var = new[] { RgClLb, JxClLb, SbClLb, ZcClLb };
            if (var.Contains(lb))
            {
                return lb;
            }

            return ClClLb;
        }

        /// <summary>
        ///  材料编码  定额管理费计算方式  划类 1 人材机费    2 管理费   3利润  4 除税价
        ///  基价 人工费   机械费 管理费 单项扩大费    利润 其他   不换算调整  招制标控制价
        ///  连州 4  不换算调整
        /// </summary>
        /// <returns></returns>
        public static string DzGyfs2Gyfs(string gyfs)
        {
            // "1" gives 人工, "2" gives 机械, "3" gives 设备, "5" gives 材料, and "7" or "8" give 辅材. Any
            // other code, "4" and "6" included, gives an empty string.
            switch (gyfs)
            {
                case "1":
                    return RgClLb;
                case "2":
                    return JxClLb;
                case "3":
                    return SbClLb;
                case "5":
                    return ClClLb;
                case "7":
                    return FcClLb;
                case "8":
                    return FcClLb;
                default:
                    return string.Empty;
            }
        }


        /// <summary>
        ///材料类别转换
        /// </summary>
        /// <returns></returns>
        public static string DzClLb2Cllb(string cllb, string clmc)
        {
            // Blank input defaults to 人工. The mapping to 机械能源 needs the two-character "02",
            // whereas "1" and "5" are single characters. "数字" chooses 设备 or 材料 from the name
            // through IsTonOrSjMc, and unknown codes pass through unchanged.
            if (string.IsNullOrWhiteSpace(cllb))
            {
                return RgClLb;
            }
            switch (cllb)
            {
                case "1":
                    return RgClLb;
                case "02":
                    return "机械能源";
                case "5":
                    return FcClLb;
                case "数字":
                    return IsTonOrSjMc(clmc) ? SbClLb : ClClLb;
                case "市材":
                    return ClClLb;
                default:
                    return cllb;
            }
        }

        /// <summary>
        /// 通过材料类别判断是不是人工
        /// </summary>
        /// <param name="lb"></param>
        /// <returns></returns>
        public static bool IsRgCl(string lb)
        {
            return lb == ClUtils.RgClLb;
        }


        /// <summary>
        /// 非人工 是 非正常定额
        /// </summary>
        /// <param name="lb"></param>
        /// <returns></returns>
        public static bool IsZyClOrSbCllb(string lb)
        {
            // True only for 辅材 and 设备.
            return lb == FcClLb || lb == SbClLb;
        }
    }
}
