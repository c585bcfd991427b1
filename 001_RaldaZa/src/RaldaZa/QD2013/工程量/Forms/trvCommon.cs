using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// The bill pane of a document window: its item tree.
    /// </summary>
    public class trvCommon
    {
        public trvCommon(cxTreeList tree)
        {
            CxTreeList = tree;
        }

        public cxTreeList CxTreeList { get; private set; }

        /// <summary>
        /// Shows the pane's items again after a change (the kind of change and the project mode are not read).
        /// </summary>
        public void ApplyTrvDataInUi(trvDataInUi change, RaldaZa.QD2013.Model.模式 mode)
        {
            if (CxTreeList != null)
                CxTreeList.Refresh();
        }
    }

    /// <summary>
    /// What changed in a pane's data.
    /// </summary>
    public enum trvDataInUi
    {
        统一调价,
    }
}
