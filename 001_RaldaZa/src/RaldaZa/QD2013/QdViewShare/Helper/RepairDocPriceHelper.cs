/*
 * Recomputes stored price fields on a document's bill items from a freshly built table. DoRepair
 * runs DoActiveXmsl on the root item list, builds a QdTable from it and calls InitData. It then
 * updates each row's element according to its kind: Fx, Xmze and Xmzcl for IsXm rows, Xmze and
 * Xmzcl for IsDbyXm rows, and Fx, Gh and Pfgh for IsXj, IsZm and IsDbyZm rows. DoActiveXmsl runs
 * again at the end.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.Excel.Core;

namespace RaldaZa.QD2013.QdViewShare.Helper
{
    public class RepairDocPriceHelper
    {
        public static void DoRepair(Document d)
        {
            ClHzHelper.DoActiveXmsl(d.GcCatalog.BindXm);
            var gcCatalog = d.GcCatalog;
            var qdtable = QdTable.CreatFromXmItem(gcCatalog.BindXm);
            qdtable.InitData();
            foreach (CDataRow row in qdtable.SheetCore)
            {
                if (row.Element.IsXm)
                {
                    // IsXm rows first have their material row repaired through the row's
                    // PropertyBag; Fx is then derived from Fy and the catalog's XmGczj_Sbf.
                    APluginUtil_g.RepairClRow(row.PropertyBag);
                    row.Element.SetValueWithOnlyPriceMode(Element.ColName.Fx,
                        CxHelper.GetFxBySb(row.Element.Fy, gcCatalog.XmGczj_Sbf));
                }

                // IsXm rows match this block as well as the previous one, so they also take Xmze
                // and Xmzcl, from the table's 合价 and 定额材料费 columns.
                if (row.Element.IsXm || row.Element.IsDbyXm)
                {
                    row.Element.SetValueWithOnlyPriceMode(Element.ColName.Xmze,
                        row.GetData(RaldaZa.QD2013.Excel.QCol.合价));
                    row.Element.SetValueWithOnlyPriceMode(Element.ColName.Xmzcl,
                        row.GetData(RaldaZa.QD2013.Excel.QCol.定额材料费));
                }

                if (row.Element.IsXj || row.Element.IsZm || row.Element.IsDbyZm)
                {
                    row.Element.SetValueWithOnlyPriceMode(Element.ColName.Fx,
                        CxHelper.GetFxBySb(row.Element.Fy, gcCatalog.XmGczj_Sbf));
                    // Gh and Pfgh use the same formula over Sgf, Jxf and Zcf; Gh uses XmGczj_Sbf
                    // and Pfgh uses XmGczj_PfSbf.
                    row.Element.SetValueWithOnlyPriceMode(Element.ColName.Gh,
                        CxHelper.GetGhBySb(row.Element.Sgf, row.Element.Jxf, row.Element.Zcf,
                            gcCatalog.XmGczj_Sbf));
                    row.Element.SetValueWithOnlyPriceMode(Element.ColName.Pfgh,
                        CxHelper.GetGhBySb(row.Element.Sgf, row.Element.Jxf, row.Element.Zcf,
                            gcCatalog.XmGczj_PfSbf));
                }
            }
            ClHzHelper.DoActiveXmsl(d.GcCatalog.BindXm);
        }
    }
}
