using System.Drawing;

namespace RaldaZa.QD2013.费用编辑.Forms.其他费
{
    /// <summary>
    /// The colours the other-fee forms draw with.
    /// </summary>
    public static class SignatureColors
    {
        /// <summary>The separator lines of a group panel.</summary>
        public static Color BackColor
        {
            get { return SystemColors.ControlDark; }
        }
    }
}
