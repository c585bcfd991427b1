/*
 * Fields of a WinForms dialog: a Document reference, a prompt label, a check box to stop further
 * prompts, an OK button and the component container.
 */
namespace RaldaZa.QD2013.QdViewShare.定额换算.HS
{
    using RaldaZa.QD2013.Model;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class LockPromptForm : Form
    {
        private Document document;
        private IContainer components;
        private Label lblPrompt;
        private CheckBox chkNoPrompt;
        private Button btnOK;
    }
}
