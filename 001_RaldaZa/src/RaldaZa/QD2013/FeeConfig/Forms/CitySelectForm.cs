/*
 * WinForms dialog that keeps the chosen city in _selectedCity, built from panels, labels and a
 * DevExpress SimpleButton, btnOk.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.FeeConfig.Forms
{
    public class CitySelectForm : Form
    {
        private string _selectedCity;

        private IContainer components;

        private Panel panel1;

        private Panel panel2;

        private Label label1;

        private Label label2;

        private SimpleButton btnOk;
    }
}
