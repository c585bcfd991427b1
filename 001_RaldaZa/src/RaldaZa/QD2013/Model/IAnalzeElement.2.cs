/*
 * Contract for the elements that FilteredElementCollector.AddRootNodeValue gathers into analysis
 * items. It provides two double getters, extended properties by name (returned directly, or
 * through a ref argument with a bool result), an AnalzeElementType, a read-only DW and settable
 * strings.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    public interface IAnalzeElement
    {
        double GetJe();
        double GetTotalQuantity();
        object GetExtPropValue(String name);
        bool GetExtPropValue(String name, ref object value);
        AnalzeElementType GetAnalzeElementType();
        string DW { get; }
        bool IsCustomAnalze { get; set; }
        string ZbGs { get; set; }
        string ZbGsMc { get; set; }
        string LJSD { get; set; }
    }
}
