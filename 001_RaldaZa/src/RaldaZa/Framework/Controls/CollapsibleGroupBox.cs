/*
 * Declares a user control that holds a collapsed flag, a title, a collapse box and a trash-can
 * button, and raises a separate event when each of those two buttons is clicked, passing only the
 * sender. It also exposes a full height read from a stored size.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.Framework.Controls {
    public class CollapsibleGroupBox : UserControl {
        #region Const

        public const int kCollapsedHeight = 20;

        #endregion Const

        private System.ComponentModel.Container components;

        private bool _isCollapsed;

        private string _groupTitle;

        private CollapseBox _collapseBox;

        private ImageButton _trashCanButton;

        #region Events

        public delegate void CollapseBoxClickedEventHandler(object sender);

        /// <summary>
        /// The collapse box has been clicked
        /// </summary>
        public event CollapseBoxClickedEventHandler CollapseBoxClickedEvent;

        public delegate void TrashCanClickedEventHandler(object sender);

        /// <summary>
        /// The TrashCan has been clicked
        /// </summary>
        public event TrashCanClickedEventHandler TrashCanClickedEvent;

        #endregion Events

        private System.Drawing.Size _fullSize = new Size();

        /// <summary>
        /// Browsable(false) hides this from the property grid; it reads 0 until _fullSize is given
        /// a height, because the field starts as an empty Size.
        /// </summary>
        [Browsable(false)]
        public int FullHeight => this._fullSize.Height;
    }
}
