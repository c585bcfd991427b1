namespace RaldaZa.UIControl
{
    /// <summary>
    /// Which way a <see cref="cxSplitter"/> moves: Horizontal (docked left or right, the bar
    /// between left and right panes moves sideways) or Vertical (the bar moves up and down).
    /// </summary>
    public enum cxSplitterDirection
    {
        Horizontal,
        Vertical,
    }

    /// <summary>
    /// How the hot zone (the collapse button) of a splitter is drawn.
    /// </summary>
    public enum cxSplitterHotZoneStyle
    {
        None,
    }

    /// <summary>
    /// Where a collapsible splitter stands.
    /// </summary>
    public enum cxSplitterState
    {
        Collapsed,
        Expanding,
        Expanded,
        Collapsing,
    }

    /// <summary>
    /// The edge a <see cref="cxPanel"/> draws.
    /// </summary>
    public enum PanelBevel
    {
        None,
        Lowered,
        Raised,
    }

    /// <summary>
    /// Saves and restores the column layout of a tree grid.
    /// </summary>
    public interface ILayoutHelper
    {
        bool SaveLayout();

        bool RestoreLayout();
    }
}
