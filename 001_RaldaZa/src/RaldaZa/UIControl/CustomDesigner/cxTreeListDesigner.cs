using System.Windows.Forms.Design;

namespace RaldaZa.UIControl.CustomDesigner
{
    /// <summary>
    /// 晨曦树表控件的设计器
    /// </summary>
    public class cxTreeListDesigner : ControlDesigner
    {
    }
}
