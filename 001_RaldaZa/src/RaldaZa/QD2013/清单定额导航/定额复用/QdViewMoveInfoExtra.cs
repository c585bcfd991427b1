namespace RaldaZa.QD2013.清单定额导航.定额复用
{
    /// <summary>
    /// The tags the item panes of the bill page are placed by.
    /// </summary>
    public static class QdViewMoveInfoExtra
    {
        /// <summary>
        /// The tag of the 定额复用 pane: it is placed as its own pane (DeFyForm), which builds the reuse view when a bill is chosen.
        /// </summary>
        public static string GenerateDefuYongTag()
        {
            return "定额复用";
        }
    }
}
