using System.Windows.Forms;

namespace RaldaZa.Framework
{
    public static class WindowFormMaxHelper
    {
        /// <summary>
        /// Gives the form its minimize, maximize and close buttons. It opens maximized when asked,
        /// or when no size of its window type is kept yet.
        /// </summary>
        public static void SetCtrlBoxByForm(Form form, bool isMaximize = false, enumWindowType windowType = enumWindowType.Main)
        {
            form.ControlBox = true;
            form.MinimizeBox = true;
            form.MaximizeBox = true;
            if (isMaximize || !WindowFormPropSaveHelper.HasProp(windowType))
                form.WindowState = FormWindowState.Maximized;
        }
    }
}
