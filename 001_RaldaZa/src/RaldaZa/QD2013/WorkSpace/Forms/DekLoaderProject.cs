using System.Collections.Generic;
using System.Data;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.Units
{
    /// <summary>
    /// The rations of the project the ration correction window lists: one row a ration holding consumption lines, in the
    /// catalogs named in the paths table (every catalog when it names none). Its columns: Id, ParentId, 编号, 类别, 名称,
    /// 规格, 数量, 单价, 单位, 合价, 分项, and the consumption lines as "材料编号:含量" joined by ','.
    /// </summary>
    public class DekLoaderProject : DataTable
    {
        public DekLoaderProject(IDocumentWorkspace workspace, DataTable paths)
        {
            foreach (string column in new[] { "Id", "ParentId", "Bh", "Lb", "Mc", "Gg", "Sl", "Dj", "Dw", "Hj", "Fx", "Hl" })
                this.Columns.Add(column);
            var names = new HashSet<string>(paths == null ? Enumerable.Empty<string>() : paths.Rows.Cast<DataRow>().Select(r => r[0].ToString()));
            var catalogs = new List<GcCatalog>();
            workspace.Document.ForEachDescendants(c => { if (names.Count == 0 || names.Contains(c.Name)) catalogs.Add(c); });
            var seen = new HashSet<XmItem>();
            foreach (GcCatalog catalog in catalogs)
            {
                foreach (HLItem line in catalog.GetHlItems(false))
                {
                    XmItem de = line.GetXmItem();
                    if (de == null || !seen.Add(de))
                        continue;
                    string hl = string.Join(",", de.HLItems.Cast<HLItem>().Select(h => h.BH + ":" + h.SL));
                    this.Rows.Add(this.Rows.Count + 1, 0, de.BH, "定额", de.MC, null, de.SL, de.DJ, de.DW, de.HJ,
                        de.ParentXm == null ? catalog.Name : de.ParentXm.MC, hl);
                }
            }
        }
    }
}
