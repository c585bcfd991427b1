/*
 * Partial WinForms form holding a Document, a HeavySetDeError and three controls: a check box, a
 * label and a combo box.
 */
namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QdViewShare.问题分析.Actions;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class HeavySetDe : Form
    {
        private Document document;
        private HeavySetDeError heavySetDeError;
        private CheckBox checkBox1;
        private Label label1;
        private ComboBox comboBox1;
    }
}
