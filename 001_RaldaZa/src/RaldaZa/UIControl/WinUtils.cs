using System.Windows.Forms;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// Window helpers for the UI controls.
    /// </summary>
    public static class WinUtils
    {
        /// <summary>
        /// A splitter docked left or right moves sideways (Horizontal: the hot zone and dots run
        /// along its height); one docked top, bottom or not docked moves up and down (Vertical).
        /// </summary>
        public static cxSplitterDirection CalculateSplitterDirection(Splitter splitter)
        {
            if (splitter.Dock == DockStyle.Left || splitter.Dock == DockStyle.Right)
                return cxSplitterDirection.Horizontal;
            return cxSplitterDirection.Vertical;
        }
    }
}
