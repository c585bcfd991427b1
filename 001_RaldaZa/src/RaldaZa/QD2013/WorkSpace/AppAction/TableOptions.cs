namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// How a report's table part is laid out: its caption, header row, page index, page breaks,
    /// and the sheet's orientation and paper.
    /// </summary>
    internal class TableOptions
    {
        public bool ShowCaption { get; set; } = true;
        public bool ShowHeadRow { get; set; } = true;
        public bool ShowPageIndex { get; set; } = true;
        public bool HandleBreak { get; set; } = true;
        public PageOrientation SheetOrientation { get; set; }
        public PageType PageType { get; set; } = PageType.A4;
    }
}
