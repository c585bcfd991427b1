using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.VersionUpdate
{
    /// <summary>
    /// The window of the information price upgrade: it shows its picture over the main window until it
    /// is clicked, then the upgrade finishes (Finializer).
    /// </summary>
    public class DateHandle
    {
        public PriceUpdate Finializer { get; set; }

        public void PopupNewWindow(Form owner, Point location, Image image)
        {
            Form form = new Form();
            form.FormBorderStyle = FormBorderStyle.None;
            form.StartPosition = FormStartPosition.Manual;
            form.ShowInTaskbar = false;
            form.Location = owner.PointToScreen(location);
            form.Size = owner.ClientSize;
            PictureBox pictureBox = new PictureBox();
            pictureBox.Dock = DockStyle.Fill;
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox.Image = image;
            pictureBox.Click += delegate { form.Close(); };
            form.Controls.Add(pictureBox);
            form.FormClosed += delegate
            {
                if (Finializer != null)
                {
                    Finializer.Finish();
                }
            };
            form.Show(owner);
        }
    }
}
