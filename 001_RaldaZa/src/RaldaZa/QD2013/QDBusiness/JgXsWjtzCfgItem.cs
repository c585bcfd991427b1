/*
 * Holds one adjustment config row as plain strings; JgXsWjtzXm.DoExecWjtz reads BH, MC, LB, BhFw
 * and BL from each row.
 */
namespace RaldaZa.QD2013.QDBusiness
{
    public class JgXsWjtzCfgItem
    {
        private string _bh;
        //适用范围
        private string _bhfw;
        //材料
        private string _lb;
        //不含范围
        private string _debhfw;
        //名称
        private string _name;
        //计算式
        private string _jss;
        //变量赋值
        private string _bl;
        public string BH { get => _bh; set => _bh = value; }
        public string BhFw { get => _bhfw; set => _bhfw = value; }
        public string LB { get => _lb; set => _lb = value; }
        public string DeBhFw { get => _debhfw; set => _debhfw = value; }
        public string MC { get => _name; set => _name = value; }
        public string JSS { get => _jss; set => _jss = value; }
        /// <summary>
        /// An empty BL makes JgXsWjtzXm.DoExecWjtz skip the whole row: no HL item is changed and no
        /// inverse entry is recorded.
        /// </summary>
        public string BL { get => _bl; set => _bl = value; }
    }
}
