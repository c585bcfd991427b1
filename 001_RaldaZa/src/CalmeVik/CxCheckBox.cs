using System.ComponentModel;
using System.Windows.Forms;

namespace CalmeVik
{
    /// <summary>
    /// The check box of the CalmeVik controls (the look of the other Cx controls; plain check box behaviour).
    /// </summary>
    [ToolboxItem(true)]
    public class CxCheckBox : CheckBox
    {
    }
}
