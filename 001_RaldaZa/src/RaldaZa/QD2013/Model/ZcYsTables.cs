using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A sub-item work's budget table of installation materials (Zls表): its bills by key.
    /// </summary>
    public class ZcZlsTable
    {
        private readonly ZcYsQdList _qds = new ZcYsQdList();

        public ZcYsQdList ZcYsQds
        {
            get { return _qds; }
        }

        /// <summary>
        /// The budget rations worked out for the table (emptied after a quick-pricing run).
        /// </summary>
        public List<ZcYsDe> ZcYsDes { get; } = new List<ZcYsDe>();
    }

    /// <summary>
    /// Bills by their key; a key without a bill gives null.
    /// </summary>
    public class ZcYsQdList
    {
        private readonly Dictionary<string, ZcYsQd> _qds = new Dictionary<string, ZcYsQd>();

        public ZcYsQd this[string key]
        {
            get
            {
                ZcYsQd qd;
                return key != null && _qds.TryGetValue(key, out qd) ? qd : null;
            }
            set { _qds[key] = value; }
        }

        public void Clear()
        {
            _qds.Clear();
        }
    }

    /// <summary>
    /// A budget bill of installation materials: its rations, their total and the cached sums of
    /// its elements.
    /// </summary>
    public class ZcYsQd
    {
        public ZcYsQd(string ysdeKey)
        {
            YsdeKey = ysdeKey;
            ZcYsDes = new List<ZcYsDe>();
            LsbCache = new Dictionary<string, CurLsbWith合计Original>();
        }

        public string YsdeKey { get; private set; }

        public List<ZcYsDe> ZcYsDes { get; private set; }

        public double SyqdbHJ { get; set; }

        public Dictionary<string, CurLsbWith合计Original> LsbCache { get; private set; }
    }

    /// <summary>
    /// A budget ration of installation materials: its summary item, total, price table and the
    /// conversion factors it was worked out with.
    /// </summary>
    public class ZcYsDe
    {
        public ZcYsDe()
        {
            HsDic = new Dictionary<string, double>();
        }

        public XmItem ZchzItem { get; set; }

        public double HJ { get; set; }

        public long bkid { get; set; }

        /// <summary>
        /// Whether the ration is a supplementary (补充) one: its item's code starts with 补 or BC.
        /// </summary>
        public bool IsBr()
        {
            string bh = ZchzItem == null ? null : ZchzItem.BH;
            return bh != null && (bh.StartsWith("补") || bh.StartsWith("BC"));
        }

        public Dictionary<string, double> HsDic { get; private set; }

        /// <summary>
        /// The ration's code: its summary item's.
        /// </summary>
        public string Bh
        {
            get { return ZchzItem == null ? null : ZchzItem.BH; }
        }
    }

    /// <summary>
    /// The sum of an element of a bill's supplementary rations (key "element$bkid").
    /// </summary>
    public class CurLsbWith合计Original
    {
        public double HJ { get; private set; }

        /// <summary>
        /// Works the sum out again: the total of the bill's rations of the key's price table.
        /// </summary>
        public void Calculator(XmItem bill, ZcYsQd qd, bool isAdd, string key, object param)
        {
            string bk = key == null || key.IndexOf('$') < 0 ? null : key.Substring(key.IndexOf('$') + 1);
            double hj = 0;
            foreach (ZcYsDe de in qd.ZcYsDes)
                if (bk == null || de.bkid.ToString() == bk)
                    hj += de.HJ;
            HJ = hj;
        }
    }
}
