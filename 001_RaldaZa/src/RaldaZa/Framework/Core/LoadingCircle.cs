/*
 * Declares a WinForms control that shows a highlight color and a style preset in the designer
 * under a LoadingCircle category. Its private state holds a timer, spoke and radius sizes, a
 * center point, and color and angle arrays.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.Framework.Core
{
    public class LoadingCircle : Control
    {
        public enum StylePresets
        {
            MacOSX,
            Firefox,
            IE7,
            Custom
        }

        /// <summary>
        /// The Chinese description means "gets and sets the control highlight color".
        /// ColorConverter lets the Properties grid edit the color as text.
        /// </summary>
        [Description("获取和设置控件高亮色")]
        [Category("LoadingCircle")]
        [TypeConverter(typeof(ColorConverter))]
        public Color Color { get; set; }

        /// <summary>
        /// With Custom as the default value, the designer treats that preset as unchanged and does
        /// not write it into generated code.
        /// </summary>
        [Category("LoadingCircle")]
        [Description("快速设置预定义风格。")]
        [DefaultValue(typeof(StylePresets), "Custom")]
        public StylePresets StylePreset { get; set; }

        private readonly Color defaultColor;

        private Timer timer;

        private bool isTimerActive;

        private int numberOfSpoke;

        private int spokeThickness;

        private int progressValue;

        private int outerCircleRadius;

        private int innerCircleRadius;

        private PointF centerPoint;

        private Color color;

        private Color[] colors;

        private double[] angles;

        private StylePresets stylePreset;
    }
}
