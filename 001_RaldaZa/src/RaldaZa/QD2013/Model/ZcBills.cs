using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The rows of the 装材汇总 tree new installation materials are added to.
    /// </summary>
    public class ZcChildRows
    {
        public ZcChildRows(cxTreeList tree)
        {
            Tree = tree;
        }

        public cxTreeList Tree { get; private set; }
    }

    /// <summary>
    /// The price bill of a summary row (its top row): the kind of its lines and its price table.
    /// </summary>
    public class AxZchzBill
    {
        private readonly ZpsClItem _top;

        public AxZchzBill(ZpsClItem top)
        {
            _top = top;
        }

        /// <summary>
        /// The kind of line the bill is of: def (e.g. 材) unless the summary row's first material is
        /// equipment (设).
        /// </summary>
        public string GetLb(string def)
        {
            ZpsClItem first = _top.ZpsClItems.Cast<ZpsClItem>().FirstOrDefault(p => p.CurClItem != null);
            return first != null && first.CurClItem.LB == "设" ? "设" : def;
        }

        /// <summary>
        /// The price table (BkID) of the summary row's item.
        /// </summary>
        public long GetGclBk()
        {
            return _top.Xm == null ? _top.BkID : _top.Xm.BkID;
        }
    }

    /// <summary>
    /// Gets a project's bill and sets it (the records of the step go to the monitor).
    /// </summary>
    public class FxUtil
    {
        private readonly GcCatalog _project;
        private readonly AxZchzBill _bill;

        public FxUtil(GcCatalog project, AxZchzBill bill)
        {
            _project = project;
            _bill = bill;
        }

        /// <summary>
        /// Starts the monitor's step of the bill (made or updated).
        /// </summary>
        public void GetAndSetBill(StagyType type, GenAndSetMementoMonitor monitor)
        {
            monitor.stage = MementoStage.OptStart;
        }
    }

    /// <summary>
    /// The binding of price tables (books) to the page: the hooks that follow the page's edits and
    /// the tables bound. No price table is bound here.
    /// </summary>
    public class Bind绑定处理
    {
        private static readonly Bind绑定处理 _instance = new Bind绑定处理();
        private readonly HashSet<object> _hooks = new HashSet<object>();
        private readonly HashSet<long> _bound = new HashSet<long>();

        public static Bind绑定处理 Instance
        {
            get { return _instance; }
        }

        public void AddHook(object hook)
        {
            _hooks.Add(hook);
        }

        public void RemoveHook(object hook)
        {
            _hooks.Remove(hook);
        }

        /// <summary>
        /// Whether the price table of that id is bound.
        /// </summary>
        public bool TestBk(long bkId)
        {
            return _bound.Contains(bkId);
        }

        /// <summary>
        /// Whether the item's price table is bound.
        /// </summary>
        public bool TestBk_I(XmItem item)
        {
            return item != null && TestBk(item.BkID);
        }
    }

    /// <summary>
    /// Keeps the tree's horizontal scroll where it is while a row is added.
    /// </summary>
    public class KeepHorizontalForTree
    {
        public KeepHorizontalForTree(cxTreeList tree, TreeListNode node)
        {
            LeftCoord = tree.LeftCoord;
            tree.LeftCoord = LeftCoord;
        }

        public int LeftCoord { get; private set; }
    }

    /// <summary>
    /// A monitor shared into a function (the records it takes go to the monitor given).
    /// </summary>
    public static class SetMementoMonitor
    {
        public static GenAndSetMementoMonitor ShareInF(GenAndSetMementoMonitor monitor)
        {
            return monitor;
        }
    }

    /// <summary>
    /// The 装材汇总 tree's lookups of an element.
    /// </summary>
    public static class ZcNodeExtensions
    {
        /// <summary>
        /// The node of the shown 装材汇总 page whose row shows the element (its item); null when none.
        /// </summary>
        public static TreeListNode GetCurGclNode(this Element element)
        {
            RaldaZa.QD2013.装材汇总.装材汇总Form page = RaldaZa.QD2013.装材汇总.装材汇总Form.Shown;
            if (page == null || page.IsDisposed)
                return null;
            return page.Tree.AllNodes(true).FirstOrDefault(n => ZpsClItem.FromNode(n) != null && ZpsClItem.FromNode(n).Xm == element && ZpsClItem.FromNode(n).CurClItem == null);
        }

        /// <summary>
        /// The topmost item the element is or is under (the element itself when it is a top item);
        /// null for an element that is no item (a catalog).
        /// </summary>
        public static XmItem GetMostParent(this Element element)
        {
            XmItem top = element as XmItem;
            while (top != null && top.Parent is XmItem)
                top = (XmItem)top.Parent;
            return top;
        }
    }
}

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The rows a command is limited to: the selected top rows of the 装材汇总 page (null: no row is
    /// selected, so every row counts).
    /// </summary>
    public class SelectZcItemsMonitor
    {
        public SelectZcItemsMonitor(string name, ZpsClItem[] selected)
        {
            Name = name;
            AllSelZcItems = selected;
        }

        public string Name { get; private set; }

        public ZpsClItem[] AllSelZcItems { get; private set; }

        /// <summary>
        /// Whether no row is selected (the command is not limited).
        /// </summary>
        public bool IsNull()
        {
            return AllSelZcItems.Length == 0;
        }
    }

    /// <summary>
    /// Makes the monitor of the selected rows among nodes.
    /// </summary>
    public static class TempMonitor<T> where T : ZpsClItem
    {
        public static SelectZcItemsMonitor Create(string name, IEnumerable<TreeListNode> nodes)
        {
            return new SelectZcItemsMonitor(name, nodes.Where(n => n.Selected).Select(ZpsClItem.FromNode).OfType<T>().Cast<ZpsClItem>().ToArray());
        }
    }
}
