/*
 * Declares the data shapes for building eave heights: a static list of Jzwyg entries, each with
 * MC, BH and a list of Gd rows that carry two counts and two BH strings. Jzwygs exposes the list
 * through a getter only.
 */
using System.Collections.Generic;
using System.Windows.Documents;

namespace RaldaZa.QD2013.QDCommon
{
    public static class 建筑物檐高Unit
    {
        private static bool _load;
        private static List<Jzwyg> _Jzwygs;

        /// <summary>
        /// Returns the shared list itself, so callers can change its contents but cannot replace
        /// it; the static field is null until assigned.
        /// </summary>
        public static List<Jzwyg> Jzwygs
        {
            get
            {
                return 建筑物檐高Unit._Jzwygs;
            }
        }
    }
    public class Jzwyg
    {
        private string _mc;
        private string _bh;
        private List<Gd> _gds;
        public Jzwyg()
        {
        }

        public string MC { get => _mc; set => _mc = value; }
        public string BH { get => _bh; set => _bh = value; }
        /// <summary>
        /// The constructor creates no list, so Gds is null until set.
        /// </summary>
        public List<Gd> Gds { get => _gds; set => _gds = value; }
    }

    public class Gd
    {
        private string _mc;
        private int _tdjcCount;
        private int _dtjcCount;
        private string _tdBh;
        private string _dtBh;
        public string MC { get => _mc; set => _mc = value; }
        public int TdjcCount { get => _tdjcCount; set => _tdjcCount = value; }
        public int DtjcCount { get => _dtjcCount; set => _dtjcCount = value; }
        public string TdBh { get => _tdBh; set => _tdBh = value; }
        public string DtBh { get => _dtBh; set => _dtBh = value; }
    }
}
