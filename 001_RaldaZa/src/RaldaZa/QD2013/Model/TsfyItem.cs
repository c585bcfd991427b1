using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 特殊费用项: a special fee whose index (Zb) holds other works (Document.otherGcList); it keeps a value shown
    /// for a property until the next calculation.
    /// </summary>
    [Serializable]
    public class TsfyItem : Element
    {
        [NonSerialized]
        private Dictionary<string, KeyValuePair<double, TempValueClearType>> _temporaryValues;

        /// <summary>
        /// Keeps the value a property shows until the clear event (a calculation) drops it.
        /// </summary>
        public void keepPropertyTemporaryValue(string name, double value, TempValueClearType clearType)
        {
            if (_temporaryValues == null)
                _temporaryValues = new Dictionary<string, KeyValuePair<double, TempValueClearType>>();
            _temporaryValues[name] = new KeyValuePair<double, TempValueClearType>(value, clearType);
        }
    }

    /// <summary>
    /// 指标: the index of a special fee (its parent is the TsfyItem), under which other works stand.
    /// </summary>
    [Serializable]
    public class Zb : Element
    {
    }
}
