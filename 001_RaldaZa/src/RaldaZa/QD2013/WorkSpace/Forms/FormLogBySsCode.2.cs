/*
 * Small form with one text box and two buttons, built by InitializeComponent in its constructor.
 */
using RaldaZa.QD2013.Math;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using RaldaZa.QD2013.QDBusiness.Document;
using RaldaZa.Framework.Core.Utility;
using RaldaZa.QD2013.Common.Utility;
using DevExpress.XtraTreeList.Nodes;
using System.Data.OleDb;
using System.Resources;
using RaldaZa.QD2013.Common.Common;
using RaldaZa.QD2013.Common;
using RaldaZa.QD2013.Common.Business;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// 敬请查询代码
    /// </summary>
    public partial class FormLogBySsCode : Form
    {
        /// <summary>
        /// Designer container for components that need disposal.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TextBox textBox1;
        private Button button1;
        private Button button2;

        /// <summary>
        /// Public parameterless constructor, so any caller can create the form with new and show
        /// it.
        /// </summary>
        public FormLogBySsCode()
        {
            InitializeComponent();
        }

    }
}
