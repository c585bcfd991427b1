/*
 * Partial configuration form keeping a workspace reference and a static instance field; its only
 * constructor is private, so instances are created only inside the class.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013.Data;
using RaldaZa.QD2013.Model;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.BillQuantity
{
    public partial class OtherDisplayConfigForm : Form
    {
        private IDocumentWorkspace workspace;

        static OtherDisplayConfigForm instance;


        /// <summary>
        /// 构造函数
        /// </summary>
        private OtherDisplayConfigForm()
        {
            InitializeComponent();
        }
    }
}
