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
            foreach (string name in _values.Keys.ToList())
                _values[name] *= aXs;
        }

        /// <summary>The value of the name, 0 when none is stored.</summary>
        public double FindCalcedValue(string name)
        {
            double value;
            return _values.TryGetValue(name, out value) ? value : 0.0;
        }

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
    }
}
