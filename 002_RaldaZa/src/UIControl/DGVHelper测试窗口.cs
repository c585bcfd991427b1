/*
 * Windows Forms test window holding a DataGridViewHelper, a grid, a text box, a label and a
 * button, plus an XmlPath that only the form can set.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.UIControl
{
    public class DGVHelper测试窗口 : Form
    {
        private DataGridViewHelper Dgvh;
        #region 静态单例
        internal static DGVHelper测试窗口 _instance;
        #endregion 静态单例
        public string XmlPath
        {
            get;
            private set;
        }

        private IContainer components;
        private DataGridView dataGridView1;
        private TextBox textBox1;
        private Label label1;
        private Button button1;
    }
}
