/*
 * Draws a selected tool strip button as a round rectangle covering the whole item, passing the
 * theme's 主题_按钮边框 color together with BorderColor and BorderWidth (LightCoral and 2 unless
 * changed); other buttons keep the professional renderer's background.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RaldaZa.QD2013
{
    public class BorderToolStripRenderer: ToolStripProfessionalRenderer
    {
        Color borderColor = Color.LightCoral;
        int borderWidth = 2;
        public Color BorderColor { get { return borderColor; } set { borderColor = value; } }
        public int BorderWidth { get { return borderWidth; } set { borderWidth = value; } }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item.Selected)
            {
                Rectangle r = new Rectangle(0, 0, e.Item.Size.Width, e.Item.Size.Height);
                ClientUtils.FillRoundRectangle(e.Graphics,
                    r,
                    5,
                    PRE.AppConfig.GetColorByDefaultTheme(RaldaZa.模板.Preference.enumUIThemeName.主题_按钮边框),
                    borderColor,
                    borderWidth);
            }
            else {
                base.OnRenderButtonBackground(e);
            }
        }
    }
}
