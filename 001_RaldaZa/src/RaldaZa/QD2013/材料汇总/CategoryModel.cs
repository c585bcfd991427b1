/*
 * Plain data shapes filled from JSON: a category carries a code, a name and its options, and each
 * option has a checked flag and a default flag.
 */
using System.Collections.Generic;
using System.Windows.Forms;
namespace RaldaZa.QD2013.材料汇总
{
    public class CategoryItem
    {
        public string CateCode { get; set; }
        public string CateName { get; set; }
        public List<OptionItem> OptionList { get; set; }
    }

    public class OptionItem
    {
        public string OptCode { get; set; }
        public string OptName { get; set; }
        public bool IsChecked { get; set; }
        /// <summary>
        /// FixedDrawPanel moves this panel onto the drawn box on each paint, and the reset handlers
        /// invalidate it.
        /// </summary>
        public Panel checkebox { get; set; }
        //是否默认项
        public bool IsDefault { get; set; }
    }

}
