using System.Windows.Forms.Design;

namespace RaldaZa.UIControl.CustomDesigner
{
    /// <summary>
    /// The designer a <see cref="cxTreeList"/> uses in the forms designer.
    /// </summary>
    public class cxTreeListDesigner : ControlDesigner
    {
    }
}
