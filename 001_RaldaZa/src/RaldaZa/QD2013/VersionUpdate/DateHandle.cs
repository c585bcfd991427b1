using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.VersionUpdate
{
    /// <summary>
    /// The window of the information price upgrade: its picture covers the main window while the upgrade
    /// (Finializer) runs, and closes when it is done.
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
            form.Controls.Add(pictureBox);
            form.Show(owner);
            form.Update();
            try
            {
                if (Finializer != null)
                {
                    Finializer.Finish();
                }
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }
    }
}
