using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms.材料指引
{
    /// <summary>
    /// 材料指引窗口's bill calculation panel: holds the two settings the window hands it.
    /// </summary>
    public class 材料指引清单计算控件 : UserControl
    {
        /// <summary>补充定额时也计算人工数量（窗口的“补充定额人工”）。</summary>
        public bool BcDeRGSL { get; set; }

        /// <summary>列宽设置在拖动分割条之后是否仍然有效。</summary>
        public bool 列宽属性在拖动分割窗口依旧有效 { get; set; } = true;
    }
}
