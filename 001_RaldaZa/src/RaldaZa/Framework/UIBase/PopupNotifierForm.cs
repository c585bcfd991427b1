/*
 * Declares a Windows Forms popup notification window. The constructor builds its pens and brushes
 * from ForeColor and a light green background. Fixed rectangles lay out an icon, a text block, a
 * close button and a grip. CloseClick is raised through OnCloseClickEvent, and painting is
 * overridden with an empty body.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.Framework.UIBase
{
    public class PopupNotifierForm : Form
    {
        public event EventHandler CloseClick;

        private bool closebutton = false;

        private bool closebuttonvisible = true;

        private bool showgrip = true;

        private int delay = 500;

        private bool isholdingonmouse = false;

        public bool painting_require = false;

        bool showoption = false;

        /// <summary>
        /// The icon is 32x32 at (16,16), so its right edge is at x=48; the text block starts at
        /// x=64, leaving a 16-pixel gap.
        /// </summary>
        private Rectangle imageRectangle = new Rectangle(16, 16, 32, 32);

        private Rectangle textRectangle = new Rectangle(64, 10, 155, 43);

        private Rectangle closeButtonRectangle = new Rectangle(0, 0, 17, 17);

        private Rectangle gripRectangle = new Rectangle(0, 0, 15, 15);

        private Brush ContentColor;

        private Pen BorderColor;

        private Pen ContenBorderColor;

        private Pen ContenSelectBorderColor;

        private Brush ContenSelectColor;

        private Brush TitleColor;

        private Brush TimeColor;

        private Brush BodyColor;

        public bool paintreq = false;

        private Dictionary<string, string> ReStr_Time = new Dictionary<string, string>();

        public int cont_post = 60;

        public int frm_hight=100;

        public int frm_wide=300;

        private int Dynamic_str=0;

        public List<long> timelist_data = new List<long>();

        public List<string> message_type_show = new List<string>();

        public List<string> message_cont_show = new List<string>();

        public List<Image> message_image_show = new List<Image>();

        public PopupNotifierForm()
        {
            // These pens and brushes copy ForeColor once, at construction, so a later change to
            // ForeColor does not reach them.
            this.BorderColor = new Pen(this.ForeColor);
            this.TitleColor = new SolidBrush(this.ForeColor);
            this.TimeColor = new SolidBrush(this.ForeColor);
            this.BodyColor = new SolidBrush(this.ForeColor);
            this.BackColor = Color.FromArgb(243, 255, 236);
            this.TransparencyKey = Color.Empty;
            // This matches BackColor, so unselected content blends into the form;
            // ContenSelectColor is a darker green.
            this.ContentColor = new SolidBrush(Color.FromArgb(243, 255, 236));
            this.ContenBorderColor = new Pen(Color.FromArgb(243, 255, 236));
            this.ContenSelectColor = new SolidBrush(Color.FromArgb(213, 234, 196));
        }

        /// <summary>
        /// Because base.OnPaint is not called, handlers attached to the Paint event are not raised.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {

        }

        private PopupNotifier owner { get; set; }

        protected virtual void OnCloseClickEvent(object sender, EventArgs e)
        {
            // Subscribers are checked first because invoking a null event delegate would throw.
            if (this.CloseClick != null)
                this.CloseClick(sender, e);
        }

    }
}
