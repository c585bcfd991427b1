/*
 * Plain data holder for one adjustment condition: a name, a ration code, a flag, an integer HsType
 * and an expression string, with no logic of its own. TonHsTzItem inherits it, and
 * TonHsTzUtils.ExecHs multiplies a quantity by HsType.
 */
namespace RaldaZa.QD2013.QDBusiness
{
    public class TjItem
    {
        #region 属性
        string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        string _deBh;
        public string DeBh
        {
            get { return _deBh; }
            set { _deBh = value; }
        }
        bool _isNotHzx;
        public bool IsNotHzx
        {
            get { return _isNotHzx; }
            set { _isNotHzx = value; }
        }
        int _hsType;
        public int HsType
        {
            get { return _hsType; }
            set { _hsType = value; }
        }
        string _exp;
        public string EXP
        {
            get { return _exp; }
            set { _exp = value; }
        }
        #endregion
        public TjItem() { }
    }
}
