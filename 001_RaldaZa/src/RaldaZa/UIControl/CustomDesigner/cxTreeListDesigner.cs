using System.Windows.Forms.Design;

namespace RaldaZa.UIControl.CustomDesigner
{
    /// <summary>
    /// 树表控件的设计器
    /// </summary>
    public class cxTreeListDesigner : ControlDesigner
    {
    }
}
