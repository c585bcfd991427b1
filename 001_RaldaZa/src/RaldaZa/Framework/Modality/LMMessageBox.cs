/*
 * Keeps a reference to the form passed to SetMdiParentForm, replacing any earlier form.
 */
using System.Windows.Forms;

namespace RaldaZa.Framework.Modality
{
    public class LMMessageBox : ILMMessageBox
    {
        private Form _mdiParentForm;

        public void SetMdiParentForm(Form form)
        {
            _mdiParentForm = form;
        }
    }
}
