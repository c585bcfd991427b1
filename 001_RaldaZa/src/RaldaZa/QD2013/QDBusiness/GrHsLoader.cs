using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// A ration as the group conversion dialog (GrHsForm) lists it: the bill code it sits under, its kind, the
    /// texts the dialog shows and takes over from a conversion line, and the place of its row. The rations
    /// (XmItem) are their own rows, so a tick on a row reaches the ration.
    /// </summary>
    public interface Loader
    {
        string CQDBH { get; }
        ItemClass Bz { get; }
        string CLDJ { get; set; }
        string CZY { get; set; }
        string CGCJ { get; set; }
        string CGDJ { get; set; }
        double XSDJ { get; set; }
        double XSF { get; set; }
        string CLYJ { get; set; }
        string CLF { get; set; }
        string DW { get; set; }
        string BZ { get; set; }
        string CNAME { get; set; }
        string CXMD { get; }
        string CREMARK { get; }
        object Ration { get; }
        object LxSysInfoObj { get; set; }
        void SetList(int index);
    }

    /// <summary>
    /// The kind of a listed ration: an ordinary ration, or one a conversion line (HLS) stands for.
    /// </summary>
    public enum ItemClass
    {
        定额,
        HLS
    }

    /// <summary>
    /// The ration kinds the group conversion dialog groups by; CXMD3 marks an added item (增项).
    /// </summary>
    public static class NgzdLoader
    {
        public const string CXMD3 = "增项";
    }

    /// <summary>
    /// A ration that is an adjustment factor (调整系数): the point it adjusts (CPoint) and the name, row and code it
    /// is listed with.
    /// </summary>
    public class AdjustFactor
    {
        public string CName { get; set; }
        public string CPoint { get; set; }
        public int Index { get; set; }
        public string BH { get; set; }
    }

    /// <summary>
    /// Reports for the conversion dialogs.
    /// </summary>
    public static class QDTool
    {
        /// <summary>
        /// The status line for a conversion group on a ration: the group, the rations given it covers and the
        /// conversion items it holds for the ration.
        /// </summary>
        public static string ReportQdhs(CgHsGroup hsGroup, IEnumerable<XmItem> xmItems, XmItem ration)
        {
            int covered = xmItems.SelectMany(item => item.IsQd || item.ItemKind == XmItemKind.Qingdan ? item.XmItems.Cast<XmItem>() : new[] { item })
                .Count(de => hsGroup.HsItems.Count == 0 || hsGroup.HsItems.Any(hs => hs.IsMatch(de.BH)));
            int items = hsGroup.HsItems.Count(hs => hs.IsMatch(ration.BH));
            return hsGroup.Name + ": " + covered + " 条定额适用, " + ration.BH + " 有 " + items + " 项换算";
        }
    }
}
