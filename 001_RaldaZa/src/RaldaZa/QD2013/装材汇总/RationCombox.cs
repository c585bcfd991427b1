using System.Windows.Forms;

namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// The drop-down list the 定额导航 grid edits a column with.
    /// </summary>
    public static class RationCombox
    {
        public static object CreateCombox(string fieldName)
        {
            return new ComboBox { Name = fieldName, DropDownStyle = ComboBoxStyle.DropDownList };
        }
    }
}
