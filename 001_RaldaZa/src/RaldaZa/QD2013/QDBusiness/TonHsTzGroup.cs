/*
 * Describes a named group of quantity adjustments and decides whether a ration code and a material
 * code fall inside it. The three range strings are expanded into match lists on the first IsMatch
 * call and cached after that, so changing them later does not change the matching.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness
{
    public class TonHsTzGroup
    {
        #region 属性
        string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        string _clBmfw;
        public string ClBmfw
        {
            get { return _clBmfw; }
            set { _clBmfw = value; }
        }
        string _deBmfw;
        public string DeBmfw
        {
            get { return _deBmfw; }
            set { _deBmfw = value; }
        }
        string _excludeFw;
        public string ExcludeFw
        {
            get { return _excludeFw; }
            set { _excludeFw = value; }
        }
        List<BmCodeMatchBaseItem> _matchs;
        List<BmCodeMatchBaseItem> _clmatchs;
        List<BmCodeMatchBaseItem> _excludeMatchs;
        List<TonHsTzItem> _tonHsTzItems;
        public List<TonHsTzItem> TonHsTzItems
        {
            get { return _tonHsTzItems; }
            set { _tonHsTzItems = value; }
        }
        #endregion
        public TonHsTzGroup() {}
        void Expand()
        {
            _matchs = BmCodeMatchFactory.Generate(DeBmfw);
            _clmatchs = BmCodeMatchFactory.Generate(ClBmfw);
            _excludeMatchs = BmCodeMatchFactory.Generate(ExcludeFw);

        }
        /// <summary>
        /// A pair matches only when the ration code fits a DeBmfw pattern, the material code fits a
        /// ClBmfw pattern, and the ration code fits no ExcludeFw pattern. The later checks are
        /// skipped once one fails, and an empty include list matches nothing.
        /// </summary>
        public bool IsMatch(string rationBh, string clBh)
        {
            if (_matchs == null)
            {
                Expand();
            }
            bool rt = _matchs.Exists(p=> { return p.IsMatch(rationBh); });

            if (rt)
            {
                rt = _clmatchs.Exists(p => { return p.IsMatch(clBh); }) ;
            }
            if (rt)
            {
                rt = !_excludeMatchs.Exists(p => { return p.IsMatch(rationBh); });
            }
            return rt;
        }
    }
}
