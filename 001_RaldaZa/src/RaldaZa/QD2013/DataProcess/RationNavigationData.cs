/*
 * Holds the shared vocabulary of ration navigation: column-name constants for the category, ration
 * and tree tables, the supplementary-kind enum, a wrapper that shows any cell value as text, and
 * the row type that navigation returns. The constants are plain strings, so renaming one changes
 * the column that the navigation code reads or writes.
 */
using System.Data;

namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    /// 定额导航的表字段名：类别表（GCType_BH 类别编号、GCType 类别名称、DingE_BH 上级类别编号，顶层为空）与
    /// 定额表（DeBh 定额编号，其余为定额库的列）
    /// </summary>
    public static class ChildDataName
    {
        public const string GCType_BH = "GCType_BH";
        public const string GCType = "GCType";
        public const string DingE_BH = "DingE_BH";
        public const string DeBh = "DeBh";
        public const string DeMc = "DeMc";
        public const string DeDw = "DeDw";
        /// <summary>
        /// The four price columns are named with the Chinese text itself, unlike the other fields.
        /// </summary>
        public const string DeJj = "基价";
        public const string DeRgf = "基价人工费";
        public const string DeClf = "基价材料费";
        public const string DeJxf = "基价机械费";
        public const string GljtId = "GljtId";
        public const string GljtName = "GljtName";
        public const string GljBh = "GljBh";
        public const string GljName = "GljName";
        public const string GljDw = "GljDw";
        public const string FMoney = "FMoney";
        public const string QdBh = "QdBh";
        public const string QdName = "QdName";
        public const string GcName = "GcName";
    }

    /// <summary>
    /// 定额导航树表的行号字段：sys_Id 行号，parentId 上级行号（顶层为 -1），sys_nodeType 行的种类（"1" 分组，"2" 定额）
    /// </summary>
    public static class TreeColumnName
    {
        public const string sys_Id = "sys_Id";
        public const string parentId = "parentId";
        public const string sys_nodeType = "sys_nodeType";
        public const string sys_pId = "sys_pId";
        public const string sys_nodeLevel = "sys_nodeLevel";
    }

    /// <summary>
    /// 定额库行的补充种类
    /// </summary>
    public enum SupTypeEnm
    {
        /// <summary>
        /// None is 0, the value of an unset field.
        /// </summary>
        None = 0,
        RationSonType = 1,
        RationFSonType = 2,
        PersSonType = 3,
        PersFSonType = 4,
        ClkSonType = 5,
        ClkFSonType = 6
    }

    /// <summary>
    /// 定额库一行的一个值：原值（FmtDataSameAsPyh）与显示的文字（FmtVirDtToShow）
    /// </summary>
    public class VirtualDataForBasics
    {
        private readonly object _data;

        public VirtualDataForBasics(object data)
        {
            _data = data;
        }

        public object FmtDataSameAsPyh()
        {
            return _data;
        }

        public string FmtVirDtToShow()
        {
            // A null value shows as an empty string; any other value shows as its ToString text,
            // so DBNull.Value also gives an empty string.
            return _data == null ? string.Empty : _data.ToString();
        }
    }

    /// <summary>
    /// 定额导航读到的一行（类别或定额）：父定额编码是它所在的上级（类别行为上级类别的 ID，定额行为所属类别的 ID，顶层为 "-1"）
    /// </summary>
    public class RationNavigationRow
    {
        /// <summary>
        /// Codes are kept as text, so the top-level parent is the string -1, not a number.
        /// </summary>
        public string 定额编码 { get; set; }

        public string 父定额编码 { get; set; }

        public string 名称 { get; set; }

        public DataRow Row { get; set; }
    }
}
