using RaldaZa.QD2013.Model.材料;
using RaldaZa.QD2013.Model.工具类;

namespace RaldaZa.QD2013.WorkSpace.Forms.材料指引
{
    /// <summary>
    /// One row of 材料指引窗口's material tree: the material (DwItem) and what was matched to it (ZycMatchItem).
    /// </summary>
    public class JgclMatchItemLB
    {
        public DwJgclItem DwItem { get; set; }

        public JgclMatchItem ZycMatchItem { get; set; }

        /// <summary>The main material last set for the material's rations (its name), if any.</summary>
        public string ClbMemo { get; set; }
    }
}
