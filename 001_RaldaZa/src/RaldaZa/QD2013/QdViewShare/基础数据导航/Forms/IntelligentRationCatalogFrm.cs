/*
 * Shows a row of filter buttons, one for each of three element kinds, each tagged with its kind
 * name. Init relabels the buttons for one element type. A click highlights the clicked button and
 * hands its tag to ReLoadAction, so the caller can reload its list filtered by that kind.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.BaseNavigation;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    public partial class IntelligentRationCatalogFrm : CxBasePopupForm
    {
        private System.ComponentModel.IContainer components;

        public Action<XmElementType, string> ReLoadAction { get; set; }

        public IntelligentRationCatalogFrm()
        {
            InitializeComponent();
        }

        public IntelligentRationCatalogFrm(Form owner)
        {
            Owner = owner;
            InitializeComponent();
        }

        /// <summary>
        /// Relabels each button with the type name for its Tag, keeping a leading "*". Every button
        /// needs a non-null Tag.
        /// </summary>
        public void Init(XmElementType type)
        {
            this.panel1.Controls.OfType<Button>().ToList().ForEach(btn =>
                btn.Text = btn.Text.StartsWith("*") ? $"*{XmController.DeDataHelper.GetXmItemTypeName(type, btn.Tag.ToString())}" : XmController.DeDataHelper.GetXmItemTypeName(type, btn.Tag.ToString()));
        }

        /// <summary>
        /// The button highlighted last. It is null until the first click, so at most one button
        /// stays Aquamarine at a time.
        /// </summary>
        private Button _oldClickButton;
        /// <summary>
        /// Highlights the clicked button and restores the previous one to the default colour. It
        /// then reloads with type None and the button's Tag as the filter. ReLoadAction must be
        /// set.
        /// </summary>
        private void FilterClick(object sender, EventArgs e)
        {
            var btn = sender as Button;
            if (btn == null) return;
            btn.BackColor = Color.Aquamarine;
            if (_oldClickButton != null)
                _oldClickButton.BackColor = SystemColors.Control;
            _oldClickButton = btn;
            ReLoadAction(XmElementType.None, btn.Tag.ToString());
        }

        private void IntelligentRationCatalogFrm_Load(object sender, EventArgs e)
        {

        }

        private Panel panel1;

        /// <summary>
        /// Buttons are 80 px wide with their left edges 84 px apart, starting at x=4. The third one
        /// spans x=172 to 252, inside the 260 px client width.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.SuspendLayout();
            this.panel1.Name = "panel1";
            this.panel1.Dock = DockStyle.Fill;
            string[] kinds = { XmElementType.QdItem.ToString(), XmElementType.Cons.ToString(), XmElementType.ItemCategory.ToString() };
            for (int i = 0; i < kinds.Length; i++)
            {
                Button button = new Button
                {
                    Name = "btn" + kinds[i],
                    Tag = kinds[i],
                    Text = kinds[i],
                    Location = new Point(4 + i * 84, 4),
                    Size = new Size(80, 24)
                };
                button.Click += new EventHandler(this.FilterClick);
                this.panel1.Controls.Add(button);
            }
            this.ClientSize = new Size(260, 32);
            this.Controls.Add(this.panel1);
            this.Name = "IntelligentRationCatalogFrm";
            this.Text = "类别";
            this.Load += new EventHandler(this.IntelligentRationCatalogFrm_Load);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
