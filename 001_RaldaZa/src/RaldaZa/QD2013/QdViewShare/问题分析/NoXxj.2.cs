/*
 * WinForms dialog that holds a Document and an InfoProceFileError. Its controls are three labels,
 * four combo boxes, and an OK and a Cancel button.
 */
namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QdViewShare.问题分析.Actions;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class NoXxj : Form
    {
        /// <summary>
        /// Both data fields lack initializers, so they are null until assigned.
        /// </summary>
        private Document document;
        private InfoProceFileError infoProceFileError;
        private IContainer components;
        private Label label1;
        private Label label2;
        private ComboBox comboBox1;
        private Label label3;
        private ComboBox comboBox2;
        private ComboBox comboBox3;
        private ComboBox comboBox4;
        private Button btnOK;
        private Button btnCancel;
    }
}
