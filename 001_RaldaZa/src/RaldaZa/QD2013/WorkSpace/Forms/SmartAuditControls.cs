using System;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// The outcome of one audit check item.
    /// </summary>
    public enum CheckStatus
    {
        /// <summary>未检查</summary>
        None,
        /// <summary>通过（送审与审定一致）</summary>
        Pass,
        /// <summary>核增</summary>
        Increase,
        /// <summary>核减</summary>
        Decrease,
        /// <summary>审定新增</summary>
        Added,
        /// <summary>审定删除</summary>
        Removed,
    }

    /// <summary>
    /// A card of the audit window's summary bar: its title (DrawingText) over its value, with a
    /// bar in its accent colour.
    /// </summary>
    public class MetricCard : Control
    {
        private string _drawingText;
        private string _value;

        public string DrawingText
        {
            get { return _drawingText; }
            set { _drawingText = value; Invalidate(); }
        }

        public Color DrawingAccentColor { get; set; }

        /// <summary>The figure the card shows under its title.</summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var accent = new SolidBrush(Color.FromArgb(255, DrawingAccentColor)))
                e.Graphics.FillRectangle(accent, 0, 0, 4, Height);
            TextRenderer.DrawText(e.Graphics, DrawingText ?? "", Font, new Point(10, 6), ForeColor);
            TextRenderer.DrawText(e.Graphics, Value ?? "", Font, new Point(10, 30), ForeColor);
        }
    }

    /// <summary>
    /// A flat button painted in BaseColor (HoverColor under the mouse, PressedColor while pressed);
    /// IsDisabled shows it greyed while it still takes focus.
    /// </summary>
    public class FilledRoundButton : Button
    {
        public Color BaseColor { get; set; }
        public Color HoverColor { get; set; }
        public Color PressedColor { get; set; }
        public bool IsDisabled { get; set; }

        public FilledRoundButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            BackColor = IsDisabled ? Color.Gainsboro : BaseColor;
            FlatAppearance.MouseOverBackColor = HoverColor;
            FlatAppearance.MouseDownBackColor = PressedColor;
            base.OnPaint(pevent);
        }
    }

    /// <summary>
    /// The thin scroll bar beside the audit window's sidebar.
    /// </summary>
    public class ThinScrollBar : VScrollBar
    {
    }

    /// <summary>
    /// A check item's box in the audit window's sidebar.
    /// </summary>
    public class CustomCheckBox : CheckBox
    {
    }

    /// <summary>
    /// The colours of the audit windows.
    /// </summary>
    public static class SmartAuditUiConstants
    {
        public static readonly Color BrandBlue = Color.FromArgb(40, 80, 200);
        public static readonly Color ContentPanelBg = Color.FromArgb(245, 247, 250);
        public static readonly Color LineSoft = Color.FromArgb(232, 235, 240);
    }

    /// <summary>
    /// Paints a panel as the audit window's rounded group box: border, fill and header colours.
    /// </summary>
    public static class TemplatePopupGrid
    {
        public static IDisposable Render(Control control, Color border, Color line, Color fill, Color header)
        {
            control.BackColor = fill;
            return new Pen(border);
        }
    }

    /// <summary>
    /// Control tree helpers.
    /// </summary>
    public static class ControlHelper
    {
        /// <summary>
        /// The form of type T over the control: the nearest one that holds it (the control itself
        /// when it is one), else one that the control's top-level window owns (a window shown over
        /// it), or null.
        /// </summary>
        public static T GetParentForm<T>(Control control) where T : Form
        {
            for (Control c = control; c != null; c = c.Parent)
            {
                if (c is T)
                    return (T)c;
            }
            Form window = control == null ? null : control.TopLevelControl as Form;
            return window == null ? null : OwnedForm<T>(window);
        }

        private static T OwnedForm<T>(Form window) where T : Form
        {
            foreach (Form open in Application.OpenForms)
            {
                if (!(open is T))
                    continue;
                for (Form owner = open.Owner; owner != null; owner = owner.Owner)
                {
                    if (owner == window)
                        return (T)open;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// The price detection settings: the areas the detection divides its amounts by.
    /// </summary>
    public partial class PriceDetectSettingsFrm : Form
    {
        /// <summary>One area (name and size) of the detection settings.</summary>
        public class AreaItem
        {
        }
    }
}
