using System;
using System.Windows.Forms;
using WPF = System.Windows;
namespace QB.Core.Forms
{
    /// <summary>
    /// 版本窗口
    /// </summary>
    public partial class Vertion : Form
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public Vertion()
        {
            // InitializeComponent subscribes Vertion_Load to Load, so that handler must stay even
            // while its body is empty.
            InitializeComponent();
        }

        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Vertion_Load(object sender, EventArgs e)
        {

        }
    }
}
