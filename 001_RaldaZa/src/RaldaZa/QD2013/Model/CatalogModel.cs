/*
 * Declares a tree node wrapping an XElement. Each node can point to its parent and hold child
 * nodes, plus selection and condition-list state.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Model
{
    public class CatalogModel
    {
        public CatalogModel parent;
        public XElement Data;

        public bool IsGenZbmc;

        private int ypw;

        private bool HaveLoadConditon = false;
        private List<Dictionary<string, bool>> _ConditionList;

        private bool _IsSelected;

        private List<CatalogModel> _CatalogList;
    }
}
