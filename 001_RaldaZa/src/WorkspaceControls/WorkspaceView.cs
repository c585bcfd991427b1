/*
 * Declares a sealed Windows Forms user control holding fifty-five untyped object fields, three of
 * them public view slots, plus an int index.
 */
using System.Windows.Forms;

namespace WorkspaceControls
{
    internal sealed class WorkspaceView : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Object fields start out null until assigned, so each must be set or checked before it is
        /// dereferenced.
        /// </summary>
        private object _component01;
        private object _component02;
        /// <summary>
        /// Starts at 0, the default for an int field, until some code assigns it.
        /// </summary>
        private int _currentIndex;
        private object _component03;
        /// <summary>
        /// A public field typed object, so any value can be stored here; a reader must cast it to
        /// the expected type, and a wrong cast throws InvalidCastException.
        /// </summary>
        public object ViewSlot01;
        public object ViewSlot02;
        private object _component04;
        private object _component05;
        private object _component06;
        private object _component07;
        private object _component08;
        private object _component09;
        private object _component10;
        private object _component11;
        private object _component12;
        private object _component13;
        private object _component14;
        private object _component15;
        private object _component16;
        private object _component17;
        private object _component18;
        private object _component19;
        private object _component20;
        private object _component21;
        private object _component22;
        private object _component23;
        private object _component24;
        private object _component25;
        private object _component26;
        private object _component27;
        private object _component28;
        private object _component29;
        private object _component30;
        /// <summary>
        /// Like the other view slots, writable by any code that holds the control, with no check on
        /// what is stored.
        /// </summary>
        public object ViewSlot03;
        private object _component31;
        private object _component32;
        private object _component33;
        private object _component34;
        private object _component35;
        private object _component36;
        private object _component37;
        private object _component38;
        private object _component39;
        private object _component40;
        private object _component41;
        private object _component42;
        private object _component43;
        private object _component44;
        private object _component45;
        private object _component46;
        private object _component47;
        private object _component48;
        private object _component49;
        private object _component50;
        private object _component51;
        private object _component52;
    }
}
