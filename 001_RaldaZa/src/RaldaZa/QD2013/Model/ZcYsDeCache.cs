using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The budget rations of the installation materials worked out in one run of 套定额, by their key
    /// (Ysdes), and the keys already set (Setted). Emptied at the start of each run.
    /// </summary>
    public static class ZcYsDeCache
    {
        public static readonly Dictionary<string, ZcYsDe> Ysdes = new Dictionary<string, ZcYsDe>();

        public static readonly HashSet<string> Setted = new HashSet<string>();

        private static readonly Dictionary<string, string> _rationCodes = new Dictionary<string, string>();
        private static readonly Dictionary<string, RaldaZa.QD2013.RationData> _rations = new Dictionary<string, RaldaZa.QD2013.RationData>();

        /// <summary>
        /// The ration code last set for a main material's code ("" when none was).
        /// </summary>
        public static string RationCodeOf(string materialBh)
        {
            string bh;
            return materialBh != null && _rationCodes.TryGetValue(materialBh, out bh) ? bh : "";
        }

        public static void SetRationCode(string materialBh, string rationBh)
        {
            if (materialBh != null)
                _rationCodes[materialBh] = rationBh;
        }

        /// <summary>
        /// The ration of that code in the program's ration library (null when the library holds none),
        /// read once per code.
        /// </summary>
        public static RaldaZa.QD2013.RationData GetRation(string bh)
        {
            RaldaZa.QD2013.RationData ration;
            if (!_rations.TryGetValue(bh, out ration))
            {
                try
                {
                    ration = new RaldaZa.QD2013.DataProcess.RationNavigationManager().GetFirstRationData(bh);
                }
                catch (System.Exception)
                {
                    ration = null;
                }
                _rations[bh] = ration;
            }
            return ration;
        }

        /// <summary>
        /// Fills the cache from the bound consumption (key: the ration's key, value: the material lines
        /// bound to it): one budget ration per key, its total the lines' amounts.
        /// </summary>
        public static void CreateDict2CacheFromOriginDict2(Dictionary<string, ClItem[]> dict2, IEnumerable<Fxgc> fxgcs)
        {
            foreach (KeyValuePair<string, ClItem[]> pair in dict2)
            {
                ZcYsDe de;
                if (!Ysdes.TryGetValue(pair.Key, out de))
                    Ysdes[pair.Key] = de = new ZcYsDe();
                de.HJ = pair.Value.Sum(p => p.DJ * p.SL);
                foreach (ClItem cl in pair.Value)
                    cl.YsDes.Add(de);
            }
        }
    }

    /// <summary>
    /// A summary row with a conversion factor and the material line it stands for, worked out against
    /// the selected rows (Calclator) and the rows that take it over (AddChild).
    /// </summary>
    public class CacheItem
    {
        private readonly List<XmItem> _children = new List<XmItem>();

        public CacheItem(XmItem xmItem, ClItem clItem)
        {
            this.xmItem = xmItem;
            this.clItem = clItem;
        }

        public XmItem xmItem { get; private set; }

        public ClItem clItem { get; private set; }

        public XmYzParam YzParam
        {
            get { return xmItem.YzParam; }
        }

        public List<XmItem> Children
        {
            get { return _children; }
        }

        /// <summary>
        /// Works the row's material quantity out with its conversion factor: the line's quantity is the
        /// row's quantity times the factor.
        /// </summary>
        public void Calclator(ZpsClItem[] items, XmItem[] xmItems, int index, XmYzParam param, List<GcCatalog> projects)
        {
            if (param != null && param.Yzxs != null)
                clItem.SL = xmItem.SL * param.Yzxs.Sl;
        }

        public void AddChild(XmItem child)
        {
            if (!_children.Contains(child))
                _children.Add(child);
        }
    }

    /// <summary>
    /// A row's conversion (因子) settings: its factor Yzxs.
    /// </summary>
    public class XmYzParam
    {
        public XmYzxs Yzxs { get; set; }
    }

    /// <summary>
    /// A conversion factor: its quantity Sl (1 changes nothing).
    /// </summary>
    public class XmYzxs
    {
        public double Sl { get; set; }
    }

    /// <summary>
    /// A consumption entry of a row (its name Yymc).
    /// </summary>
    public class XmXhlYz
    {
        public string Yymc { get; set; }
    }

    /// <summary>
    /// The quantity a material line takes in a sub-item work: the item's quantity entries and the value.
    /// </summary>
    public class FxgcSlNum
    {
        public FxgcSlNum(object zams, double value)
        {
            Zams = zams;
            Value = value;
        }

        public object Zams { get; private set; }

        public double Value { get; private set; }
    }

    /// <summary>
    /// A material line got for a ration key: the line, and whether it was made new.
    /// </summary>
    public class DoneNewClItem
    {
        public DoneNewClItem(ClItem clitem, bool isNew)
        {
            this.clitem = clitem;
            this.isNew = isNew;
        }

        public ClItem clitem { get; private set; }

        public bool isNew { get; private set; }
    }

    /// <summary>
    /// A sub-item work's budget ration for a summary row: its stock quantity (库存量数) besides the
    /// ration's total.
    /// </summary>
    public class YsDeItem : ZcYsDe
    {
        public double 库存量数 { get; set; }
    }

    /// <summary>
    /// A row refreshed after the run: a sheet by its name, or a row of a sheet by its number and key.
    /// </summary>
    public class KzdrItem
    {
        public KzdrItem(string sheetName)
        {
            SheetName = sheetName;
        }

        public KzdrItem(string xh, string ysdeKey)
        {
            Xh = xh;
            YsdeKey = ysdeKey;
        }

        public string SheetName { get; private set; }

        public string Xh { get; private set; }

        public string YsdeKey { get; private set; }
    }

    /// <summary>
    /// The line dragged from the analysis project onto the installation materials: its full name.
    /// </summary>
    public class ZcDraggedLine
    {
        public ZcDraggedLine(HLItem line)
        {
            Line = line;
        }

        public HLItem Line { get; private set; }

        public string AllName
        {
            get { return Line.MC + (string.IsNullOrEmpty(Line.GG) ? "" : " " + Line.GG); }
        }
    }

    /// <summary>
    /// The settings of the analysis project's consumption: whether it is worked by quantity (gcl) model.
    /// </summary>
    public static class 设置分析工程消耗
    {
        public static bool isgclModel
        {
            get { return false; }
        }
    }

    /// <summary>
    /// The quantities of the lines a summary row's budget ration gives more than once, written onto the
    /// row's bill (GV).
    /// </summary>
    public class ClZcYsQdParams
    {
        private readonly XmItem _xm;
        private readonly ZcYsDe _de;

        public ClZcYsQdParams(XmItem xm, ZcYsDe de, bool isqdjj, bool issq)
        {
            _xm = xm;
            _de = de;
        }

        public void GV(GenAndSetMementoMonitor monitor, Dictionary<long, double?> slDict)
        {
            double? sl;
            if (slDict.TryGetValue(_xm.BkID, out sl))
                foreach (HLItem line in _xm.LocalClItems)
                    line.SL = (sl ?? 0) * _xm.SL;
        }
    }

    /// <summary>
    /// Debug output and checks of the installation materials' work.
    /// </summary>
    public static class CoreUtils
    {
        public static void Print(string format, params object[] args)
        {
            System.Diagnostics.Debug.WriteLine(args.Length == 0 ? format : string.Format(format, args));
        }

        public static void Assert(bool condition)
        {
            if (!condition)
                throw new System.InvalidOperationException("装材汇总: 找不到对应工料机");
        }
    }

    /// <summary>
    /// An item's main-material and equipment lines (its own and its rations'); a line added is added to
    /// the item too.
    /// </summary>
    public class ZcLocalLines : List<HLItem>
    {
        private readonly XmItem _owner;

        public ZcLocalLines(XmItem owner)
        {
            _owner = owner;
        }

        public void Add(ClItem cl)
        {
            HLItem line = cl as HLItem;
            if (line == null)
                return;
            if (!_owner.HLItems.Contains(line) && !_owner.XmItems.Cast<XmItem>().Any(c => c.HLItems.Contains(line)))
                _owner.HLItems.Add(line);
            base.Add(line);
        }
    }

    /// <summary>
    /// An item's pricing analysis record: whether its ration quantity is set.
    /// </summary>
    public class JjFxQdMsr
    {
        public bool HasJjgcl { get; set; }
    }

    /// <summary>
    /// A consumption of an analysis project: the price make-up, its price table and quantity.
    /// </summary>
    public class 分析消耗Item
    {
        public object 价格组成新 { get; set; }

        public long bkid { get; set; }

        public double Slnum { get; set; }
    }
}

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The work a page row stands in: its analysis project (the row's item).
    /// </summary>
    public class ZpsRowWork
    {
        public ZpsRowWork(Element 分析工程)
        {
            this.分析工程 = 分析工程;
        }

        public Element 分析工程 { get; private set; }
    }

    /// <summary>
    /// A row's quantity formula.
    /// </summary>
    public class ZpsSlNum
    {
        private readonly string _exp;

        public ZpsSlNum(string exp)
        {
            _exp = exp;
        }

        public string 表达式()
        {
            return _exp ?? "";
        }
    }
}

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// How a project's lines of a kind are matched: the parameter its bills' consumption is handled with
    /// (the kind).
    /// </summary>
    public class GcLineMatch
    {
        public GcLineMatch(string kind)
        {
            处理清单消耗量返回处理参数 = kind;
        }

        public object 处理清单消耗量返回处理参数 { get; private set; }
    }

    /// <summary>
    /// An item list worked out: its columns put back (the list's items keep their amounts).
    /// </summary>
    public class XmListCalced
    {
        public XmListCalced(XmList list)
        {
            List = list;
        }

        public XmList List { get; private set; }

        public void ColumPaste()
        {
        }
    }
}

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The temporary totals (临时综材) of the installation materials: one per sub-item work, its main
    /// materials' and equipment's amount (surplusSum).
    /// </summary>
    public class ZcZls
    {
        public List<ZcZlsTotal> Zczts { get; } = new List<ZcZlsTotal>();

        public void 刷新临时综材(IEnumerable<Fxgc> fxgcs)
        {
            Zczts.Clear();
            foreach (Fxgc fxgc in fxgcs)
                Zczts.Add(new ZcZlsTotal { Name = fxgc.Name, surplusSum = fxgc.GetXmItems(true).SelectMany(p => p.HLItems.Cast<HLItem>()).Where(p => p.LB == "主" || p.LB == "设").Sum(p => p.HJ) });
            if (Zczts.Count == 0)
                Zczts.Add(new ZcZlsTotal { Name = "", surplusSum = 0 });
        }
    }

    public class ZcZlsTotal
    {
        public string Name { get; set; }

        public double surplusSum { get; set; }
    }
}
