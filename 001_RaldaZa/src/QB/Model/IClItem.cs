/*
 * Contract for a material row that can nest: Items yields child rows and MatchZyItems holds
 * matched rows, next to ParentId. The members fall into ZY-prefixed export fields, DEB-prefixed
 * fields and a larger set of row, kind and cost fields. The contract holds no logic, so every rule
 * about these values lies with the implementers.
 */
using System.Collections.Generic;
using QB.Core.EnumType;

namespace QB.Model
{
    /// <summary>
    /// A material row of QB (ClItem): its kind, its main-material (ZY…) export fields, the quota
    /// fields of the main-item table (DEB…) and the match data of the main-material list.
    /// </summary>
    public interface IClItem
    {
        long ParentId { get; set; }
        ClType ClType { get; set; }
        CatalogType CatalogType { get; set; }
        /// <summary>
        /// Read-only in the contract: callers walk the children through it but cannot replace the
        /// sequence, and how children are added is left to implementers.
        /// </summary>
        IEnumerable<IClItem> Items { get; }

        string ZYBH { get; set; }
        string ZYXH { get; set; }
        string ZYMC { get; set; }
        string ZYGG { get; set; }
        string ZYDW { get; set; }
        string ZYZCZLD { get; set; }
        string ZYCLLY { get; set; }
        /// <summary>
        /// The ZY and DEB money fields are decimal, while the row cost fields further down are
        /// double; moving values between them needs an explicit cast and can lose decimal
        /// precision.
        /// </summary>
        decimal ZYXZRgF { get; set; }
        decimal ZYXZClF { get; set; }
        decimal ZYXZJxF { get; set; }
        decimal ZYXZZgjF { get; set; }
        decimal ZYXZQtF { get; set; }
        decimal ZYXZFlF { get; set; }
        decimal ZYGCJE { get; set; }

        string DEBEXSM { get; set; }
        string DEBFDM { get; set; }
        string DEBDW { get; set; }
        decimal DEBDJJE { get; set; }
        string SBSM { get; set; }
        string DEBBZ { get; set; }
        string DEBZDMZ { get; set; }
        bool LockMark { get; set; }

        int XuHao { get; set; }
        int RowID { get; set; }
        int RowType { get; set; }
        int RowPriority { get; set; }
        int ZYState { get; set; }
        bool IsZY { get; set; }
        bool IsJG { get; set; }
        bool IsAssign { get; set; }
        string ClBH { get; set; }
        string ClName { get; set; }
        string ClSpec { get; set; }
        string ClLB { get; set; }
        string CllbName { get; set; }
        /// <summary>
        /// ClJE here and CLJE below are distinct members that differ only in letter case; C# keeps
        /// them apart, so take care to pick the right one.
        /// </summary>
        double ClJE { get; set; }
        double ClSL { get; set; }
        double Qty { get; set; }
        double XiaoJi { get; set; }
        double RGJE { get; set; }
        double CLJE { get; set; }
        double JXJE { get; set; }
        double ZJGCJE { get; set; }
        double GLJE { get; set; }
        double ZYRGCost { get; set; }
        double ZYCLCost { get; set; }
        double ZYJXCost { get; set; }
        double ZYJGCost { get; set; }
        double ZYGLJECost { get; set; }
        List<IClItem> MatchZyItems { get; set; }
        string ClDW { get; set; }
        bool CLDJF { get; set; }
        double XiuGaiMaJE { get; set; }
    }
}
