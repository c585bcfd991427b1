/*
 * A WinForms dialog with name and value labels and text boxes plus OK and Cancel buttons, keeping
 * itemName and itemValue as strings.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.Framework.Common;

namespace QdAnalyzeReport
{
    public class AddOrEditPreItemFrm : Form
    {
        private string itemName;
        private string itemValue;
        private IContainer components;
        private Label nameLabel;
        private Label valueLabel;
        private TextBox nameTextBox;
        private TextBox valueTextBox;
        private Button okButton;
        private Button cancelButton;
    }
}
