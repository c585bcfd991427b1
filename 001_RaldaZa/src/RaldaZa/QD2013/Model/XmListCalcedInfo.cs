/*
 * Stores the named numbers a calculation leaves on an item list, together with the fee tables they
 * came from. UpdateFromFyTables copies the HJ of each fee row that has a BL name into the value
 * map. FindCalcedValue and ToFindCalcedValue read that map, and ScaleInfo multiplies it.
 * GetInfoItems and GetGroups are empty, so both statistics dictionaries are built from an empty
 * sequence.
 */
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// What a calculation left on a list of items (XmList.CalcedInfo, made when the list is marked
    /// calculated): named values, none until the calculation stores them.
    /// </summary>
    public class XmListCalcedInfo : ICalcedInfo
    {
        /// <summary>
        /// Keyed by a fee row's BL name; the default string comparer makes lookups case-sensitive.
        /// </summary>
        private readonly Dictionary<string, double> _values = new Dictionary<string, double>();

        public XmListCalcedInfo(XmList list)
        {
            List = list;
        }

        /// <summary>The list the values belong to.</summary>
        public XmList List { get; private set; }

        /// <summary>审核工程量合价 of the list's items.</summary>
        public double SHJGCLHJ { get; set; }

        /// <summary>Multiplies every stored value by the factor.</summary>
        public void ScaleInfo(double aXs)
        {
            // The keys are copied to a list first, because assigning through the indexer while
            // enumerating Keys would invalidate the enumerator. Example: 12.5 scaled by 2 becomes
            // 25.
            foreach (string name in _values.Keys.ToList())
                _values[name] *= aXs;
        }

        /// <summary>The value of the name, 0 when none is stored.</summary>
        public double FindCalcedValue(string name)
        {
            double value;
            return _values.TryGetValue(name, out value) ? value : 0.0;
        }

        /// <summary>
        /// Unlike FindCalcedValue, this tells a stored 0 from a missing name. When the name is
        /// absent, value is left unchanged and false is returned.
        /// </summary>
        public bool ToFindCalcedValue(string name, ref double value)
        {
            double found;
            if (!_values.TryGetValue(name, out found))
                return false;
            value = found;
            return true;
        }

        public IEnumerable<IInfoItem> GetInfoItems()
        {
            return Enumerable.Empty<IInfoItem>();
        }

        public IEnumerable<IInfoGroup> GetGroups()
        {
            return Enumerable.Empty<IInfoGroup>();
        }

        /// <summary>
        /// Four fixed slots, exposed as Info0 to Info3. The array is never replaced, so each
        /// property always returns the same object.
        /// </summary>
        private readonly RaldaZa.QD2013.PrjCalc.InfoItem[] _fyInfos =
        {
            new RaldaZa.QD2013.PrjCalc.InfoItem(), new RaldaZa.QD2013.PrjCalc.InfoItem(),
            new RaldaZa.QD2013.PrjCalc.InfoItem(), new RaldaZa.QD2013.PrjCalc.InfoItem()
        };
        private readonly List<FyTable> _fys = new List<FyTable>();

        public RaldaZa.QD2013.PrjCalc.InfoItem Info0 { get { return _fyInfos[0]; } }
        public RaldaZa.QD2013.PrjCalc.InfoItem Info1 { get { return _fyInfos[1]; } }
        public RaldaZa.QD2013.PrjCalc.InfoItem Info2 { get { return _fyInfos[2]; } }
        public RaldaZa.QD2013.PrjCalc.InfoItem Info3 { get { return _fyInfos[3]; } }
        public FyTable ZhFyCalcedTable { get; set; }
        public List<FyTable> Fys { get { return _fys; } }

        public void UpdateFromFyTables()
        {
            // ZhFyCalcedTable is read first and the Fys tables after it, skipping nulls. When a BL
            // appears twice, the later HJ overwrites the earlier one. Values are only added or
            // replaced, so names from an earlier update remain.
            foreach (FyTable table in new[] { ZhFyCalcedTable }.Concat(_fys).Where(t => t != null))
            {
                foreach (FyItem item in table.FindItems(x => !string.IsNullOrEmpty(x.BL)))
                {
                    _values[item.BL] = item.HJ;
                }
            }
        }

        public Dictionary<string, FyStatValue> 各项统计值
        {
            get { return FyStatValue.Of(GetInfoItems()); }
        }

        public Dictionary<string, FyStatValue> 各项其他统计值
        {
            get { return FyStatValue.Of(GetInfoItems().Where(t => (t.Origin & InfoItemOriginType.其它费) != 0)); }
        }

        public List<FyItem> Items
        {
            get { return FyStatValue.ItemsOf(ZhFyCalcedTable, Fys); }
        }
    }
}
