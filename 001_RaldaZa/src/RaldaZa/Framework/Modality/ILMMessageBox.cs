using System.Windows.Forms;

namespace RaldaZa.Framework.Modality
{
    /// <summary>
    /// The application's message boxes; once a parent form is set they are shown over it.
    /// </summary>
    public interface ILMMessageBox
    {
        void SetMdiParentForm(Form form);
    }
}
