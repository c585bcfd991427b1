/*
 * Contract for calculated values: one double passed to ScaleInfo, lookup of a value by name
 * (returned, or through a ref argument with a bool result), and enumeration of IInfoItem and
 * IInfoGroup entries.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    public interface ICalcedInfo
    {
        void ScaleInfo(double aXs);
        double FindCalcedValue(string name);
        bool ToFindCalcedValue(string name, ref double value);
        IEnumerable<IInfoItem> GetInfoItems();
        IEnumerable<IInfoGroup> GetGroups();
    }
}
