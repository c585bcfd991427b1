/*
 * A user control holding text, a flag, two untyped control slots and a settable Payload; debugger
 * windows hide the text and flag.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace Controls
{
    class DataPanel : UserControl
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string panelText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool panelFlag;

        private object firstControl;

        private object secondControl;

        public object Payload { get; set; }
    }
}
