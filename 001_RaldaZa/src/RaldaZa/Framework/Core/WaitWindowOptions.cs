using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// How a wait window (WaitDialogForm.ShowAsyn) shows: its text, image, padding, animation and alignment.
    /// </summary>
    public class WaitWindowOptions
    {
        public enum PanelAnimationTypes
        {
            None = 0,
            Fade,
        }

        /// <summary>Whether the window may be cancelled, and whether it shows over its owner.</summary>
        public WaitWindowOptions(bool cancelable, bool topMost)
        {
            Cancelable = cancelable;
            TopMost = topMost;
        }

        public bool Cancelable { get; private set; }
        public bool TopMost { get; private set; }
        public Image PanelImage { get; set; }
        public Padding PanelPadding { get; set; }
        public int PerformanceStepCount { get; set; }
        public PanelAnimationTypes PanelAnimation { get; set; }
        public ContentAlignment ContentAlignment { get; set; }
        public string Text { get; set; }
        public bool IcoVisible { get; set; }
    }

    /// <summary>The images a wait window shows while busy.</summary>
    public static class WaitWindowBusyImages
    {
        /// <summary>A small busy image (an hourglass drawn in the window's colours).</summary>
        public static IEnumerable<Image> BusyImages
        {
            get
            {
                var image = new Bitmap(16, 16);
                using (var g = Graphics.FromImage(image))
                {
                    g.Clear(Color.Transparent);
                    g.FillPolygon(SystemBrushes.Highlight, new[] { new Point(3, 1), new Point(12, 1), new Point(8, 8) });
                    g.FillPolygon(SystemBrushes.Highlight, new[] { new Point(8, 8), new Point(3, 14), new Point(12, 14) });
                }
                yield return image;
            }
        }
    }
}
