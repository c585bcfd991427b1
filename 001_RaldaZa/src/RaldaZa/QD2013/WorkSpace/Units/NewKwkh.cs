using System.Collections.Generic;


namespace RaldaZa.QD2013.WorkSpace.Units
{
    /// <summary>
    /// 换算表操作
    /// </summary>
    public class NewKwkh
    {
        /// <summary>
        /// OldKh, NewKh and Exp are held as plain strings, so no parsing or numeric validation
        /// happens in this class.
        /// </summary>
        private string oldKh = string.Empty;
        private string newKh = string.Empty;
        private string exp = string.Empty;
        private string zyId = string.Empty;
        private string tjName = string.Empty;
        private string type = string.Empty;
        /// <summary>
        /// The getter returns this same dictionary instance, so entries a caller adds change this
        /// record. The setter swaps the reference without copying and accepts null, after which
        /// Exps returns null.
        /// </summary>
        private Dictionary<string, string> exps = new Dictionary<string, string>();
        private string opr = string.Empty;
        private string match = string.Empty;

        /// <summary>
        /// 更改前的含量
        /// </summary>
        public string OldKh
        {
            get { return oldKh; }
            set { oldKh = value; }
        }

        /// <summary>
        /// 更改后的含量
        /// </summary>
        public string NewKh
        {
            get { return newKh; }
            set { newKh = value; }
        }

        /// <summary>
        /// 表达式
        /// </summary>
        public string Exp
        {
            get { return exp; }
            set { exp = value; }
        }

        /// <summary>
        /// 子目编号或者定额编号
        /// </summary>
        public string ZyId
        {
            get { return zyId; }
            set { zyId = value; }
        }

        /// <summary>
        /// 获取或设置匹配后替代的名称
        /// </summary>
        public string TjName
        {
            get { return tjName; }
            set { tjName = value; }
        }
        /// <summary>
        /// 类型
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// 换算表达式返回的表达式和替换的规格名称
        /// </summary>
        public Dictionary<string, string> Exps
        {
            get { return exps; }
            set { exps = value; }
        }
        /// <summary>
        /// 操作类型
        /// </summary>
        public string Opr
        {
            get { return opr; }
            set { opr = value; }
        }
        /// <summary>
        /// 获取或设置匹配的内容
        /// </summary>
        public string Match
        {
            get { return match; }
            set { match = value; }
        }

        /// <summary>
        /// 是否需要输入的信息
        /// </summary>
        /// <returns>如果需要输入则为真</returns>
        public bool NeedsInputParameter()
        {
            // Always returns false, whatever the fields hold.
            return false;
        }

        /// <summary>
        /// 检查是否有单位或者表达式被替换
        /// </summary>
        /// <returns>如果有单位替换为真</returns>
        public bool HasValidExpConfig()
        {
            // Always returns false, even when Exps has entries.
            return false;
        }

        // The values a correction file's 空缺行 (a line the ration lacks) gives: the line node and find text, its
        // consumption, budget and loss amounts, the field it fills and its count.
        public string NewGljr { get; set; }
        public string FindSubStr { get; set; }
        public double NewAquantity { get; set; }
        public string NewYsl { get; set; }
        public string NewKssl { get; set; }
        public string Modify { get; set; }
        public double? NewGljs { get; set; }

    }

    
}
