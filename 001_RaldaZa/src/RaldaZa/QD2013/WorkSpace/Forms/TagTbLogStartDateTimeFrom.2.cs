/*
 * Declares the controls of a small dialog with two labels, a time-option combo box and OK and
 * Cancel buttons; the constructor only builds them through InitializeComponent.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.Framework.UIBase.XtraForms.TemporaryTable;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class TagTbLogStartDateTimeFrom : Form
    {
        private IContainer components;
        private Label label1;
        private ComboBox cmbOptionTimeSet;
        private Button btn_OK;
        private Button btn_Cancel;
        private Label label2;

        public TagTbLogStartDateTimeFrom()
        {
            InitializeComponent();
            
        }
    }
}
