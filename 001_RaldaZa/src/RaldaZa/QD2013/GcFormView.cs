using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// A view of a document form that shows the project (工程) data bound to the form: after the
    /// document is recalculated on opening, it is bound again and its buttons are set.
    /// </summary>
    public abstract class GcFormView : UserControl
    {
        /// <summary>
        /// Binds the view again to the data of the document form.
        /// </summary>
        public abstract void RebindForm();

        /// <summary>
        /// Sets the state of the view's buttons from the project's state.
        /// </summary>
        public abstract void SetGcViewButStat();
    }
}
