/*
 * Declares a Windows Forms dialog holding an XmListType and a GcCatalog twice, once as private
 * fields and once as public auto-properties, along with three group boxes, two buttons and seven
 * check boxes.
 */
using RaldaZa.CommonCore;
using RaldaZa.QD2013.Model;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.基础单价.右键菜单窗体
{
    /// <summary>
    /// 清单排序选择
    /// </summary>
    public class QdSortForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// 当前子目清单的类型
        /// </summary>
        private RaldaZa.QD2013.Model.XmListType xmListType;
        /// <summary>
        /// 当前选中的章节节点的目录
        /// </summary>
        private RaldaZa.QD2013.Model.GcCatalog activeCatalog;

        private IContainer components;

        private GroupBox groupBox1;

        private GroupBox groupBox2;

        private GroupBox groupBox3;

        private Button button1;

        private Button button2;

        private CheckBox checkBox1;

        private CheckBox checkBox2;

        private CheckBox checkBox3;

        private CheckBox checkBox4;

        private CheckBox checkBox5;

        private CheckBox checkBox6;

        private CheckBox checkBox7;

        /// <summary>
        /// 当前子目的类型
        /// </summary>
		public RaldaZa.QD2013.Model.XmListType XmListType { get; set; }

        /// <summary>
        /// 当前目录
        /// </summary>
        public RaldaZa.QD2013.Model.GcCatalog ActiveCatalog { get; set; }
    }
}
