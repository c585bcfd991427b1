using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.组价;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.QdViewShare.企业数据.组价库
{
    /// <summary>
    /// The composition library: each bill item given in the query (those of the open project) that holds rations is
    /// a composition of its code, name and unit, its rations the composition's rations.
    /// </summary>
    public static class ZjFunction
    {
        public static List<QdxModelPlus> GetZjdgk(ZjQueryParams query)
        {
            var list = new List<QdxModelPlus>();
            foreach (XmItem bill in query.Bills ?? new List<XmItem>())
            {
                var rations = bill.XmItems.OfType<XmItem>().Where(x => !x.Deleted).ToList();
                if (bill.ItemKind != XmItemKind.Qingdan || rations.Count == 0)
                    continue;
                if (query.MatchBH && !string.IsNullOrEmpty(query.BH) && !(bill.BH ?? "").StartsWith(query.BH))
                    continue;
                if (query.MatchMC && !string.IsNullOrEmpty(query.MC) && !(bill.MC ?? "").Contains(query.MC))
                    continue;
                var tags = new List<string>();
                if (bill.Fxgc != null && !string.IsNullOrEmpty(bill.Fxgc.MC))
                    tags.Add(bill.Fxgc.MC);
                if (query.Tags != null && query.Tags.Count > 0 && !tags.Any(query.Tags.Contains))
                    continue;
                var model = new QdxModel
                {
                    BH = bill.BH,
                    MC = bill.MC,
                    DW = bill.DW,
                    Dexs = rations.Select((x, i) => new DexModel { BH = x.BH, MC = x.MC, DW = x.DW, SL = Convert.ToString(x.SL), DJ = x.DJ, DeHs = x.DeHs }).ToList()
                };
                var plus = new QdxModelPlus
                {
                    QdxModel = model,
                    Tags = tags,
                    XMBH = bill.BH,
                    XMMC = bill.MC,
                    ZYMC = bill.SpecialtyName,
                    DWGCMC = bill.Dwgc == null ? null : bill.Dwgc.MC,
                    SUBDWGCMC = bill.Dxgc == null ? null : bill.Dxgc.MC
                };
                plus.CXK = new QdxCxk { _VM_ = plus, _XMBH_ = bill.BH, _XMMC_ = bill.MC, _DW_ = bill.DW, DEEPLOOP_FORMAT_XMBH = string.Join("-", rations.Select(x => x.BH)) };
                list.Add(plus);
            }
            return list;
        }
    }

    /// <summary>
    /// Works a composition out for a bill item: its rations, with their quantities (数量) and conversions (换算) kept
    /// when those are asked for.
    /// </summary>
    public static class DafnyZjLib
    {
        public static List<DexModel> GetZj(QdxModel qdxModel, ZjQueryParams query, bool isHs, bool isSl)
        {
            return (qdxModel.Dexs ?? new List<DexModel>()).Select(x => new DexModel
            {
                BH = x.BH,
                MC = x.MC,
                DW = x.DW,
                DJ = x.DJ,
                SL = isSl ? x.SL : null,
                DeHs = isHs ? x.DeHs : null
            }).ToList();
        }
    }

    /// <summary>
    /// Puts a composition's rations in the store's table "组价" (BH, MC, DW, SL, DJ) and hands back the store.
    /// </summary>
    public static class MapZjData
    {
        public static DataSet SetTablesDataSource(DataSet store, DexModel[] rations)
        {
            DataTable table = store.Tables["组价"];
            if (table == null)
            {
                table = store.Tables.Add("组价");
                foreach (string column in new[] { "BH", "MC", "DW", "SL" })
                    table.Columns.Add(column, typeof(string));
                table.Columns.Add("DJ", typeof(double));
            }
            table.Rows.Clear();
            foreach (DexModel x in rations)
                table.Rows.Add(x.BH, x.MC, x.DW, x.SL, x.DJ);
            return store;
        }
    }

    /// <summary>Turns a library row's composition into the composition model the pricing takes.</summary>
    public static class ReflectionHelper
    {
        public static QdxModel Conver2QdxModelByCxk(QdxModelPlus model)
        {
            return model.QdxModel;
        }
    }

    /// <summary>Runs the view's actions.</summary>
    public static class InvokeActionExcute
    {
        public static void DoInvokeAction(Action action)
        {
            action();
        }

        /// <summary>Whether the control (or the tree list it belongs to) is editing a cell.</summary>
        public static bool IsInEditMode(Control control)
        {
            for (Control c = control; c != null; c = c.Parent)
            {
                var tree = c as TreeList;
                if (tree != null)
                    return tree.IsEditing;
            }
            return false;
        }
    }

    /// <summary>The refresh of the library's tags.</summary>
    public static class TaskUtilty
    {
        /// <summary>Waits a moment before the refresh runs again.</summary>
        public static void RestartRefreshTask()
        {
            System.Threading.Thread.Sleep(100);
        }
    }

    public static class TreeListBuilding
    {
        /// <summary>The code (BH) a node shows.</summary>
        public static string GetNodeBH_New(TreeListNode node)
        {
            return Convert.ToString(node.GetValue("BH"));
        }
    }

    /// <summary>The two panes of the paired view.</summary>
    public enum WorkspaceKind
    {
        WorkspaceA,
        WorkspaceB
    }

    /// <summary>What the filter of the library is used for.</summary>
    public enum FuncActionKind
    {
        Query,
        Add,
        Edit
    }

    public class ZjFilterQuery
    {
        public FuncActionKind FuncActionKind { get; set; }
    }

    /// <summary>The table of the rations a composition gives the bill item.</summary>
    public class ResultTL : cxTreeList
    {
    }
}
