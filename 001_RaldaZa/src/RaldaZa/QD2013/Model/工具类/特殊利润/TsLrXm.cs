/*
 * Pairs Defw, a '|'-separated list of quota numbers, with the profit category LrLb that TsLrHelper
 * returns for them.
 */
namespace RaldaZa.QD2013.Model.工具类.特殊利润
{
    /// <summary>
    /// 特殊利润的项目
    /// 每个特殊利润都包含定额范围与利润的类别
    /// </summary>
    public class TsLrXm
    {
        private string _defw;
        private string _lrLb;
        public string Defw { get { return _defw; } set { _defw = value; } }

        public string LrLb { get { return _lrLb; } set { _lrLb = value; } }
    }
}
