using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// One configured entry, loaded by GrhsUtils and looked up by BH.
    /// </summary>
    public class GrQd
    {
        string _bh;

        public string BH
        {
            get { return _bh; }
            set { _bh = value; }
        }

        string _mc;

        public string MC
        {
            get { return _mc; }
            set { _mc = value; }
        }

        string _dw;

        public string DW
        {
            get { return _dw; }
            set { _dw = value; }
        }

        string _derange;

        public string DERANGE
        {
            get { return _derange; }
            set { _derange = value; _matchs = null; }
        }
        List<BmCodeMatchBaseItem> _matchs;

        /// <summary>
        /// True when any rule of the ration range DERANGE (parsed on first use, again after the
        /// range changes) accepts the code. An empty range gives false.
        /// </summary>
        public bool IsMatch(string rationBh)
        {
            if (_matchs == null) _matchs = BmCodeMatchFactory.Generate(DERANGE);
            return _matchs.Any(p => p.IsMatch(rationBh));
        }      

        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<XmItem, Dictionary<XmItem, bool>> _rationDicts = new System.Runtime.CompilerServices.ConditionalWeakTable<XmItem, Dictionary<XmItem, bool>>();

        /// <summary>
        /// The rations of the bill item, each with its tick for 工日换算: ticked when the range DERANGE is empty or
        /// takes its code. The same dictionary comes back for the bill while its rations stay, so ticks set in it
        /// are kept; a ration added or removed since gives a new one.
        /// </summary>
        public Dictionary<XmItem, bool> ReportRationDict(XmItem qdItem)
        {
            var rations = qdItem == null ? new List<XmItem>() : qdItem.XmItems.Cast<XmItem>().ToList();
            Dictionary<XmItem, bool> dict;
            if (qdItem != null && _rationDicts.TryGetValue(qdItem, out dict) && dict.Count == rations.Count && rations.All(dict.ContainsKey))
                return dict;
            dict = rations.ToDictionary(de => de, de => string.IsNullOrEmpty(DERANGE) || IsMatch(de.BH));
            if (qdItem != null)
            {
                _rationDicts.Remove(qdItem);
                _rationDicts.Add(qdItem, dict);
            }
            return dict;
        }
    }

}
