using System.Linq;
using System.Windows.Forms;
using RaldaZa.Framework.Core.WinForm.WaitForm;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The program's wait form (WaitDialogForm), shown while a long job runs.
    /// </summary>
    public static class DefaultWaitFormInstance
    {
        /// <summary>
        /// Closes the wait forms that are open; nothing happens when none is.
        /// </summary>
        public static void CloseWaitForm()
        {
            foreach (Form form in Application.OpenForms.OfType<WaitDialogForm>().ToList())
            {
                form.Close();
            }
        }
    }
}
