using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.Framework.UIBase
{
    /// <summary>
    /// The component that shows a <see cref="PopupNotifierForm"/> near the taskbar.
    /// </summary>
    public class PopupNotifier : Component
    {
        private PopupNotifierForm form;

        /// <summary>
        /// Adds a message to the notifier window and shows it at the lower right of the working area.
        /// </summary>
        public void ShowMsg(string caption, string text, Icon icon)
        {
            if (form == null || form.IsDisposed)
            {
                form = new PopupNotifierForm();
                form.StartPosition = FormStartPosition.Manual;
                form.Size = new Size(form.frm_wide, form.frm_hight);
            }
            form.timelist_data.Add(DateTime.Now.Ticks);
            form.message_type_show.Add(caption);
            form.message_cont_show.Add(text);
            form.message_image_show.Add(icon == null ? null : icon.ToBitmap());
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            form.Location = new Point(area.Right - form.Width, area.Bottom - form.Height);
            form.Show();
        }
    }
}
