/*
 * Sorts list items by category text into technical measures, other measures and ordinary items,
 * tests an item-number prefix, and holds shared colours, a font and three recall switches. The
 * switches are read through their properties and set only through the setter methods.
 */
using System;
using System.Drawing;
using RaldaZa.QD2013.QDBusiness.工程历史数据查询;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 清单数据的类别判断、显示颜色与调用选项
    /// </summary>
    public static class QBusiness
    {
        public static Color fbfxColor = Color.Black;
        public static Color jsxmColor = Color.DarkGreen;
        public static Color csfColor = Color.DarkBlue;
        public static Font DefaultFont = new Font("宋体", 9F);

        /// <summary>调用时保留单价</summary>
        public static bool KeepDjWhenHs { get; private set; }
        /// <summary>调用时替换工程量</summary>
        public static bool ReplaceSl { get; private set; }
        /// <summary>调用后到下一条清单</summary>
        public static bool Continue { get; private set; }

        /// <summary>技术措施项目（类别含"技术"）</summary>
        public static bool IsJsxm(QdInfo info)
        {
            // An ordinal, case-sensitive substring test: "技术措施" counts as technical.
            return info.LB != null && info.LB.Contains("技术");
        }

        /// <summary>其他措施费（类别含"措施"而非技术措施）</summary>
        public static bool IsCsf(QdInfo info)
        {
            // A category containing both "技术" and "措施" is already technical, so it never counts
            // here; "其他措施" does. The three tests therefore never overlap.
            return info.LB != null && info.LB.Contains("措施") && !IsJsxm(info);
        }

        /// <summary>分部分项（其余有类别的清单）</summary>
        public static bool IsFbfx(QdInfo info)
        {
            // A null or empty category falls into none of the three groups.
            return !string.IsNullOrEmpty(info.LB) && !IsJsxm(info) && !IsCsf(info);
        }

        /// <summary>完整行：编号以 QEY 开头</summary>
        public static bool IsQeyJBRRow(string qdbh)
        {
            // Case-insensitive, so "qey01" counts as well as "QEY01"; a null number is false.
            return qdbh != null && qdbh.StartsWith("QEY", StringComparison.OrdinalIgnoreCase);
        }

        public static void SetKeyDataKeepDjWhenHs(bool value)
        {
            KeepDjWhenHs = value;
        }

        public static void SetKeyDataReplaceSl(bool value)
        {
            ReplaceSl = value;
        }

        public static void SetKeyDataContinue(bool value)
        {
            Continue = value;
        }
    }
}
