using System.ComponentModel;
using System.Windows.Forms;

namespace CalmeVik
{
    /// <summary>
    /// A combo box of the CalmeVik controls whose items are ticked (the comparison forms' column and
    /// project pickers).
    /// </summary>
    [ToolboxItem(true)]
    public class CxCheckedComboBox : CxComboBox
    {
    }
}
