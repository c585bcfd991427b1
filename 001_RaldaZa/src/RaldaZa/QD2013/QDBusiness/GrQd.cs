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
    }

}
