using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;

namespace 费用编辑.Actions
{
    /// <summary>
    /// The project state a fee view's commands read (FeeViewAction._LastWjtz): the sub-project
    /// whose fee table the view shows (CurFxgc), every sub-project's table of that kind by its
    /// name (FxgcFyTableDic) and the project (CurWjtz).
    /// </summary>
    public class LastWjtz
    {
        /// <summary>
        /// The state of the view's fee table: the project is the view's workspace's, else the
        /// table's own; null when the view shows no table or the table is no sub-project's.
        /// </summary>
        public static LastWjtz Of(费用编辑.Forms.IBaseFeeFormExpansion view)
        {
            if (view == null || view.FyTable == null)
                return null;
            FyTable table = view.FyTable;
            IDocumentWorkspace workspace = view.GetWorkspace();
            Document document = (workspace == null ? null : workspace.Document) ?? table.ParentDocument;
            if (document == null)
                return null;
            Fxgc fxgc = document.Fxgcs.FirstOrDefault(f => f.FyTables != null && f.FyTables.Contains(table));
            if (fxgc == null)
                return null;
            var tables = new Dictionary<string, FyTable>();
            foreach (Fxgc each in document.Fxgcs)
            {
                FyTable eachTable = each == fxgc ? table : (each.FyTables == null ? null : each.FyTables.FindTable(table.FyType));
                if (eachTable != null && each.Name != null && !tables.ContainsKey(each.Name))
                    tables.Add(each.Name, eachTable);
            }
            return new LastWjtz { CurWjtz = document, CurFxgc = fxgc, FxgcFyTableDic = tables };
        }

        public Document CurWjtz { get; private set; }

        public Fxgc CurFxgc { get; private set; }

        public Dictionary<string, FyTable> FxgcFyTableDic { get; private set; }
    }
}
