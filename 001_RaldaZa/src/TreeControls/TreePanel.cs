/*
 * A user control holding text, an untyped data field, a flag, three untyped control slots and a
 * settable Data property; debugger windows hide the first three fields.
 */
using System.Diagnostics;
using DevExpress.XtraTreeList;
using System.Windows.Forms;

namespace TreeControls
{
    class TreePanel : UserControl
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string panelText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object panelData;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool panelFlag;

        private object firstControl;

        private object secondControl;

        private object thirdControl;

        public object Data { get; set; }
    }
}
