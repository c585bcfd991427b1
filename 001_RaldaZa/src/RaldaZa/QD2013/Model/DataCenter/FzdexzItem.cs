/*
 * Holds one quota-apportionment setting as five independent strings: apportion mode, quota
 * category, quota range, tax apportionment and a quota number. Nothing here parses the range
 * format or checks any value.
 */
namespace RaldaZa.QD2013.Model.DataCenter
{
    /// <summary>
    /// 描述分摊定额性质设置一个条目
    /// 范围格式:-DA-DB|-DC|-DE-DF
    /// </summary>
    public class FzdexzItem
    {
        private string _fzfs;//分摊方式，不分摊/仅支撑运输费 /全部
        private string _lb; //定额类别
        private string _fw; //定额范围
        private string _sj; //税金分摊，默认为上级所属
        private string _debh;
        public string Fzfs { get { return _fzfs; } set { _fzfs = value; } }

        public string Lb { get { return _lb; } set { _lb = value; } }

        public string Fw { get { return _fw; } set { _fw = value; } }

        public string Sj { get { return _sj; } set { _sj = value; } }

        public string Debh { get { return _debh; } set { _debh = value; } }
    }
}
