/*
 * Holds the settings and per-dialog state of a message box shown through a nested Form. The public
 * static factors and font belong to the class, so a value set there is seen by every form that
 * reads it. The private static readonly fields are likewise shared by all MessageBoxForm
 * instances. Caption, text, buttons, icon and the clicked button are kept separately for each
 * form.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Media;

namespace RaldaZa.Framework.Common
{
    public partial class FlexibleMessageBox
    {
        public static double MAX_WIDTH_FACTOR;

        public static double MAX_HEIGHT_FACTOR;

        public static Font FONT;

        private partial class MessageBoxForm : Form
        {
            public string CaptionText { get; set; }

            private object Text_;

            private object Buttons_;

            private object Icon_;

            private object DefaultButton_;

            private object MessageBoxButtons_;

            private object OriginalMessageText_;

            private object ClickedButton_;

            private object ExpectedMaxWidthPerLine_;

            private static readonly object ButtonWidth_;
            private static readonly object ButtonHeight_;
            private static readonly object ButtonDistance_;
            private static readonly object ScreenMargin_;
            private static readonly object MaxLineCount_;
            private static readonly object MarginBetweenIconAndText_;
            private static readonly object TextWidthSafetySeperator_;
            private MessageBoxDefaultButton _defaultButton;
            private int _defaultButtonIndex;
            private ButtonSet _buttonSet;
        }
    }
}
