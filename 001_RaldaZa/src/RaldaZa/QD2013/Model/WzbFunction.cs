using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The bound (外置表) consumption of the bill price tables: applies the bound lists' consumption to the
    /// analysis project's items (Go2). No price table is bound here (Bind绑定处理.TestBk), so it is only
    /// reached for a bound table; it then works the items of those tables out again.
    /// </summary>
    public class WzbFunction
    {
        private readonly long[] _bkids;
        private readonly GcCatalog _project;

        public WzbFunction(object book, long[] bkids, GcCatalog project)
        {
            _bkids = bkids ?? new long[0];
            _project = project;
        }

        public bool 是否整体替换已套过清单 { get; set; }

        public bool RestoreWz { get; set; }

        public bool EventNoMlRecursive { get; set; }

        public object 处理清单消耗量返回处理参数 { get; set; }

        public bool SetFunction { get; set; }

        public void Go2(out Hashtable errors)
        {
            errors = new Hashtable();
            if (_project == null)
                return;
            foreach (XmItem xm in _project.GetXmItems(true).Where(p => _bkids.Contains(p.BkID)))
                xm.UpdateJe();
        }
    }

    /// <summary>
    /// Tells the project's views that a line was made (they show it on their next refresh).
    /// </summary>
    public static class WzbNotifyMonitor
    {
        public static int Generated { get; private set; }

        public static void NotifyOneLineGenerated(GcCatalog project)
        {
            Generated++;
        }
    }

    /// <summary>
    /// What a wall set (套子墙) is made for: the summary row.
    /// </summary>
    public class WzbFunctionSelectPrarams
    {
        public WzbFunctionSelectPrarams(ZpsClItem row)
        {
            Row = row;
        }

        public ZpsClItem Row { get; private set; }
    }

    /// <summary>
    /// The answer to the wall set's question: whether it was cancelled, and the bookmark synced.
    /// </summary>
    public class MesBoxIn
    {
        public object sm;

        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Keeps the page's bookmark as it is.
    /// </summary>
    public static class BookSync
    {
        public static object Sync(object bookmark)
        {
            return bookmark;
        }
    }

    /// <summary>
    /// Makes the wall-set (套子墙) items of the page's rows: asks first (cancel stops it), then hands
    /// each row to each node visitor.
    /// </summary>
    public static class TzcFactory
    {
        public static MesBoxIn CreateItemsFromNodes(TreeListNode[] nodes, Action<ZpsClItem> eachItem, Action<TreeListNode> eachNode)
        {
            var answer = new MesBoxIn();
            answer.Cancel = System.Windows.Forms.MessageBox.Show("是否按选定的行套子墙？", "套定额", System.Windows.Forms.MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK;
            if (answer.Cancel)
                return answer;
            foreach (TreeListNode node in nodes)
                eachNode(node);
            return answer;
        }

        /// <summary>
        /// Makes the ration line of that code for an item that holds its main material itself: name and
        /// unit from the ration library (an empty name and the item's unit when the library holds none), the
        /// item's quantity, and the item's resource lines moved under it. It stands under the item, or beside
        /// it when the item is a ration (rations stand under bill items).
        /// </summary>
        public static XmItem CreateDeItem(XmItem item, string bh)
        {
            RaldaZa.QD2013.RationData data = ZcYsDeCache.GetRation(bh);
            XmItem ration = new XmItem
            {
                BH = bh,
                MC = data == null || string.IsNullOrEmpty(data.RationMc) ? string.Empty : data.RationMc,
                DW = data == null || string.IsNullOrEmpty(data.DW) ? item.DW : data.DW,
                SL = item.SL
            };
            List<HLItem> lines = item.HLItems.Cast<HLItem>().ToList();
            item.HLItems.Clear();
            lines.ForEach(p => ration.HLItems.Add(p));
            item.ParentXmitem.XmItems.Add(ration);
            return ration;
        }
    }

    /// <summary>
    /// The quantity (含量) formula of a material: the formula with the ration's conversion factors put in
    /// for their names, worked out (getResult; NaN when it cannot be).
    /// </summary>
    public class 计算材料含量公式
    {
        private readonly string _formula;
        private readonly string _full;
        private readonly Dictionary<string, double> _hs;

        public 计算材料含量公式(string formula, string full, bool quick, XmItem item, Dictionary<string, double> hs)
        {
            _formula = formula;
            _full = full;
            _hs = hs ?? new Dictionary<string, double>();
        }

        public object getResult()
        {
            string text = string.IsNullOrEmpty(_formula) ? _full : _formula;
            if (string.IsNullOrEmpty(text))
                return new Fxgc.CalcResult(double.NaN);
            foreach (KeyValuePair<string, double> pair in _hs.OrderByDescending(p => p.Key.Length))
                text = text.Replace(pair.Key, pair.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            try
            {
                return new Fxgc.CalcResult(Convert.ToDouble(new System.Data.DataTable().Compute(text, null), System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception)
            {
                return new Fxgc.CalcResult(double.NaN);
            }
        }
    }
}
