using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace RaldaZa.Framework.Controls
{
    /// <summary>
    /// A form's place and state as text, to be saved with the settings.
    /// </summary>
    public static class FormSettings
    {
        /// <summary>
        /// "left,top,width,height,state"; the bounds are the restored ones when the form is maximised
        /// or minimised.
        /// </summary>
        public static string Format2Str(Form form)
        {
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4}", bounds.Left, bounds.Top, bounds.Width, bounds.Height, form.WindowState);
        }
    }
}
