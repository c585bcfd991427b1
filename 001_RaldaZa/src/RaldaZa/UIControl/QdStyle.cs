using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// The row colours of the project trees: unit projects (单位), contract projects (合同项目), single projects (单项工程)
    /// and sub-projects (分项工程).
    /// </summary>
    public static class QdStyle
    {
        public static readonly DataGridViewCellStyle DeptItemCellStyle = new DataGridViewCellStyle { BackColor = Color.FromArgb(255, 255, 192) };

        public static readonly DataGridViewCellStyle DhxmItemCellStyle = new DataGridViewCellStyle { BackColor = Color.FromArgb(255, 224, 192) };

        public static readonly DataGridViewCellStyle DxgcItemCellStyle = new DataGridViewCellStyle { BackColor = Color.FromArgb(192, 255, 192) };

        public static readonly DataGridViewCellStyle FxgcItemCellStyle = new DataGridViewCellStyle { BackColor = Color.FromArgb(192, 255, 255) };
    }
}
