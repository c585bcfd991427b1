/*
 * Named plan that maps each ElementCheckItem to a bool; the dictionary keeps one entry per item.
 */
using System.Collections.Generic;
using RaldaZa.CommonLib;
using RaldaZa.QD2013.Business;

namespace RaldaZa.QD2013.QdViewShare.Check
{
    public class ElementCheckPlan
    {
        private string _name;
        private Dictionary<ElementCheckItem, bool> _items;
    }
}
