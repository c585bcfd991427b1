using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// Applies to rations whose ration code falls in DeBmfw and whose material code falls in
    /// ClBmfw, unless the ration code also falls in ExcludeFw.
    /// </summary>
    public class TonHsTzGroup
    {
        #region 属性
        string vax;
        public string Name
        {
            get { return vax; }
            set { vax = value; }
        }
        string vay;
        public string ClBmfw
        {
            get { return vay; }
            set { vay = value; }
        }
        string vaz;
        public string DeBmfw
        {
            get { return vaz; }
            set { vaz = value; }
        }
        string vba;
        public string ExcludeFw
        {
            get { return vba; }
            set { vba = value; }
        }
        List<BmCodeMatchBaseItem> _matchs;
        List<BmCodeMatchBaseItem> _clmatchs;
        List<BmCodeMatchBaseItem> _excludeMatchs;
        List<TonHsTzItem> vbb;
        public List<TonHsTzItem> TonHsTzItems
        {
            get { return vbb; }
            set { vbb = value; }
        }
        #endregion
        public TonHsTzGroup() {}
        /// <summary>
        /// The three range strings are parsed once, on the first IsMatch. Later changes to DeBmfw,
        /// ClBmfw or ExcludeFw are not picked up.
        /// </summary>
        void Expand()
        {
            _matchs = BmCodeMatchFactory.Generate(DeBmfw);
            _clmatchs = BmCodeMatchFactory.Generate(ClBmfw);
            _excludeMatchs = BmCodeMatchFactory.Generate(ExcludeFw);

        }
        public bool IsMatch(string rationBh, string clBh)
        {
            // Only _matchs is tested because Expand sets all three lists together.
            if (_matchs == null)
            {
                Expand();
            }
            // All three tests must pass. An empty inclusion list matches nothing, and an empty
            // exclusion list excludes nothing.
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
